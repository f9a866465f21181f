// Stand-in for the in-app billing plug-in (IAP, IAPProduct): only the members that Purchase calls.
// No store is reached and no key is needed or kept: every purchase answers unpaid, unless a test's own
// call sets sonrakiOdenir, which makes the next one answer paid.
using System;
using System.Collections.Generic;

public class IAPProduct { }

public static class IAP
{
	/// <summary>Set only by a test's own call; nothing in the program, its start or its settings sets it.</summary>
	public static bool sonrakiOdenir;

	public static void init(string anahtar) { }

	public static void requestProductData(string[] iosUrunleri, string[] androidUrunleri, Action<List<IAPProduct>> cevap)
	{
		cevap(new List<IAPProduct>());
	}

	public static void purchaseNonconsumableProduct(string urun, Action<bool> cevap)
	{
		bool odendi = sonrakiOdenir;
		sonrakiOdenir = false;
		cevap(odendi);
	}
}
