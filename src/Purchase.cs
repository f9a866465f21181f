using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shop popups: gold packs bought with crystals, and crystal packs bought through in-app purchase.
/// </summary>
public class Purchase : MonoBehaviour {
	public MenuScript menuScript;
	public Animation magazaAltinAnim;
    public UILabel magazaAltinBtn1;
    public UILabel magazaAltinBtn2;
    public UILabel magazaAltinBtn3;
    public UILabel magazaAltinBtn4;
    public Animation magazaKristalAnim;
    public UILabel magazaKristalBtn1;
    public UILabel magazaKristalBtn2;
    public UILabel magazaKristalBtn3;
    public UILabel magazaKristalBtn4;
	public GameObject loading;

	private static System.Action<List<IAPProduct>> db;

	string[] iosProductIds = {"anotherProduct", "tt", "testProduct", "sevenDays", "oneMonthSubsciber"};
	/// <summary>
	/// Satinal maps indexes 1 to 4 to these same ids and their callback maps them to quantities, so
	/// renaming an SKU here must be matched in both places.
	/// </summary>
	string[] androidSkus = {"kristal_100", "kristal_500", "kristal_1000", "kristal_2000"};

	void Start () {
		// replace this whole string with your unique license key from Google Play (multiple concatenated strings are good for code obfuscation)
		var key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		// Initialised before the product request below is sent.
		IAP.init( key );

		// the success/failure callback will be executed after the request returns from StoreKit/Google Play. Your game should always ask for
		// this data when the game starts or when the IAP store comes up so the player is shown valid data.
		// note that the second parameter accepting an array is optional if you dont have any android SKUs

		IAP.requestProductData( iosProductIds, androidSkus, productList =>
		{
			Debug.Log( "Product list received" );
		} );

	}

	public void MagazaAltinAc() {
		MagazaAltinHazirla(false);
	}
	public void MagazaKristalAc() {
		MagazaKristalHazirla(false);
	}
	public void MagazaAltinHazirla(bool update) {
		magazaAltinBtn1.text = Setting.magazaAltinFiyat1.ToString();
		magazaAltinBtn2.text = Setting.magazaAltinFiyat2.ToString();
		magazaAltinBtn3.text = Setting.magazaAltinFiyat3.ToString();
		magazaAltinBtn4.text = Setting.magazaAltinFiyat4.ToString();
		// A pack is shown in red when the current crystals are below its price, otherwise white.
		magazaAltinBtn1.color = Security.userCristal<Setting.magazaAltinFiyat1? new Color(0.8f,0f,0f,1f) : new Color(1f,1f,1f,1f);
		magazaAltinBtn2.color = Security.userCristal<Setting.magazaAltinFiyat2? new Color(0.8f,0f,0f,1f) : new Color(1f,1f,1f,1f);
		magazaAltinBtn3.color = Security.userCristal<Setting.magazaAltinFiyat3? new Color(0.8f,0f,0f,1f) : new Color(1f,1f,1f,1f);
		magazaAltinBtn4.color = Security.userCristal<Setting.magazaAltinFiyat4? new Color(0.8f,0f,0f,1f) : new Color(1f,1f,1f,1f);
		// When update is true the popup is already open after a purchase, so the refresh animation
		// plays instead of the open one.
		if(update) {
			magazaAltinAnim.Play("popupUpgrade");
		}else{
			magazaAltinAnim.Play("popupOpen");
		}
	}
	public void MagazaAltinKapat() {
		magazaAltinAnim.Play("popupClose");
	}

	public void MagazaKristalHazirla(bool update) {
		magazaKristalBtn1.text = Setting.magazaKristalFiyat1.ToString();
		magazaKristalBtn2.text = Setting.magazaKristalFiyat2.ToString();
		magazaKristalBtn3.text = Setting.magazaKristalFiyat3.ToString();
		magazaKristalBtn4.text = Setting.magazaKristalFiyat4.ToString();
		if(update) {
			magazaKristalAnim.Play("popupUpgrade");
		}else{
			magazaKristalAnim.Play("popupOpen");
		}
	}
	public void MagazaKristalKapat() {
		magazaKristalAnim.Play("popupClose");
	}

