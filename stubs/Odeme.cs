// Stand-in for the in-app billing plug-in (IAP, IAPProduct): only the members that Purchase calls.
// No store is reached and no key is needed or kept: every purchase answers unpaid.
using System;
using System.Collections.Generic;

public class IAPProduct { }

public static class IAP
{
	public static void init(string anahtar) { }

	public static void requestProductData(string[] iosUrunleri, string[] androidUrunleri, Action<List<IAPProduct>> cevap)
	{
		cevap(new List<IAPProduct>());
	}

	public static void purchaseNonconsumableProduct(string urun, Action<bool> cevap) { cevap(false); }
}
