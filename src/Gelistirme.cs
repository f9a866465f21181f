/// <summary>
/// One building's upgrade record, filled by Setting.Init and Setting.BinaTanimla.
/// </summary>
public class Gelistirme {

	public string isimKey;

	public int seviye;
	public int maxSeviye;
	public int maxSaldiri;
	public int maxSavunma;
	public int maxUretim;

	public int uretimFiyat;
	public Kaynak fiyatTuru;

	public float saldiriGucu;
	public float savunmaGucu;
	public float uretimHizi;

	public bool durum;
	public int fiyat;
}
