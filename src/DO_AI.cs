/*
 * Runs one friendly soldier. Start stores full health, picks a random sideways offset and sign,
 * and adds the transform to OyunYoneticisi.dostListe. Each physics step, a living unit walks
 * toward dusmanCikisNoktasi, turns toward its target, and closes in on a paired DU_AI unit. This
 * unit's DusmanST and the enemy's DostST hold the pairing, and Savas trades damage between them.
 * When health runs out, OlumAnim removes the unit from the list and destroys it a second later.
 */
using UnityEngine;
using System.Collections;

public class DO_AI : MonoBehaviour {
		public Transform 		DusmanST;		
		public float 			hiz;		
		public int				karakterDerece;

		Transform				dusmanCikisNoktasi;

		public Transform 		DostM;
		public SaglikCubuguSCR	SaglikCubugu;

		public float 			savunmaGucu;
		public float 			saldiriGucu;
		/// <summary>
		/// Full health, kept from Start. The health bar divides current health by it, so 50 left of
		/// 200 gives oran 0.25.
		/// </summary>
		float 					savunmaGucuTam;

		Transform _transform;
		public float mesafe;
		public bool olduMu;
		bool savasBasladi;
		bool birKereSavasti;

		float hizHesap;

		float dusmanTopSaldiriGucu;
		int hangiSehirYuklendi;
	
	
	float rZ;
	float rA;

	float tX;
	float mX;
	float nX;
	float fX;


	float		gZ;


	bool		kilicKalkti;


	void Start () { 
			IlkDegerler();
		}


	void IlkDegerler(){
		savunmaGucuTam = savunmaGucu;
	rZ = Random.Range(-2.0f, 2.0f);
	// Integer Range excludes its maximum, so r runs from -10 to 9 and each sign of rA covers ten
	// of the twenty values.
	int r = Random.Range(-10 , 10);
	if(r < 0 ){
	rA = -1;
	}
	if(r >= 0 ){
	rA = 1;
	}
		savunmaGucuTam = savunmaGucu;
		SaglikCubugu.oran = 1;
		dusmanCikisNoktasi = OyunYoneticisi.Instance.dusmanCikisNoktasi;	
		// Distance along x from the spawn point, which YuruDur uses as the divisor of nX.
		tX = Mathf.Abs(transform.position.x - dusmanCikisNoktasi.position.x)	;

			_transform = transform;
		// Step length per physics frame: karakterDerece 0 gives 0.019 and 9 gives 0.01.
		hizHesap = 0.02f - ((karakterDerece+1)/1000.0f);
			OyunYoneticisi.Instance.dostListe.Add(transform);
		hangiSehirYuklendi	= OyunYoneticisi.Instance.hangiSehirYuklendi;
		dusmanTopSaldiriGucu = Setting.dusmanTopSalGucARR[hangiSehirYuklendi];
	}

	void FixedUpdate () {
		if(olduMu == false){
		YuruDur();
		HedefBak();
		DusmanaGit();
		}
		
		if(savasBasladi){
			Savas();
		}


		// Every soldier is destroyed after 60 seconds whatever its state, leaving the list first.
		gZ+= Time.deltaTime;
		if(gZ>60)
		{
			OyunYoneticisi.Instance.dostListe.Remove(transform);
			Destroy(gameObject);
		}
	}
	
	void YuruDur(){
			if(savunmaGucu <= 0){
				olduMu = true;
			}
			if(DusmanST == null && olduMu == false&& birKereSavasti == false){
				mX = Mathf.Abs(transform.position.x - dusmanCikisNoktasi.position.x);
				nX = mX / tX;
			
				// nX goes from 1 at spawn to 0 at the point's x, and fX = 4·nX·(1−nX) is 0 at both
				// ends and 1 halfway. With rZ 1.5 and rA −1, the unit passes z −1.5 at the
				// midpoint.
				fX =  ((nX*nX)-nX) * -4;
				
			// hiz is added once per physics step without Time.deltaTime, and y is held at 0.
			_transform.position = new Vector3(_transform.position.x + hiz, 0 , (fX * rZ * rA));
			DostM.GetComponent<Animation>().Play("yuru");
			DostM.GetComponent<Animation>()["yuru"].speed = 1.0f / (karakterDerece+1) / 2 + 0.5f;
			}
			
			if(DusmanST == null && olduMu == false && birKereSavasti == true){
				transform.position = Vector3.MoveTowards(transform.position, dusmanCikisNoktasi.position, hizHesap);
				DostM.GetComponent<Animation>().Play("yuru");
			DostM.GetComponent<Animation>()["yuru"].speed = 1.0f / (karakterDerece+1) / 2 + 0.5f;
			}
			


			// This local hides the public field mesafe, which is left unchanged here. Within 0.5,
			// the manager is called every step the unit stays there.
			float 		mesafe 		= Vector3.Distance (_transform.position, dusmanCikisNoktasi.position);
			if(mesafe <= 0.5f){
				OyunYoneticisi.Instance.DusmanKaleDurumHesapla((int)saldiriGucu, gameObject);
			}
	}

