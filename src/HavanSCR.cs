/*
 * Shows the model for the stored HavanAcik level. Ates fires that many shells at the given
 * rotation, each after the firing animation and a 0.323 s wait, pushed 550 along its own forward
 * axis, with 0.5 s between rounds.
 */
using UnityEngine;
using System.Collections;

public class HavanSCR : MonoBehaviour {


	public GameObject gullePRF;
	public GameObject[] havanM = new GameObject [3];
	int havanDerece;

	float silahXpos;
	float carpan;
	int eksiArti;



	void Start () {

		havanDerece = PlayerPrefs.GetInt("HavanAcik");
	
		// Level 0 shows no model and makes Ates fire nothing; levels 1 to 3 pick havanM[0] to
		// havanM[2].
		if(havanDerece > 0)
			havanM[havanDerece-1].SetActive(true);


	}

	public IEnumerator Ates (Quaternion havanHedefRot) {

		for(int i = 0 ; i< havanDerece ; i++)
		{
			GetComponent<Animation>().Play("topAtisAnim");
			yield return new WaitForSeconds(0.323f);

			silahXpos = OyunYoneticisi.Instance.silahXPos;
			carpan = (silahXpos - 2) / 16;

			carpan = Mathf.Abs(carpan - 0.7f);
			
			SesYoneticisi.Instance.SesHavan();
			SesYoneticisi.Instance.SesRoketHava();
			GameObject yeniHavan = (GameObject)Instantiate(gullePRF,new Vector3(transform.position.x - 0.1f,transform.position.y + 2,transform.position.z + 0.1f),havanHedefRot);
			yeniHavan.transform.parent = GameObject.FindGameObjectWithTag("cikislar").transform.parent;
			yeniHavan.GetComponent<Rigidbody>().isKinematic = false;
			
			yeniHavan.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 550);
			
			yield return new WaitForSeconds(0.5f);
		}

	}
}
