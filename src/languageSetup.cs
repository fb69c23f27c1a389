using System.Xml;
using UnityEngine;

/// <summary>
/// Texts of the HUD and help, read from Resources/english.xml: each key is an element name.
/// </summary>
public class languageSetup : MonoBehaviour {

	public static languageSetup myScript;
	XmlDocument xml;

	void Awake () {
		myScript = this;
		xml = new XmlDocument ();
		xml.LoadXml (((TextAsset)Resources.Load ("english")).text);
	}

	public string getTxtFromXml (string key)
	{
		return xml.DocumentElement [key].InnerText;
	}
}
