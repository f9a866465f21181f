using UnityEngine;

/// <summary>
/// Holds inspector references to three visual tiers for each power. The level fields are declared
/// but the class sets nothing at runtime.
/// </summary>
public class ArttirmalarDerece : MonoBehaviour {

	
	int dondurucuDerece;
	int isinlamaDerece;
	int havanDerece;

	public Transform donMaviTepe1;
	public Transform donMaviTepe2;
	public Transform donMaviTepe3;
	public Transform isinHilal1;
	public Transform isinHilal2;
	public Transform isinHilal3;
	public Transform havanMermi1;
	public Transform havanMermi2;
	public Transform havanMermi3;

	// Use this for initialization
	void Start () {

	}


	
	// Update is called once per frame
	void Update () {
	
	}
}