	void OnTriggerEnter(Collider carpan){
		// Pairing happens only when neither side already has a partner. The enemy's savasBasladi
		// is set at once, but this unit's is set only when DusmanaGit brings it within 1.
		if(carpan.tag == "dusman" && carpan.GetComponent<DU_AI>().DostST == null && DusmanST == null){
			carpan.GetComponent<DU_AI>().DostST = transform;
			carpan.GetComponent<DU_AI>().savasBasladi = true;
			DusmanST = carpan.transform;
		}

		if(carpan.tag == "dusmanGulle"){

			Vector3 carpanPos = carpan.transform.position;
			// The damage fraction is |1 − d/8|: d 2 gives 0.75, d 0 gives full damage and d 8
			// gives none.
			float 	mesafeHes 	= Mathf.Abs(Vector3.Distance (transform.position, carpanPos) / 8.0f);
			mesafeHes 			= Mathf.Abs(1.0f - mesafeHes);
			float 	savunmaGucuAzalma = dusmanTopSaldiriGucu * mesafeHes;
			
			StartCoroutine(DusmanGulleCarti(carpanPos, savunmaGucuAzalma));
			
			
		}

		if(carpan.name == "isinlamaKuresi"){
			DusmanST = null;
		}
	}

	IEnumerator DusmanGulleCarti(Vector3 carpanPos, float savunmaGucuAzalma){
		yield return new WaitForSeconds(0.3f);

		savunmaGucu -= savunmaGucuAzalma;
		SaglikCubugu.GetComponent<SaglikCubuguSCR>().oran = savunmaGucu / savunmaGucuTam;
		if(savunmaGucu <= 0 && olduMu == false){
			StartCoroutine("OlumAnim");
		}

		yield return null;
	}

	void HedefBak(){
		Transform h;
		if(olduMu == true){
			h = gameObject.transform;
		}
		if(DusmanST != null && olduMu == false && DusmanST != null){
			h = DusmanST.transform;
		}else{
			h = dusmanCikisNoktasi.transform;
		}
		
		Vector3 s = Quaternion.LookRotation(h.position - transform.position).eulerAngles;
		// Only the yaw is kept, and a Slerp of 0.2 closes a fifth of the remaining turn each step.
		s.x = 0;
		s.z = 0;
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(s), 0.2f);
	}

	float Mesafe(Vector3 ben, Vector3 sen){
		return Vector3.Distance (ben, sen);
	}

	void DusmanaGit(){
		if(DusmanST!= null &&  Mesafe (transform.position, DusmanST.transform.position) > 1){
			transform.position = Vector3.MoveTowards(transform.position, DusmanST.transform.position, hizHesap+hizHesap);
		}
		
		if(DusmanST != null && Mesafe (transform.position, DusmanST.transform.position) < 1){
			savasBasladi = true;
		}
	}

	void Savas(){
		// The 1.1 window is wider than the approach's stop distance of 1, so a unit stopped there
		// keeps fighting.
		if(DusmanST != null && Mesafe (transform.position, DusmanST.transform.position) < 1.1f && olduMu == false){
			DostM.GetComponent<Animation>().CrossFade("savas", 0.1f);
			// This is started on every step in range; the first run finishes 0.5 s after contact,
			// and damage only flows from then on.
			StartCoroutine("KiliciKaldir");
			
			if(DusmanST.GetComponent<DU_AI>().donduMu == false && kilicKalkti == true && DusmanST.GetComponent<DU_AI>().olduMu == false){
				// Scaled by Time.deltaTime, so the enemy's saldiriGucu is health lost per second.
				savunmaGucu -= DusmanST.GetComponent<DU_AI>().saldiriGucu * Time.deltaTime;
			}
			SaglikCubugu.GetComponent<SaglikCubuguSCR>().oran = savunmaGucu / savunmaGucuTam;
			birKereSavasti = true;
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

		// karakterDerece 0–2 gives sound level 1, 3–6 gives 2, and 7 or more gives 3.
		int sesDerece = 1;
		if(karakterDerece+1 > 3){
			sesDerece = 2;
		}
		if(karakterDerece+1 > 7){
			sesDerece = 3;
		}
		SesYoneticisi.Instance.SesDostOlme(sesDerece);
		OyunYoneticisi.Instance.dostListe.Remove(transform);
		
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}

	IEnumerator DusmanGulleBeklet(){
		float 		bekle 		= Random.Range (0f, 1f);
		yield return new WaitForSeconds(bekle);
		StartCoroutine("OlumAnim");
		StopCoroutine("DusmanGulleBeklet");
	}
	
	void YapayZeka(){}
}
