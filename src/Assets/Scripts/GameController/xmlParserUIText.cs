/*
 * Fills the Text with the parser's interface string for index each time the object is enabled, or
 * when PrikaziTekst is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class xmlParserUIText : MonoBehaviour {

    public int index;
    public Text text;
    public XmlParserKojiVracaText xmlParser;

    void OnEnable()
    {
        PrikaziTekst();
    }

    public void PrikaziTekst()
    {
        text.text = xmlParser.VratiMiTekstInterfejs(index);
    }
}
