/*
 * Reads Resources/Languages.xml: <language name="..."> elements in file order, each holding
 * <text id="..."> entries. A missing entry gives its nameID back.
 */
using System.Collections.Generic;
using UnityEngine;

public static class XmlReader {

	public static System.Xml.XmlDocument LoadXmlDocument() {
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		doc.LoadXml(Resources.Load<TextAsset>("Languages").text);
		return doc;
	}

	public static string[] GetLanguageNames(System.Xml.XmlDocument doc) {
		List<string> names = new List<string>();
		foreach (System.Xml.XmlElement language in doc.DocumentElement.SelectNodes("language"))
			names.Add(language.GetAttribute("name"));
		return names.ToArray();
	}

	// The ids of the first language.
	public static List<string> GetNameIDs(System.Xml.XmlDocument doc) {
		List<string> ids = new List<string>();
		foreach (System.Xml.XmlElement text in doc.DocumentElement.SelectNodes("language[1]/text"))
			ids.Add(text.GetAttribute("id"));
		return ids;
	}

	public static string GetInnerText(System.Xml.XmlDocument doc, int languageIndex, string nameID) {
		System.Xml.XmlNode text = doc.DocumentElement.SelectNodes("language")[languageIndex].SelectSingleNode("text[@id='" + nameID + "']");
		return text == null ? nameID : text.InnerText;
	}
}
