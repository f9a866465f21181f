/*
 * Drives one enemy unit: Start reads upgrade levels, city index and rewards from Setting,
 * PlayerPrefs and OyunYoneticisi. FixedUpdate then picks one of three movement routines by DUV and
 * tag, runs melee through Savas while savasBasladi is set, and applies ice and teleport-sphere
 * effects. OnTriggerEnter lowers savunmaGucu on arrow, mortar and balloon-shot hits, and Savas
 * drains it over time next to DostST. When it reaches zero, OlumAnim pays gold, releases this unit
 * from the shared lists, unlinks the opponent and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class DU_AI : MonoBehaviour {

	public bool DUV;

	Vector3 bossHedefNoktasi = new Vector3(-2, 0, 0);
	Vector3 duSavunmaNoktasi;

	public int karakterDerece;

	float rZ;
	float rA;
	float tX;
	float mX;
	float nX;
	float fX;

	public Transform DostST;
	public Transform dostCikisNoktasi;
	public Transform DusmanM;
	public SaglikCubuguSCR SaglikCubugu;
	public ParticleSystem parKan;
	public GameObject altinPRF;
	public SkinnedMeshRenderer dusmanMAT;

	int hangiSavunmaNoktasi;

	public float hiz;
	int okcuDuvariniGecti;
	int okOldurmeHizi;
	public float savunmaGucu;
	public float saldiriGucu;

	float savunmaGucuTam;
	float hizHesap;
	float balonGulleSaldiriGucu;
	float havanSaldiriGucu;

	public bool olduMu;
	public bool donduMu;

	[HideInInspector]
	int hangiSehirYuklendi;

	int altDeg;
	int okcuDerece;
	int okSaldiriGucu;
	int havanRadius;
	int balonGulleRadius;
	int havanDerece;
	int balonDerece;



	float gZ;
	bool doluMu;
	bool okcuHedefListeCikarBL;
	bool noktayaGeldi;
	bool durdu;
	bool olAnimBasladi;
	public bool savasBasladi;
	bool kilicKalkti;



	Collider buzKuresi;
	Collider isinlamaKuresi;

	bool isinCarpti;
	float isinFark;

	bool okCarpti;
	bool havanCarpti;
	bool gulleCarpti;
	float mesX;

	bool buyumeTezgahta;

	void Start() {

		SaglikCubugu.oran = 1;

		if (!DUV) {
			dostCikisNoktasi = OyunYoneticisi.Instance.dostCikisNoktasi;
		
			// rZ sets how far sideways the curved walk bulges. Int Random.Range excludes 10, so
			// rastgele spans -10..9 and the two rA signs are equally likely.
			rZ = Random.Range(-2.5f, 2.5f);
			int rastgele = Random.Range(-10, 10);
		
			if (rastgele < 0) {
				rA = -1;
			}
			if (rastgele >= 0) {
				rA = 1;
			}
			
			// The initial x distance to the exit point, used by YurumeDurme to normalise progress.
			// It must be non-zero or nX divides by zero.
			tX = Mathf.Abs(transform.position.x - dostCikisNoktasi.position.x);
			
		} else {
			StartCoroutine("duSavunmaHattiListeEkle");
		}
		
		balonGulleSaldiriGucu = Setting.balonGulleSaldiriGucu;
		havanSaldiriGucu      = Setting.havanSaldiriGucu;
		
		
		hangiSehirYuklendi = OyunYoneticisi.Instance.hangiSehirYuklendi;
		
		// Integer division, so a price of 75 gives 37 gold on death.
		altDeg = Setting.dostFiyat[hangiSehirYuklendi] / 2;
		
		
				
		// GetInt returns 0 for a missing key, which gives -1 here and leaves okSaldiriGucu at 0,
		// so arrows then deal no damage.
		okcuDerece = PlayerPrefs.GetInt("OkcuAcik") - 1;
				
		if (okcuDerece >= 0) {
			okSaldiriGucu = Setting.okSaldiriGucu[okcuDerece];
		}				
			
		havanDerece = PlayerPrefs.GetInt ("HavanAcik");
		balonDerece = PlayerPrefs.GetInt ("BalonAcik");
	
	
		if (havanDerece > 0) {
			havanRadius = Setting.havanRadius[havanDerece - 1];
		}
	
		if (balonDerece > 0) {
			balonGulleRadius = Setting.balonGulleRadius[balonDerece - 1];
		}
		
		if (tag == "dusmanB") {
			// Boss health grows 100 per city index, e.g. index 8 gives 500 and index 6 gives 300.
			savunmaGucu = (hangiSehirYuklendi - 6) * 100 + 300;
		}
		
		
		// Full-health reference for SaglikCubugu.oran; health-bar ratios are savunmaGucu divided
		// by this.
		savunmaGucuTam = savunmaGucu;

	}

	void FixedUpdate() {

		if (!DUV && tag == "dusman") {
			YurumeDurme();
			HedefBak();
		}

		// Once noktayaGeldi is set, this branch stops running, so the unit stays parked at its
		// defence point.
		if (!noktayaGeldi && DUV && tag == "dusman") {
			YurumeDurmeV();
			HedefBakV();
		}
		
		if (tag == "dusmanB") { 
			YurumeDurmeB();
			HedefBak();
		}


		if (savasBasladi) {
			Savas();
		}

		if (!DUV) {
			Isinlama();
		}

		BuzuCoz();

		// Inside FixedUpdate deltaTime is the fixed step, so gZ counts seconds; walking non-DUV
		// units are removed after 60.
		gZ += Time.deltaTime;

		if (!DUV && gZ > 60 && tag == "dusman" ) {
			Destroy(gameObject);		
		}
  
	}

	/// <summary>
	/// The 0.1 s delay comes before reading the shared slot arrays. The unit claims the first free
	/// slot of the 12 and records its index so OlumAnim can free it. If every slot is taken, it
	/// keeps the default point and doluMu stays false, so nothing is released on death.
	/// </summary>
	IEnumerator duSavunmaHattiListeEkle() {
		yield return new WaitForSeconds(0.1f);
		duSavunmaNoktasi = new Vector3(18, 0, -1.5f);
		for (int i = 0; i < 12; i++)
		{	
			if (!OyunYoneticisi.Instance.duSavunmaHattiBL[i] && !doluMu) {
				doluMu = true;
				duSavunmaNoktasi = OyunYoneticisi.Instance.duSavunmaHattiVT[i];
				OyunYoneticisi.Instance.duSavunmaHattiBL[i] = true;
				hangiSavunmaNoktasi = i;
				OyunYoneticisi.Instance.duSavunmaHattiListe.Add(transform);
			}
		}
		

	}

	void YurumeDurme() {
	
		if (DostST == null && !olduMu && !donduMu) {

			// nX falls from 1 at spawn to 0 at the exit point's x, and fX = 4·nX·(1−nX) traces a
			// parabola. With tX = 10 and mX = 5, nX = 0.5 and fX = 1, giving the full sideways
			// offset rZ·rA; at mX = 2.5, fX = 0.75.
			mX = Mathf.Abs( transform.position.x - dostCikisNoktasi.position.x);
			nX = mX / tX;
			fX = (nX * nX - nX) * -4;
			transform.position = new Vector3(transform.position.x - 0.02f, 0, fX * rZ * rA);
			DusmanM.GetComponent<Animation>().Play("yuru");
			DusmanM.GetComponent<Animation>()["yuru"].speed = 0.7f;

		}

		
		if (DostST != null) {
			if (Mesafe(transform.position, DostST.position) > 1.1f) {
				DusmanM.GetComponent<Animation>().Stop();
			}
		}
		if(DostST == null) {
			DostST = null;
		}
		// Once past x = 1.5, the unit is taken out of the archers' target list, and the flag keeps
		// this from repeating every step.
		if (transform.position.x < 1.5 && !okcuHedefListeCikarBL) {
			OyunYoneticisi.Instance.okcuHedefListe.Remove(transform);
			okcuHedefListeCikarBL = true;
		}
		
	}
	
	void YurumeDurmeB() {
	
		if (DostST == null && !olduMu && !donduMu) {
			// The boss walks straight to bossHedefNoktasi at 0.01 units per fixed step, half the
			// normal walker's speed.
			transform.position = Vector3.MoveTowards(transform.position, bossHedefNoktasi, 0.01f);
			DusmanM.GetComponent<Animation>().Play("yuru");
			DusmanM.GetComponent<Animation>()["yuru"].speed = 0.3f;

		}
		
		
		if (DostST != null) {
			if (Mesafe(transform.position, DostST.position) > 1.1f) {
				DusmanM.GetComponent<Animation>().Stop();
			}
		}
		if(DostST == null) {
			DostST = null;
		}
		if (transform.position.x < 1.5 && !okcuHedefListeCikarBL) {
			OyunYoneticisi.Instance.okcuHedefListe.Remove(transform);
			okcuHedefListeCikarBL = true;
		}
		
	}
   
   void YurumeDurmeV() {
		
		if (DostST == null) {
			DostST = null;
		}

		// Arrival is judged within 0.1 units, which is wider than the 0.02 step, so MoveTowards
		// cannot overshoot the threshold.
		float mesafe =  Vector3.Distance(transform.position, duSavunmaNoktasi);
		if (mesafe > 0.1f) {
			noktayaGeldi = false;
		} else {
			noktayaGeldi = true;
		}

		if (!noktayaGeldi && DostST == null && !olduMu & !donduMu) {
			DusmanM.GetComponent<Animation>().CrossFade("yuru", 0.2f);
			DusmanM.GetComponent<Animation>()["yuru"].speed = 0.5f;
			transform.position = Vector3.MoveTowards(transform.position, duSavunmaNoktasi, 0.02f);

		}

		// durdu makes the animation stop only once on arrival.
		if (noktayaGeldi && !durdu) {
			DusmanM.GetComponent<Animation>().Stop();
			durdu = true;
		}

		if (DostST != null) {
			if (Mesafe(transform.position, DostST.position) > 1.1f) {
				DusmanM.GetComponent<Animation>().Stop();
			}
		}

	}

	void Savas() {
	
		if (DostST != null && Mesafe(transform.position, DostST.position) < 1.1f && !olduMu ) {
			if (!donduMu) {
				DusmanM.GetComponent<Animation>().CrossFade("savas", 0.1f);
			}
			DusmanM.GetComponent<Animation>()["savas"].speed = 1;
			// Restarted every step in range; kilicKalkti first turns true 0.5 s after contact, so
			// damage starts after that delay and resets when DostST is lost.
			StartCoroutine("KiliciKaldir");

			if (savunmaGucu > 0 && DostST.tag == "dost" && kilicKalkti && !DostST.GetComponent<DO_AI>().olduMu) {
				// Scaling by deltaTime makes the opponent's saldiriGucu a per-second drain.
				savunmaGucu -= DostST.GetComponent<DO_AI>().saldiriGucu * Time.deltaTime; 
			}

			if (savunmaGucu > 0 && DostST.tag == "dostV" && kilicKalkti && !DostST.GetComponent<DV_AI>().olduMu) {
				savunmaGucu -= DostST.GetComponent<DV_AI>().saldiriGucu * Time.deltaTime; 
			}

			// Unlike the check above, this drain does not wait for kilicKalkti; it needs only a
			// dostV opponent and the frozen state.
			if (savunmaGucu > 0 && DostST.tag == "dostV" && donduMu && !DostST.GetComponent<DV_AI>().olduMu) {
				savunmaGucu -= DostST.GetComponent<DV_AI>().saldiriGucu * Time.deltaTime; 
			}

			SesYoneticisi.Instance.sesKilicBL = true;

			SaglikCubugu.oran = savunmaGucu / savunmaGucuTam;

		} else if (DostST != null && Mesafe(transform.position, DostST.position) < 1.2f  && !olduMu && tag == "dusmanB" ) {
			if (!donduMu) {
				DusmanM.GetComponent<Animation>().CrossFade("savas", 0.25f);
			}
			DusmanM.GetComponent<Animation>()["savas"].speed = 1;
				
			SesYoneticisi.Instance.sesKilicBL = true;
			SaglikCubugu.oran = savunmaGucu / savunmaGucuTam;
		}
		
		// olAnimBasladi and olduMu stop a second OlumAnim, and clearing savasBasladi ends melee
		// for this unit.
		if (savunmaGucu <= 0 && !olduMu && !olAnimBasladi) {
			olduMu = true;
			StartCoroutine("OlumAnim");
			olAnimBasladi = true;
			savasBasladi = false;
		}
		
		if (DostST == null && DUV && !noktayaGeldi) {
			StartCoroutine("DurmayaGecIE");
		}

		if (DostST == null && DUV) {
			StartCoroutine("DurmayaGecIE");
		}
		
		if (DostST == null) {
			kilicKalkti = false;
		}


	}

	IEnumerator DurmayaGecIE() {
		DusmanM.GetComponent<Animation>().CrossFade("yuru", 0.2f);
		yield return new WaitForSeconds(0.3f);
		// Speed 0 freezes the walk pose after a 0.3 s blend, which leaves the unit standing idle.
		DusmanM.GetComponent<Animation>()["yuru"].speed = 0;
		StopCoroutine("DurmayaGecIE");
	}

	IEnumerator KiliciKaldir() {
		yield return new WaitForSeconds(0.5f);
		kilicKalkti = true;
	}

	void HedefBak() {

      Vector3 hedef;
      if (DostST != null && !olduMu && !donduMu) {
         hedef = DostST.position;
      } else {
         hedef = new Vector3(-3, 0, 0);
      }
      // Only the yaw is kept, so the unit turns on the ground plane without tilting. The 0.2 slerp
      // factor covers a fifth of the remaining angle each step.
      Vector3 lookPos = Quaternion.LookRotation(hedef - transform.position).eulerAngles;
      lookPos.x = 0;
      lookPos.z = 0;
      transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(lookPos), 0.2f);
		

   }
	
	void HedefBakV() {
		
		Vector3 hedef;
		if (DostST != null && !olduMu && !donduMu) {
			hedef = DostST.position;
		} else {
			hedef = bossHedefNoktasi;
		}
		Vector3 lookPos = Quaternion.LookRotation(hedef - transform.position).eulerAngles;
		lookPos.x = 0;
		lookPos.z = 0;
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(lookPos), 0.2f);
		
		
	}

	float Mesafe(Vector3 ben, Vector3 sen) {
		return Vector3.Distance(ben, sen);
	}

	public IEnumerator OlumAnim() {
		// Set before any yield, so a trigger in the same frame sees olduMu and will not start this
		// coroutine again.
		olduMu = true;
		
		OyunYoneticisi.Instance.okcuHedefListe.Remove(transform);
		// Deaths from other causes wait a random 0.2–0.7 s so grouped kills do not fall in the
		// same frame; an arrow kill plays at once.
		if (!okCarpti) {
			float bekleme = Random.Range(0.2f, 0.7f);
			yield return new WaitForSeconds(bekleme);
		}
		SesYoneticisi.Instance.sesKilicBL = false;
		
		SaglikCubugu.oran = -1;
		OyunYoneticisi.Instance.AltinYuksel(this.transform);
		
		OyunYoneticisi.Instance.AltinYaz(altDeg);
		
		// Removing the collider stops further OnTriggerEnter hits during the death animation.
		Destroy(GetComponent<Collider>());
		
		DusmanM.GetComponent<Animation>().Play("ol");
		DusmanM.GetComponent<Animation>()["ol"].speed = 1;
		
		// karakterDerece 0–3 picks sound 1, 4–7 sound 2 and 8 or higher sound 3.
		int sesDerece = 1;
		if (karakterDerece > 3) {
			sesDerece = 2;
		}
		if (karakterDerece > 7) {
			sesDerece = 3;
		}
		
		SesYoneticisi.Instance.SesDusmanOlme( sesDerece );
		
		SesYoneticisi.Instance.sesKilicBL = false;

		// Clears the opponent's reference to this unit so it stops fighting a dying target.
		if (DostST != null && DostST.tag == "dost") {
			DostST.GetComponent<DO_AI>().DusmanST = null;
		}
		else if (DostST != null && DostST.tag == "dostV") {
			DostST.GetComponent<DV_AI>().DusmanST = null;
		}
		DostST = null;
		if (tag == "dusmanB") {
			OyunYoneticisi.Instance.okcuHedefListe.Remove(transform);

			for (int i = 0; i < OyunYoneticisi.Instance.savunmaHattiListe.Count; i++)
			{
				OyunYoneticisi.Instance.savunmaHattiListe[i].GetComponent<DV_AI>().bossGeldi = false;
			}
		}

		// Returns the claimed defence slot so another DUV unit can take it.
		if (DUV && doluMu) {
			OyunYoneticisi.Instance.duSavunmaHattiListe.Remove(transform);
			OyunYoneticisi.Instance.duSavunmaHattiBL[hangiSavunmaNoktasi] = false;
		}
		

		yield return new WaitForSeconds(1);
		StopCoroutine("OlumAnim");
		Destroy(gameObject);

   }

	void OnTriggerEnter(Collider carpan ) {

		if (carpan.tag == "ok") {
			
			Destroy(carpan.gameObject);

			// Every arrow subtracts the full okSaldiriGucu with no distance falloff.
			savunmaGucu -= okSaldiriGucu;
			SaglikCubugu.oran = savunmaGucu / savunmaGucuTam;

			if (savunmaGucu <= 0 && !olduMu) {
				okCarpti = true;
				StartCoroutine("OlumAnim");
			}

			SesYoneticisi.Instance.SesOkVurdu();
			StartCoroutine(OkRenk());
		}

		// The freeze lasts as long as this sphere exists; BuzuCoz releases it once the collider
		// reads as null after destruction.
		if (carpan.name == "buzKuresi")
		{
			StartCoroutine("Dondur");
			buzKuresi = carpan.GetComponent<Collider>();
			donduMu = true;

		}

		if (carpan.name == "isinlamaKuresi")
		{
			StartCoroutine("Dondur");
			isinlamaKuresi = carpan.GetComponent<Collider>();
			StartCoroutine("IsinBaslat");
			DostST = null;
		}

		if (carpan.tag == "havan" && !havanCarpti) {

			havanCarpti = true;

			// Damage falls off linearly with distance: at half the radius mesX becomes 0.5. As with
			// the balloon, it is clamped to 1, so targets at or beyond havanRadius take no damage.
			mesX = Mathf.Abs(Vector3.Distance(transform.position, carpan.transform.position) / havanRadius);
			if (Mathf.Abs(mesX) > 1f) {
				mesX = 1;
			}
			mesX = Mathf.Abs(1f - mesX);
			

			// For example, at distance 1 with havanRadius 4, mesX is 0.25 and becomes 0.75, so
			// three quarters of havanSaldiriGucu is dealt. HavanBeklet then blocks further mortar
			// hits for 0.3 s.
			savunmaGucu -= havanSaldiriGucu * mesX;
			SaglikCubugu.oran = savunmaGucu / savunmaGucuTam;
			StartCoroutine("HavanBeklet");
			if (savunmaGucu <= 0 && !olduMu) {
				StartCoroutine("OlumAnim");
			}
		}

		if (carpan.tag == "balonGulle") {
			
			if (!gulleCarpti) {
				gulleCarpti = true;
				// Same falloff as the mortar. At distance 2 with radius 2 the ratio is 1, so the
				// shot deals no damage.
				mesX = Mathf.Abs(Vector3.Distance(transform.position, carpan.transform.position) / balonGulleRadius);
				if (Mathf.Abs(mesX) > 1f) {
					mesX = 1;
				}
				mesX = Mathf.Abs(1 - mesX);
				savunmaGucu -= balonGulleSaldiriGucu * mesX;
				SaglikCubugu.oran = savunmaGucu / savunmaGucuTam;
			
				StartCoroutine("BalonGulleBeklet");
			
				if (savunmaGucu <= 0 && !olduMu) {
					StartCoroutine("OlumAnim");
				}
			}
				if (savunmaGucu <= 0 && !olduMu) {
				StartCoroutine("OlumAnim");
			}
		}

			
	}
	
	public IEnumerator OkRenk() {
		float gecenZaman = 0;
		
		while (gecenZaman < 0.3f) {
			gecenZaman += Time.deltaTime;
			float sin = OyunYoneticisi.Instance.sIn(gecenZaman * 2);
			// Only the red channel varies, starting from a grey base, for 0.3 s after an arrow
			// hit.
			dusmanMAT.material.SetColor("_Color", new Color(0.5f + sin, 0.5f, 0.5f));
			yield return null;
		}
	}
	
	IEnumerator HavanBeklet() {
		yield return new WaitForSeconds(0.3f);
		havanCarpti = false;
		StopCoroutine("HavanBeklet");
	}

	IEnumerator BalonGulleBeklet() {
		yield return new WaitForSeconds(0.3f);
		gulleCarpti = false;
		StopCoroutine("BalonGulleBeklet");
	}
	
	IEnumerator IsinBaslat() {
		float randSure = Random.Range(0, 0.5f);
		yield return new WaitForSeconds(randSure);
		if (isinlamaKuresi != null) {
			// The x offset to the sphere is recorded after a random 0–0.5 s delay. From then on,
			// Isinlama keeps the unit at that offset so it travels with the sphere.
			isinFark = transform.position.x - isinlamaKuresi.transform.position.x;
			isinCarpti = true;
		}
		StopCoroutine("IsinBaslat");
	}
	

	void Isinlama() {
		if (isinCarpti && isinlamaKuresi != null) {
			transform.position = new Vector3(isinlamaKuresi.transform.position.x + isinFark, transform.position.y, transform.position.z);
		}
	}

	IEnumerator Dondur() {
		donduMu = true;
		DusmanM.GetComponent<Animation>().Stop();
		
		StopCoroutine("Dondur");
		yield return null;
	}

	void BuzuCoz() {
		
		if (donduMu && buzKuresi == null && !DUV) {
			donduMu = false;
			DusmanM.GetComponent<Animation>().Play("yuru");
		}
		
		// When the teleport sphere is gone, the follow and the freeze are both released and
		// walking resumes.
		if (isinCarpti && isinlamaKuresi == null && !DUV) {
			isinCarpti = false;
			donduMu = false;
			DusmanM.GetComponent<Animation>().Play("yuru");
		}
		if (donduMu && buzKuresi == null && DUV) {

			donduMu = false;
		}
	}

	IEnumerator KanAkit() {
		yield return new WaitForSeconds(0.3f);
	}
}
