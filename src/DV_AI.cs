using UnityEngine;
using System.Collections;

/// <summary>
/// Allied defender (tag dostV), the allied side's mirror of DU_AI's DUV branch. It claims the first
/// free slot of the allied defence line, walks there and holds it, and fights an enemy that reaches
/// it. While a boss is on the line (bossGeldi) it leaves its post for the boss.
/// </summary>
public class DV_AI : MonoBehaviour {
	public Transform 		DusmanST;
	public int				karakterDerece;

	public Transform 		DostM;
	public SaglikCubuguSCR	SaglikCubugu;

	public float 			savunmaGucu;
	public float 			saldiriGucu;
	float 					savunmaGucuTam;

	public bool olduMu;
	public bool bossGeldi;
	Transform bossST;

	Vector3 savunmaNoktasi;
	int hangiSavunmaNoktasi;
	bool doluMu;
	bool durdu;
	bool savasBasladi;
	bool kilicKalkti;

	void Start () {
		savunmaGucuTam = savunmaGucu;
		SaglikCubugu.oran = 1;

		// As on the enemy side, the last slot is the fallback when all 12 are taken, and no slot
		// index is reserved then.
		savunmaNoktasi = new Vector3(2, 0, -1.5f);
		for (int i = 0; i < 12; i++)
		{
			if (!OyunYoneticisi.Instance.savunmaHattiBL[i] && !doluMu) {
				doluMu = true;
				savunmaNoktasi = OyunYoneticisi.Instance.savunmaHattiVT[i];
				OyunYoneticisi.Instance.savunmaHattiBL[i] = true;
				hangiSavunmaNoktasi = i;
				OyunYoneticisi.Instance.savunmaHattiListe.Add(transform);
			}
		}
	}

	void FixedUpdate () {
		if(olduMu == false){
			YuruDur();
		}

		if(savasBasladi){
			Savas();
		}
	}

	void YuruDur(){
		// The enemy it is paired with comes first, then a boss on the line, then its own post.
		Vector3 hedef = savunmaNoktasi;
		if(bossGeldi && bossST != null){
			hedef = bossST.position;
		}
		if(DusmanST != null){
			hedef = DusmanST.position;
		}

		float mesafe = Mesafe(transform.position, hedef);
		if((DusmanST != null && mesafe > 1) || (DusmanST == null && mesafe > 0.1f)){
			transform.position = Vector3.MoveTowards(transform.position, hedef, 0.02f);
			DostM.GetComponent<Animation>().CrossFade("yuru", 0.2f);
			durdu = false;
		}else if(DusmanST == null && !durdu){
			DostM.GetComponent<Animation>().Stop();
			durdu = true;
		}
	}

	void OnTriggerEnter(Collider carpan){
		// Pairs only when both sides are free, as DO_AI does.
		if((carpan.tag == "dusman" || carpan.tag == "dusmanB") && carpan.GetComponent<DU_AI>().DostST == null && DusmanST == null){
			carpan.GetComponent<DU_AI>().DostST = transform;
			carpan.GetComponent<DU_AI>().savasBasladi = true;
			DusmanST = carpan.transform;
			savasBasladi = true;
		}

		// A boss calls the whole line off its posts; its death clears bossGeldi (DU_AI.OlumAnim).
		if(carpan.tag == "dusmanB"){
			foreach(Transform t in OyunYoneticisi.Instance.savunmaHattiListe){
				t.GetComponent<DV_AI>().bossGeldi = true;
				t.GetComponent<DV_AI>().bossST = carpan.transform;
			}
		}

		if(carpan.name == "isinlamaKuresi"){
			DusmanST = null;
		}
	}

	float Mesafe(Vector3 ben, Vector3 sen){
		return Vector3.Distance (ben, sen);
	}

	void Savas(){
		if(DusmanST != null && Mesafe (transform.position, DusmanST.position) < 1.1f && olduMu == false){
			DostM.GetComponent<Animation>().CrossFade("savas", 0.1f);
			StartCoroutine("KiliciKaldir");

			// A frozen or dying enemy does no harm.
			if(DusmanST.GetComponent<DU_AI>().donduMu == false && kilicKalkti == true && DusmanST.GetComponent<DU_AI>().olduMu == false){
				savunmaGucu -= DusmanST.GetComponent<DU_AI>().saldiriGucu * Time.deltaTime;
			}
			SaglikCubugu.oran = savunmaGucu / savunmaGucuTam;
		}

		if(savunmaGucu <= 0 && olduMu == false){
			if(DusmanST != null){
				DusmanST.GetComponent<DU_AI>().DostST = null;
			}
			DusmanST = null;
			olduMu = true;
			StartCoroutine("OlumAnim");
			savasBasladi = false;
		}

		if(DusmanST == null){
			kilicKalkti = false;
		}
	}

	IEnumerator KiliciKaldir(){
		yield return new WaitForSeconds(0.5f);
		kilicKalkti = true;
	}

	IEnumerator OlumAnim(){
		olduMu = true;
		Destroy(GetComponent<Collider>());
		DostM.GetComponent<Animation>().Play("ol");
		SesYoneticisi.Instance.sesKilicBL = false;

		int sesDerece = 1;
		if(karakterDerece+1 > 3){
			sesDerece = 2;
		}
		if(karakterDerece+1 > 7){
			sesDerece = 3;
		}
		SesYoneticisi.Instance.SesDostOlme(sesDerece);

		// The slot is freed so that a later defender can claim it.
		OyunYoneticisi.Instance.savunmaHattiListe.Remove(transform);
		if(doluMu){
			OyunYoneticisi.Instance.savunmaHattiBL[hangiSavunmaNoktasi] = false;
		}

		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
}
