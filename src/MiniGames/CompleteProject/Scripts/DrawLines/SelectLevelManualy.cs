/*
 * Holds static coin, point and game-count values. After a watched video it sets a flag, hides both
 * revive screens and shows the end screen.
 */
using UnityEngine;

public class SelectLevelManualy : MonoBehaviour
{
    public static bool odgledaoVideoDrawLines;
    public static int brojOsvojenihNovcica;
    public static int brojOsvojenihPoena;
    public static int partijaPoRedu;

    public GameObject revievEkranPrvi;
    public GameObject revievEkranDrugi;
    public GameObject krajEkran;

    public void OdgledaoVideoDrawLines()
    {
        odgledaoVideoDrawLines = true;
        revievEkranPrvi.SetActive(false);
        revievEkranDrugi.SetActive(false);
        krajEkran.SetActive(true);
    }
}
