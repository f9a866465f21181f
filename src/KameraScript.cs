using UnityEngine;

/// <summary>
/// Camera container. Unlocked, a held mouse button drags it along x within the battlefield;
/// Siparis locks it while a weapon is aimed.
/// </summary>
public class KameraScript : MonoBehaviour {

	bool kilitli;
	bool surukleniyor;
	float oncekiX;

	public void KameraKilit()
	{
		kilitli = true;
	}

	public void KameraKilitAc()
	{
		kilitli = false;
	}

	void Update()
	{
		if (!kilitli && Input.GetMouseButton(0))
		{
			// The container moves against the finger, so the field follows the drag.
			if (surukleniyor)
			{
				float x = Mathf.Clamp(transform.position.x - (Input.mousePosition.x - oncekiX), 0, 20);
				transform.position = new Vector3(x, transform.position.y, transform.position.z);
			}
			oncekiX = Input.mousePosition.x;
			surukleniyor = true;
		}
		else
		{
			surukleniyor = false;
		}
	}
}
