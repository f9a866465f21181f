/*
 * Runs a flying enemy: it moves left each physics step, loses defence on hits from colliders
 * tagged "ok", and at zero plays a death sequence that pays gold and then destroys it. Its pelvis
 * transform sits in the game manager's archer target list and is removed on death or once the
 * enemy passes x 2. Past x -3 it reports to the friendly castle once.
 */
using UnityEngine;
using System.Collections;

public class UCAN_AI : MonoBehaviour
{


    /// <summary>
    /// Set on death; halts movement and blocks further hits.
    /// </summary>
    private bool olduMu=false;

    public Transform UcanM;

	public Transform pelvisTR;


    public SaglikCubuguSCR SaglikCubugu;
    public int karakterDerece;

    public GameObject parKan;

    public float savunmaGucu;
    public float saldiriGucu;

    private float savunmaGucuTam;
    private float okSaldiriGucu;
    /// <summary>
    /// Paired with OkBeklet, this ignores further arrows for 0.3 seconds after a hit.
    /// </summary>
    private bool okCarpti=false;
    private bool kusCikti=false;
	// Use this for initialization
    void Start()
    {
        SaglikCubugu.oran=1;
        okSaldiriGucu = Setting.okSaldiriGucu[0];
        // Full value kept as the health bar's divisor, e.g. 10 defence hit for 4 gives 6 / 10 =
        // 0.6.
        savunmaGucuTam = savunmaGucu;
    }

 
    void OnTriggerEnter(Collider carpan)
    {
        if (carpan.tag == "ok" && !olduMu && !okCarpti)
        {
            okCarpti = true;
            SesYoneticisi.Instance.SesOkVurdu();
            GameObject ParKan=Instantiate(parKan, parKan.transform.position, parKan.transform.rotation) as GameObject;
            ParKan.gameObject.SetActive(true);
            if (savunmaGucu>=0)
            {
                savunmaGucu -= okSaldiriGucu;
               
            }
            SaglikCubugu.oran = savunmaGucu / savunmaGucuTam;
			Debug.Log(savunmaGucu);
            StartCoroutine("OkBeklet");
            // olduMu is set inside OlumOyna before its first yield, so it is already true when
            // StartCoroutine returns.
            if (savunmaGucu <= 0)
            {
				
                StartCoroutine("OlumOyna");



    
            }
              
        }
      
      
        
    }
    IEnumerator OkBeklet()
    {
        yield return new WaitForSeconds(0.3f);
        okCarpti = false;
        StopCoroutine("OkBeklet");
    }
    IEnumerator OlumOyna()
    {
        OyunYoneticisi.Instance.AltinYaz(OyunYoneticisi.Instance.oluUcanEderi);
        OyunYoneticisi.Instance.AltinYuksel(transform);
        SaglikCubugu.GetComponent<Renderer>().enabled = false;
        Destroy(GetComponent<Collider>());
        UcanM.GetComponent<Animation>().Play("ol");
        olduMu=true;
		OyunYoneticisi.Instance.okcuHedefListe.Remove(pelvisTR);
        SesYoneticisi.Instance.SesAltin();
        yield return new WaitForSeconds(1f);
        StopCoroutine("OlumOyna");
            Destroy(gameObject);
    }

   
  
    void FixedUpdate()
    {
        if (!olduMu)
        {

            transform.position = new Vector3(transform.position.x - 0.05f, transform.position.y, transform.position.z);
        }
		// Runs every step below x 2; removing an absent item leaves the list unchanged.
		if (transform.position.x < 2f ) {
            OyunYoneticisi.Instance.okcuHedefListe.Remove(pelvisTR);
            
		}	

        // kusCikti makes the castle report happen only once.
        if (transform.position.x < -3f && !kusCikti)
        {
            OyunYoneticisi.Instance.DostKaleDurumHesapla(5, gameObject);
            OyunYoneticisi.Instance.okcuHedefListe.Remove(pelvisTR);
            kusCikti = true;
        }
        
        

        
        
            
     


    }




  
}
