/*
 * Keeps a Text component showing the entry for nameID in the language chosen on the scene's
 * LanguageManager. The text is rewritten every frame, so a language change shows at once.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Multi-Language Tool/Canvas Translator")]
[RequireComponent(typeof(Text))]

public class CanvasTranslator : MonoBehaviour {
	
	LanguageManager languageManager;

	System.Xml.XmlDocument xmlDocument;

	public string nameID;

	public void Start () {
		languageManager = FindObjectOfType<LanguageManager>();
		xmlDocument = XmlReader.LoadXmlDocument();
	}

	public void Update () {
		foreach(string name in XmlReader.GetNameIDs(xmlDocument).ToArray()){
			// If nameID matches no entry, the text is left untouched.
			if(nameID==name){
				gameObject.GetComponent<Text>().text = XmlReader.GetInnerText (xmlDocument, languageManager.currentLanguage, nameID) ;
			}
		}
	}
}
