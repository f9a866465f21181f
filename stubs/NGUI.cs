// Stand-in for the NGUI plug-in (a UI plug-in for the engine): only the members that the game's
// scripts and the host call. Nothing is drawn; each widget keeps what the scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1, 1, 1);
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float fillAmount = 1;
}

public class UIAnchor : MonoBehaviour { }

public class UISlider : MonoBehaviour { }

/// <summary>No language file ships, so every key comes back as it is, as NGUI does for a key it lacks.</summary>
public class Localization
{
	static Localization ornek;

	public static Localization instance { get { return ornek ?? (ornek = new Localization()); } }

	public string Get(string anahtar) { return anahtar; }
}
