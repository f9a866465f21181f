/*
 * Holds game-wide constants and static state: starting resources, shop prices, per-city and
 * per-tier tuning tables, and one Gelistirme per building. Init runs once, guarded by isInit. It
 * reads the player name, the last conquered city and the unlock levels from PlayerPrefs, fills
 * each Gelistirme through BinaTanimla, and then sets purchase prices. The Gelistirme fields stay
 * null until Init has run.
 */
using UnityEngine;

public static class Setting {

	public const string marketURL = "https://play.google.com/store/apps/details?id=com.example.defencegame";
	public const string facebookURL = "https://www.facebook.com/exampledefencegame";
	public const string twitterURL = "https://play.google.com/store/apps/details?id=com.example.defencegame";

	public const int defaultCoin = 10000;
	public const int defaultCristal = 30;

	/// <summary>
	/// Crystal cost of each gold pack; the shop compares these against Security.userCristal and
	/// tints a label red when the player has too little.
	/// </summary>
	public const int magazaAltinFiyat1 = 10;
	public const int magazaAltinFiyat2 = 100;
	public const int magazaAltinFiyat3 = 500;
	public const int magazaAltinFiyat4 = 1000;

	/// <summary>
	/// Shown on the crystal shop labels only; crystals are granted by the store purchase callback,
	/// not by these values.
	/// </summary>
	public const float magazaKristalFiyat1 = 0.99f;
	public const float magazaKristalFiyat2 = 3.99f;
	public const float magazaKristalFiyat3 = 5.99f;
	public const float magazaKristalFiyat4 = 9.99f;

	public static string userName;

	public static Gelistirme kale;
	public static Gelistirme balon;
	public static Gelistirme okcu;
	public static Gelistirme havan;
	public static Gelistirme isinlama;
	public static Gelistirme dondurucu;

	public static bool isInit = false;
	public static int oyunZorlukDerece;

	public static int dostKaleDerece;
	public static int dusmanTopDerece;
	public static int dusmanKaleDerece;

	public static int havanDerece;
	public static int balonDerece;
	public static int okcuDerece;
	public static int dondurucuDerece;
	public static int isinlamaDerece;

	public static int sonFethedilenSehir;

	/// <summary>
	/// Ten-element tables; an index above 9 throws IndexOutOfRangeException.
	/// </summary>
	public static int[] sehirdeKaleBaslangicDurum = {30,30,30,40,50,50,50,50,50,50};
	public static int[] sehirKacLevel = {1, 1, 1, 1, 1, 1, 1, 1, 1, 1};

	//Gode Bilgileri
	public static int[] dostFiyat = {10,20,30,50,60,70,80,90,100,100,110};
	public static int[] dostSavFiyat = {20,30,40,50,60,70,80,90,100,110,120};
	public static float[] dostUrtSure = {5,5,5,5,5,5,5,5,5,5};
	/// <summary>
	/// Two-dimensional tables of ten rows, each row holding two values.
	/// </summary>
	public static float[,] dusSalSavUretAra = {{7,7},{1,10},{1,20},{1,20},{1,10},{1,20},{1,20},{1,20},{2,10},{2,10}};
	public static float[,] dusSalSavSnry = {{10,10},{2,30},{2,60},{2,60},{2,40},{2,60},{2,60},{2,60},{20,20},{20,20}};
	
	/// <summary>
	/// Three-element tables, so valid indices are 0 to 2.
	/// </summary>
	public static int[] dusmanUretimAraARR = {3,6,10};
	public static int[] dusmanTopUretimARR = {0,20,10,10,10,10,10,10,10,10};
	public static int[] dusmanTopSalGucARR = {0,5,10,10,10,10,10,10,10,10};
	public static int[] okSaldiriGucu = {2,4,6};
	
	public static int[] balonUretimSureARR = {60,40,10};
	public static int[] dondurucuUretimSureARR = {30,20,10};
	public static int[] isinlamaUretimSureARR = {30,20,10};
	public static int[] havanUretimSureARR = {60,40,10};
	
	public static int[] dondurucuSahneSuresi = {5,10,20};
	
	public static int[] ucanUretimAraARR = {0,60,45,55,50,45,40,35,30,30};
	
	public static int[] havanRadius = {5,7,9};
	public static int[] balonGulleRadius = {5,7,9};
	
