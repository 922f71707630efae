using UnityEngine;

public class LanguageControlScript : MonoBehaviour {

    public static LanguageControlScript _instance;

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    //jezik je u PlayerPrefs "jezik", tekstovi na ekranu se ponovo ispisuju
    public void LocaliseOnStart()
    {
        foreach (xmlParserUIText tekst in FindObjectsOfType<xmlParserUIText>())
        {
            if (tekst.enabled)
            {
                tekst.PrikaziTekst();
            }
        }
    }
}
