/*
 * Runs in the editor as well as in play. Every frame it pins the referenced objects to fixed local
 * positions, clears the static flag on each direct child of BulutlAna and on Object044 when that
 * object exists, and sets every referenced object active exactly when gizle is true.
 */
using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Update run in the editor too, so the snapping and toggling below act on
/// the scene while it is being edited, not only in play mode.
/// </summary>
[ExecuteInEditMode]
public class BinalariTopla : MonoBehaviour {

	public bool gizle;
	

	public GameObject binaDon01;
	public GameObject binaDon02;
	public GameObject binaDon03;
	
	public GameObject kale01;
	public GameObject kale02;
	public GameObject kale03;
	public GameObject kale04;


	public GameObject binaIsin01PRF;
	public GameObject binaIsin02PRF;
	public GameObject binaIsin03PRF;
	
	public GameObject binaOkcu01PRF;
	public GameObject binaOkcu02PRF;
	public GameObject binaOkcu03PRF;

	public GameObject Top01;
	public GameObject Top02;
	public GameObject Top03;
	public GameObject binaTopPRF;
	

	public GameObject DusmanKale01;
	public GameObject DusmanKale02;
	public GameObject DusmanKale03;
	public GameObject DusmanKale04;
	public GameObject DusmanKale05;
	
	
	public GameObject BulutlAna;

	void Update () {


		//TOPLAMA

		binaDon01.transform.localPosition = new Vector3(0,0,0);
		// Positions are rewritten every frame, so a manual move of any of these objects is undone
		// on the next update; to relocate one, change the value here.
		binaDon02.transform.localPosition = new Vector3(0,0,0);
		binaDon03.transform.localPosition = new Vector3(0,0,0);

		
		kale01.transform.localPosition = new Vector3(0,0,0);
		kale02.transform.localPosition = new Vector3(0,0,0);
		kale03.transform.localPosition = new Vector3(0,0,0);
		kale04.transform.localPosition = new Vector3(0,0,0);
			


		binaIsin01PRF.transform.localPosition = new Vector3(0,0,0);
		binaIsin02PRF.transform.localPosition = new Vector3(0,0,0);
		binaIsin03PRF.transform.localPosition = new Vector3(0,0,0);
		
		// Unlike the rest, these three keep fixed nonzero offsets inside their parents.
		binaOkcu01PRF.transform.localPosition = new Vector3(0.0695304f ,2.513092f , -0.1111663f);
		binaOkcu02PRF.transform.localPosition = new Vector3(-0.9080542f , 3.575371f , -0.06301296f );
		binaOkcu03PRF.transform.localPosition = new Vector3(-1.802181f , 4.775095f , -0.063013f );
		

		
		Top01.transform.localPosition = new Vector3(0,0,0);
		Top02.transform.localPosition = new Vector3(0,0,0);
		Top03.transform.localPosition = new Vector3(0,0,0);

		// binaTopPRF sits 21 along x and 2 up from its parent's origin rather than at it.
		binaTopPRF.transform.localPosition = new Vector3(21,2,0);
		
		DusmanKale01.transform.localPosition = new Vector3(0,0,0);
		DusmanKale02.transform.localPosition = new Vector3(0,0,0);
		DusmanKale03.transform.localPosition = new Vector3(0,0,0);
		DusmanKale04.transform.localPosition = new Vector3(0,0,0);
		DusmanKale05.transform.localPosition = new Vector3(0,0,0);
		

		// childCount is read once; the loop only changes flags, so the count stays valid
		// throughout.
		int c = BulutlAna.transform.childCount;
		for(int i = 0 ; i < c ; i++){
			BulutlAna.transform.GetChild(i).gameObject.isStatic = false;

		}

		// The name lookup runs twice, and the null check lets scenes without Object044 run without
		// throwing.
		if(GameObject.Find("Object044") != null)
		{
			GameObject.Find("Object044").isStatic = false;
		}



		// Active state equals gizle, so true shows every listed object and false hides them all;
		// each field above must be assigned, or Update throws at the first missing one.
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
		
		binaOkcu01PRF.SetActive(gizle);
		binaOkcu02PRF.SetActive(gizle);
		binaOkcu03PRF.SetActive(gizle);
		
		Top01.SetActive(gizle);
		Top02.SetActive(gizle);
		Top03.SetActive(gizle);
		binaTopPRF.SetActive(gizle);
		
		DusmanKale01.SetActive(gizle);
		DusmanKale02.SetActive(gizle);
		DusmanKale03.SetActive(gizle);
		DusmanKale04.SetActive(gizle);
		DusmanKale05.SetActive(gizle);
		
	}

}