	public static float dusmanTopSaldiriGucu = 60;
	public static float balonGulleSaldiriGucu = 10;
	public static float havanSaldiriGucu = 10;

	//Fiyat Belirlemeleri
	public static int blnUrtFiyat = 100;
	public static int isnUrtFiyat = 50;
	public static int dndUrtFiyat = 75;
	public static int hvnUrtFiyat = 125;
	
	public static int bonusAltin = 100;
	
	public static int[] bonusBuyukAltin = {1000,2000,3000,4000,5000,6000,7000,8000,9000,9900};
	public static int bonusKristal = 5;
	public static int[] bonusBuyukKristal = {100,105,110,115,120,125,130,135,140,145};

	public static void Init ()
	{
		// Repeated calls return here, so values changed after the first Init are not reset.
		if ( isInit )
			return;
		isInit = true;
		userName = PlayerPrefs.GetString("OyuncuAdi", "PLAYER NAME");
		// With no default argument, GetInt returns 0 when the key is missing.
		sonFethedilenSehir = PlayerPrefs.GetInt("sonFethedilenSehir");

		// The objects must exist before BinaTanimla, which only writes fields into them.
		kale = new Gelistirme();
		balon = new Gelistirme();
		okcu = new Gelistirme();
		havan = new Gelistirme();
		isinlama = new Gelistirme();
		dondurucu = new Gelistirme();
		BinaTanimla(Binalar.Kale);
		BinaTanimla(Binalar.Balon);
		BinaTanimla(Binalar.Okcu);
		BinaTanimla(Binalar.Havan);
		BinaTanimla(Binalar.Isinlama);
		BinaTanimla(Binalar.Dondurucu);

		dusmanKaleDerece = PlayerPrefs.GetInt("DusmanKaleAcik");
		dusmanTopDerece = PlayerPrefs.GetInt("DusmanTopAcik");
		dostKaleDerece = PlayerPrefs.GetInt("DostKaleAcik");

		havanDerece = PlayerPrefs.GetInt("HavanAcik");
		balonDerece = PlayerPrefs.GetInt("BalonAcik");
		okcuDerece = PlayerPrefs.GetInt("OkcuAcik");
		dondurucuDerece = PlayerPrefs.GetInt("DondurucuAcik");
		isinlamaDerece = PlayerPrefs.GetInt("IsinlamaAcik");
		
		// Prices are set after BinaTanimla; balon reuses magazaAltinFiyat2, which is 100.
		kale.fiyat = 120;
		havan.fiyat = 110;
		balon.fiyat = Setting.magazaAltinFiyat2;
		okcu.fiyat = 90;
		dondurucu.fiyat = 90;
		isinlama.fiyat = 90;

		// The difficulty is set to 1 on every Init and is not read from PlayerPrefs.
		oyunZorlukDerece = 1;
	}

	public static int MaxLevelXP() {
		// A triangular number times magazaAltinFiyat4 (1000). Level 3 gives 3*4=12, /2=6,
		// *1000=6000. Since n*(n+1) is always even, the integer division is exact.
		return Security.userLevel*(Security.userLevel+1)/2*Setting.magazaAltinFiyat4;
	}

