/*
 * A component with one private integer field and two methods with empty bodies.
 */
using UnityEngine;

public class SaglikCubuguKaleSCR : MonoBehaviour {

	int dostKaleMevcutDurum;	
	
	void Start () {
	}
	
	public void KaleMevcutDurumHesapla () {
	}
}
