/// <summary>
/// Shared battle values: the order queues, the name counters and the start values that AnaScr
/// sets.
/// </summary>
public static class Degiskenler {

	public static int dost01Siparis;
	public static int dost02Siparis;
	public static int dost03Siparis;

	public static int dostAdNo;
	public static int dusmanAdNo;

	public static int toplamAltin;
	public static int hedefCan;
	public static int mevcutCan;

	public static float dostKaleCan;
}