	/// <summary>
	/// For the given building, reads its level from PlayerPrefs (default 0) and sets the maximum
	/// level to 3 and the caps to 100. Stats are then scaled by seviye/maxSeviye, so level 2 gives
	/// 2/3*100 ≈ 66.7. A Binalar value not matched below changes nothing.
	/// </summary>
	public static void BinaTanimla(Binalar tur){

		if(tur == Binalar.Kale){
			//DOST KALESI:
			kale.isimKey = "CastleName";
			
			kale.seviye = PlayerPrefs.GetInt("DostKaleAcik",0);
			kale.maxSeviye = 3;
			kale.maxSaldiri = 100;
			kale.maxSavunma = 100;
			kale.maxUretim = 100;
			
			// Only the castle gets an uretimFiyat here; every building is priced in
			// Kaynak.Kristal.
			kale.uretimFiyat = Setting.magazaAltinFiyat2;
			kale.fiyatTuru = Kaynak.Kristal;
			
			// The float cast avoids integer division, which would make 2/3 equal 0.
			float _seviye = kale.seviye/(float)kale.maxSeviye;
			
			kale.saldiriGucu = _seviye*kale.maxSaldiri;				
			kale.savunmaGucu = _seviye*kale.maxSaldiri;				
			kale.uretimHizi = _seviye*kale.maxSaldiri;
			
		}else if(tur == Binalar.Balon){
			//BALON:
			balon.isimKey = "BalloonName";
			
			balon.seviye = PlayerPrefs.GetInt("BalonAcik",0);
			balon.maxSeviye = 3;
			balon.maxSaldiri = 100;
			balon.maxSavunma = 100;
			balon.maxUretim = 100;
			
			balon.fiyatTuru = Kaynak.Kristal;
			
			float _seviye = balon.seviye/(float)balon.maxSeviye;
			
			balon.saldiriGucu = _seviye*balon.maxSaldiri;				
			balon.savunmaGucu = _seviye*balon.maxSaldiri;				
			balon.uretimHizi = _seviye*balon.maxSaldiri;
			
		}else if(tur == Binalar.Havan){
			//HAVAN:
			havan.isimKey = "MortarName";
			
			// durum is true exactly when the stored level is 0, which includes a missing key.
			havan.durum = PlayerPrefs.GetInt("HavanAcik",0)==0?true:false;
			havan.seviye = PlayerPrefs.GetInt("HavanAcik",0);
			havan.maxSeviye = 3;
			havan.maxSaldiri = 100;
			havan.maxSavunma = 100;
			havan.maxUretim = 100;
			
			havan.fiyatTuru = Kaynak.Kristal;
			
			float _seviye = havan.seviye/(float)havan.maxSeviye;
			
			havan.saldiriGucu = _seviye*havan.maxSaldiri;				
			havan.savunmaGucu = _seviye*havan.maxSaldiri;				
			havan.uretimHizi = _seviye*havan.maxSaldiri;
			
		}else if(tur == Binalar.Isinlama){
			//ISINLAMA:
			isinlama.isimKey = "TransporterName";
			
			isinlama.durum = PlayerPrefs.GetInt("IsinlamaAcik",0)==0?true:false;
			isinlama.seviye = PlayerPrefs.GetInt("IsinlamaAcik",0);
			isinlama.maxSeviye = 3;
			isinlama.maxSaldiri = 100;
			isinlama.maxSavunma = 100;
			isinlama.maxUretim = 100;
			
			isinlama.fiyatTuru = Kaynak.Kristal;
			
			float _seviye = isinlama.seviye/(float)isinlama.maxSeviye;
			
			isinlama.saldiriGucu = _seviye*isinlama.maxSaldiri;				
			isinlama.savunmaGucu = _seviye*isinlama.maxSaldiri;				
			isinlama.uretimHizi = _seviye*isinlama.maxSaldiri;
			
		}else if(tur == Binalar.Dondurucu){
			//DONDURUCU:
			dondurucu.isimKey = "FreezerName";
			
			dondurucu.durum = PlayerPrefs.GetInt("DondurucuAcik",0)==0?true:false;
			dondurucu.seviye = PlayerPrefs.GetInt("DondurucuAcik",0);
			dondurucu.maxSeviye = 3;
			dondurucu.maxSaldiri = 100;
			dondurucu.maxSavunma = 100;
			dondurucu.maxUretim = 100;
			
			dondurucu.fiyatTuru = Kaynak.Kristal;
			
			float _seviye = dondurucu.seviye/(float)dondurucu.maxSeviye;
			
			dondurucu.saldiriGucu = _seviye*dondurucu.maxSaldiri;				
			dondurucu.savunmaGucu = _seviye*dondurucu.maxSaldiri;				
			dondurucu.uretimHizi = _seviye*dondurucu.maxSaldiri;
			
		}else if(tur == Binalar.Okcu){
			//OKCU:
			okcu.isimKey = "ArcherName";
			
			okcu.seviye = PlayerPrefs.GetInt("OkcuAcik",0);
			okcu.maxSeviye = 3;
			okcu.maxSaldiri = 100;
			okcu.maxSavunma = 100;
			okcu.maxUretim = 100;
			
			okcu.fiyatTuru = Kaynak.Kristal;
			
			float _seviye = okcu.seviye/(float)okcu.maxSeviye;
			
			okcu.saldiriGucu = _seviye*okcu.maxSaldiri;				
			okcu.savunmaGucu = _seviye*okcu.maxSaldiri;				
			okcu.uretimHizi = _seviye*okcu.maxSaldiri;
			
		}
	}

}
