/*
 * Holds the index of the chosen language and resolves names and translations against the XML
 * document loaded in Start. CanvasTranslator components read currentLanguage directly.
 */
using UnityEngine;

[AddComponentMenu("Multi-Language Tool/Language Manager")]

// This class contains all the logic to manage which language is configured to be used
public class LanguageManager : MonoBehaviour {
	
	System.Xml.XmlDocument xmlDocument;				// The XML file loaded
	
	public int currentLanguage ;					// Index of current language configured
	
	// Init default values
	void Start () {	
		xmlDocument = XmlReader.LoadXmlDocument();	// Load the XML file		
	}
	
	/*
	* Get only the name of the current language
	*/
	public string GetLanguage(){
		// currentLanguage is used as an index with no range check, so a value past the language
		// list throws here.
		return XmlReader.GetLanguageNames(xmlDocument)[currentLanguage];
	}		
	
	/*
	* Set a new language by index
	*/
	public void SetLanguage(int index){
		currentLanguage = index;
	}

	/*
	* Set a new language by name
	*/
	public void SetLanguage(string name){
		// An unknown name leaves the language unchanged; if a name appears twice, the last match
		// wins.
		for(int i=0 ; i < XmlReader.GetLanguageNames(xmlDocument).Length ; i++){
			if(name==XmlReader.GetLanguageNames(xmlDocument)[i])
				currentLanguage = i;
		}
	}

	/*
	* Get the value of the current language using nameID 
	*/
	public string GetTranslation(string nameID){
		return  XmlReader.GetInnerText (xmlDocument, currentLanguage, nameID) ;
	}	
		
}
