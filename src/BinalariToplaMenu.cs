/*
 * Runs in the editor as well as in play. Every frame it pins the referenced objects to fixed local
 * positions, sets most of them active exactly when gizle is true, and clears the static flag on
 * BulutlAna's children and on Object044 and Object045 when they exist.
 */
using UnityEngine;


/// <summary>
/// Because of ExecuteInEditMode, these edits also happen while the scene is open in the editor,
/// overwriting any manual placement each frame.
/// </summary>
[ExecuteInEditMode]
public class BinalariToplaMenu : MonoBehaviour {
	
	public bool gizle;
	
	public GameObject kale01;
	public GameObject kale02;
	public GameObject kale03;
	public GameObject kale04;

	public GameObject Havan01;
	public GameObject Havan02;
	public GameObject Havan03;

	public GameObject Balon01;
	public GameObject Balon02;
	public GameObject Balon03;

	public GameObject binaDon01;
	public GameObject binaDon02;
	public GameObject binaDon03;

	public GameObject binaIsin01PRF;
	public GameObject binaIsin02PRF;
	public GameObject binaIsin03PRF;

	public GameObject Okcu01;
	public GameObject Okcu02;
	public GameObject Okcu03;

	public GameObject BulutlAna;
	
	public GameObject kale01D;
	
	void Update () {
		
		


		Balon01.transform.localPosition = new Vector3(0,0,0);
		Balon02.transform.localPosition = new Vector3(0,0,0);
		Balon03.transform.localPosition = new Vector3(0,0,0);

		
		binaDon01.transform.localPosition = new Vector3(0,0,0);
		binaDon02.transform.localPosition = new Vector3(0,0,0);
		binaDon03.transform.localPosition = new Vector3(0,0,0);
		
		kale01.transform.localPosition = new Vector3(0,0,0);
		kale02.transform.localPosition = new Vector3(0,0,0);
		kale03.transform.localPosition = new Vector3(0,0,0);
		kale04.transform.localPosition = new Vector3(0,0,0);

		// kale01D is placed 5 below its parent's origin, and unlike the others its active state is
		// never changed here.
		kale01D.transform.localPosition = new Vector3(0,-5,0);
		
		
		
		binaIsin01PRF.transform.localPosition = new Vector3(0,0,0);
		binaIsin02PRF.transform.localPosition = new Vector3(0,0,0);
		binaIsin03PRF.transform.localPosition = new Vector3(0,0,0);
		
		// The three Okcu objects keep fixed offsets; Okcu02's z of about -7.5e-8 is effectively
		// zero.
		Okcu01.transform.localPosition = new Vector3(-0.07535347f , 1.259061f , -0.555516f);
		Okcu02.transform.localPosition = new Vector3(-0.04639819f , 1.795809f , -7.475293e-08f );
		Okcu03.transform.localPosition = new Vector3(-0.09776284f , 2.370001f , 0.3204084f );

		Havan01.transform.localPosition = new Vector3(0,0,0);
		Havan02.transform.localPosition = new Vector3(0,0,0);
		Havan03.transform.localPosition = new Vector3(0,0,0);


		// Active state equals gizle: true shows every listed object and false hides them all.
		binaDon01.SetActive(gizle);
		binaDon02.SetActive(gizle);
		binaDon03.SetActive(gizle);
		
		kale01.SetActive(gizle);
		kale02.SetActive(gizle);
		kale03.SetActive(gizle);
		kale04.SetActive(gizle);
		
		
		binaIsin01PRF.SetActive(gizle);
		binaIsin02PRF.SetActive(gizle);
		binaIsin03PRF.SetActive(gizle);
		
		Okcu01.SetActive(gizle);
		Okcu02.SetActive(gizle);
		Okcu03.SetActive(gizle);

		Havan01.SetActive(gizle);
		Havan02.SetActive(gizle);
		Havan03.SetActive(gizle);

		Balon01.SetActive(gizle);
		Balon02.SetActive(gizle);
		Balon03.SetActive(gizle);
		


		// Only direct children of BulutlAna have their static flag cleared; grandchildren are left
		// as they are.
		int c = BulutlAna.transform.childCount;
		for(int i = 0 ; i < c ; i++){
			BulutlAna.transform.GetChild(i).gameObject.isStatic = false;
			
		}
		
		// Each named object is looked up twice, and the null checks let scenes lacking Object044
		// or Object045 run without errors.
		if(GameObject.Find("Object044") != null)
		{
			GameObject.Find("Object044").isStatic = false;
		}

		if(GameObject.Find("Object045") != null)
		{
			GameObject.Find("Object045").isStatic = false;
		}



	}
	
	
	
}