	public void SatisAltin1() {
		// Gold packs are paid in crystals, e.g. pack 2 takes 100 crystals and adds 12500 coins.
		if(Security.userCristal>=Setting.magazaAltinFiyat1) {
			Security.userCristal -= Setting.magazaAltinFiyat1;
			Security.userCoin += 1000;
			MagazaAltinHazirla(true);
			menuScript.KaynakYenile();
		}else{
			// The popup starts closing first, and the warning follows 0.15 s later through Invoke.
			MagazaAltinKapat();
			Invoke("YetersizKristalUyari", 0.15f);
		}
    }   
	public void SatisAltin2() {
		if(Security.userCristal>=Setting.magazaAltinFiyat2) {
			Security.userCristal -= Setting.magazaAltinFiyat2;
			Security.userCoin += 12500;
			MagazaAltinHazirla(true);
			menuScript.KaynakYenile();
		}else{
			MagazaAltinKapat();
			Invoke("YetersizKristalUyari", 0.15f);
		}
    }
	public void SatisAltin3() {
		if(Security.userCristal>=Setting.magazaAltinFiyat3) {
			Security.userCristal -= Setting.magazaAltinFiyat3;
			Security.userCoin += 75000;
			MagazaAltinHazirla(true);
			menuScript.KaynakYenile();
		}else{
			MagazaAltinKapat();
			Invoke("YetersizKristalUyari", 0.15f);
		}
    }
	public void SatisAltin4() {
		if(Security.userCristal>=Setting.magazaAltinFiyat4) {
			Security.userCristal -= Setting.magazaAltinFiyat4;
			Security.userCoin += 200000;
			MagazaAltinHazirla(true);
			menuScript.KaynakYenile();
		}else{
			MagazaAltinKapat();
			Invoke("YetersizKristalUyari", 0.15f);
		}
    }

	public void SatisKristal1() {
		Satinal(1);
    }
	public void SatisKristal2() {
		Satinal(2);
    }
	public void SatisKristal3() {
		Satinal(3);
    }
	public void SatisKristal4() {
		Satinal(4);
    }
	/// <summary>
	/// Indexes 1 to 4 pick a pack. Any other value leaves productId empty, and the callback then
	/// adds 0 crystals even on success.
	/// </summary>
	public void Satinal(int a) {
		// The loading overlay stays up until the purchase callback runs.
		loading.SetActive(true);

		string productId = string.Empty;

		if (a == 1) 
			productId = "kristal_100";

		if (a == 2) 
			productId = "kristal_500";	

		if (a == 3) 
			productId = "kristal_1000";
		
		if (a == 4) 
			productId = "kristal_2000";

		IAP.purchaseNonconsumableProduct( productId, didSucceed =>
		{
			// if you do not have a server with secure storage for such data, this will not be secure at all.
			// but this is here to show that you can check this data.
			var itemQty = 0;
			// The quantity comes from the captured productId, so it always matches the pack
			// requested, e.g. "kristal_500" adds 500.
			if(productId == "kristal_100")
				itemQty = 100;
			if(productId == "kristal_500")
				itemQty = 500;
			if(productId == "kristal_1000")
				itemQty = 1000;
			if(productId == "kristal_2000")
				itemQty = 2000;

			// determining Success for anything
			if( didSucceed )
			{
	            Security.userCristal += itemQty;
				MagazaKristalHazirla(true);
				menuScript.KaynakYenile();
			}

			// Hidden on both success and failure.
			loading.SetActive(false);

		} );
	}

	private void YetersizKristalUyari(){
		// Cancels other pending calls of this name, so rapid repeated taps within 0.15 s produce
		// one warning.
		CancelInvoke("YetersizKristalUyari");
		menuScript.YetersizKristalUyari();
	}

}
