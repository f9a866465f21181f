/*
 * Moves an arrow one unit forward per physics step, destroys it past x 30, and subtracts its
 * Start-loaded power from savunmaGucu of dusman-tagged DU_AI targets it touches.
 */
using UnityEngine;

public class OkHareket : MonoBehaviour
{
	Transform okYaySldAna;

	public Transform okAtesi;
	Transform _transform;

	public Transform okcuMesh;
	int okSaldiriGucu;
	int okMenzil;

	void Start ()
	{
		int okveri=PlayerPrefs.GetInt("OkcuAcik")-1;
		okSaldiriGucu=Setting.okSaldiriGucu[okveri];
		_transform = transform;
	}

	void FixedUpdate ()
	{
		_transform.Translate(Vector3.forward);

		if(transform.position.x>30)
		{
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider carpan)
	{
		if(carpan.tag=="dusman")
		{
			carpan.transform.GetComponent<DU_AI>().savunmaGucu-=okSaldiriGucu;
		}
	}
}
