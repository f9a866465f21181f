/*
 * Aims and fires an archer at enemies held in the shared OyunYoneticisi.Instance.okcuHedefListe.
 * Trigger entries on the object named okcuDuvari add enemies and start OkAtisIE. OkcuHedefBelirle
 * prunes destroyed entries each second and picks a random target into dusmanST. OkAtisIE runs each
 * frame while the list is non-empty, turning the mesh, looping okAt01 and spawning arrows.
 */
using UnityEngine;
using System.Collections;

public class OkcuAI : MonoBehaviour
{
	public Transform okcuMesh;
	public Transform okPrf;
	public Transform okCikis;
	public Transform dusmanGulleHavada;
	public Transform dusmanST;
	Vector3 dusmanSTPos;

	bool okCikti;

	string duvarinAdi;

	int hedefSayisi;

	void Start ()
	{
		duvarinAdi=gameObject.name;
		StartCoroutine("OkcuHedefBelirle");

		dusmanSTPos=new Vector3(20,0,0);

		okcuMesh.GetComponent<Animation>().Stop();
	}

	void OnTriggerEnter(Collider carpan)
	{
		if((carpan.tag=="dusmanB" && duvarinAdi == "okcuDuvari")||(carpan.tag=="dusman" && duvarinAdi == "okcuDuvari")||(carpan.tag=="ucan" && duvarinAdi == "okcuDuvari"))
		{
			OyunYoneticisi.Instance.okcuHedefListe.Add(carpan.transform);
			StartCoroutine("OkAtisIE");
		}
		
		// Flying enemies are moved to index 0 once savunmaHattiListe holds more than two entries.
		if(carpan.tag=="ucan" && duvarinAdi == "okcuDuvari"  && OyunYoneticisi.Instance.savunmaHattiListe.Count>2)
		{
			if(OyunYoneticisi.Instance.okcuHedefListe.Count==0)
			{
				OyunYoneticisi.Instance.okcuHedefListe.Add(carpan.transform);
			}
			
			if(OyunYoneticisi.Instance.okcuHedefListe.Count >0)
			{
				OyunYoneticisi.Instance.okcuHedefListe.Remove(carpan.transform);
				OyunYoneticisi.Instance.okcuHedefListe.Insert(0, carpan.transform);
			}
		}

	}

	IEnumerator OkAtisIE()
	{
		if(duvarinAdi == "okcuDuvari")
		{
			while(OyunYoneticisi.Instance.okcuHedefListe.Count>0)
			{
				// When the target is gone, the last known position stays as the aim point.
				if(dusmanST!=null)
					dusmanSTPos=dusmanST.position;

				Quaternion rotation=Quaternion.LookRotation(dusmanSTPos-okcuMesh.transform.position);
				okcuMesh.transform.rotation=Quaternion.Slerp(okcuMesh.transform.rotation, rotation, Time.deltaTime*3f);

				okcuMesh.GetComponent<Animation>().Play("okAt01");

				// Past 60% of the clip an arrow is released, and okCikti stops more spawns until
				// the clip is rewound.
				if(okcuMesh.GetComponent<Animation>()["okAt01"].normalizedTime>0.6f && okCikti==false)
				{
					GameObject yeniOk=Instantiate(okPrf.gameObject, okCikis.position, transform.rotation) as GameObject;
					yeniOk.GetComponent<OkHareket>().okcuMesh=okcuMesh;
					yeniOk.transform.LookAt(dusmanSTPos);
					yeniOk.gameObject.SetActive(true);
					okCikti=true;
				}

				// At 96% the clip is rewound and okCikti is cleared, so each pass fires one arrow.
				if(okcuMesh.GetComponent<Animation>()["okAt01"].normalizedTime>0.96f)
				{
					okcuMesh.GetComponent<Animation>()["okAt01"].normalizedTime=0;
					okcuMesh.GetComponent<Animation>().Play("okAt01");
					okCikti=false;
				}

				yield return null;
			}
			StopCoroutine("OkAtisIE");
		}
	}

	public void StartOkAtis()
	{

	}

	IEnumerator OkcuHedefBelirle()
	{
		while(true)
		{
			yield return new WaitForSeconds(1);
			hedefSayisi=OyunYoneticisi.Instance.okcuHedefListe.Count;

			for(int i=0;i<hedefSayisi;i++)
			{
				Transform t=OyunYoneticisi.Instance.okcuHedefListe[i];
				
				// Destroyed targets compare equal to null, and removing one shifts later items
				// down, so i steps back to recheck the same index.
				if(t==null)
				{
					OyunYoneticisi.Instance.okcuHedefListe.Remove(t);
					i--;
				}
				
				hedefSayisi=OyunYoneticisi.Instance.okcuHedefListe.Count;
			}

			hedefSayisi=OyunYoneticisi.Instance.okcuHedefListe.Count;

			// The int overload excludes the upper bound, so with 3 targets r is 0, 1 or 2.
			int r=Random.Range(0,hedefSayisi);

			if(hedefSayisi>0)
			{
				if(hedefSayisi>0)
				{	
					dusmanST=OyunYoneticisi.Instance.okcuHedefListe[r];
				}
				else
				{
					dusmanST=OyunYoneticisi.Instance.okcuHedefListe[0];
				}
				
				if(hedefSayisi>0)
				{
					StartCoroutine("OkAtisIE");
				}
			}
			
			if(hedefSayisi==0)
			{
				okcuMesh.GetComponent<Animation>().Stop();
				StopCoroutine("OkAtisIE");
			}
		}
	}
}
