/*
 * Returns interface texts by index for the language saved under "jezik", default "Engleski". The
 * texts are static, so every instance shares one loaded language.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class XmlParserKojiVracaText : MonoBehaviour {

    static string ucitanJezik;
    static List<string> tekstoviInterfejs = new List<string>();

    public string VratiMiTekstInterfejs(int index)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        // The file is reloaded only when the saved language differs from the one last loaded.
        if (jezik != ucitanJezik)
        {
            UcitajXml(jezik);
        }
        return tekstoviInterfejs[index];
    }

    void UcitajXml(string jezik)
    {
        // A missing language file falls back to Engleski. The list is cleared only after the
        // document has parsed, and the language is recorded last.
        TextAsset xmlFajl = Resources.Load<TextAsset>("Xml/" + jezik);
        if (xmlFajl == null)
        {
            xmlFajl = Resources.Load<TextAsset>("Xml/Engleski");
        }

        XmlDocument dokument = new XmlDocument();
        dokument.LoadXml(xmlFajl.text);
        tekstoviInterfejs.Clear();
        foreach (XmlNode tekst in dokument.DocumentElement.GetElementsByTagName("Tekst"))
        {
            tekstoviInterfejs.Add(tekst.InnerText);
        }
        ucitanJezik = jezik;
    }
}
