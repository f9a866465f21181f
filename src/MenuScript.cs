using UnityEngine;

/// <summary>
/// Menu scene script: refreshes the coin and crystal labels and shows the not-enough-crystals
/// alert for Purchase.
/// </summary>
public class MenuScript : MonoBehaviour {

	public UILabel altinLBL;
	public UILabel kristalLBL;
	public GameObject yetersizKristalUyariObj;

	void Start()
	{
		KaynakYenile();
	}

	public void KaynakYenile()
	{
		altinLBL.text = Security.userCoin.ToString();
		kristalLBL.text = Security.userCristal.ToString();
	}

	public void YetersizKristalUyari()
	{
		yetersizKristalUyariObj.SetActive(true);
	}
}
