/*
 * After a clothing video, and only if one was requested, it unlocks piece odecaZaVideo, makes it
 * the active outfit, saves, and redraws the character.
 */
using UnityEngine;

public class DressUpRoom : MonoBehaviour
{
    public DressUpCharacter dressCharacter;
    public int odecaZaVideo;

    public void OdgledaoVideoZaDressUp()
    {
        if (Constants.gledajVideoZaOdecu)
        {
            Constants.gledajVideoZaOdecu = false;
            PlayerPrefs.SetInt("OtkljucanaOdeca" + odecaZaVideo, 1);
            PlayerPrefs.SetInt("AktivnaOdeca", odecaZaVideo);
            PlayerPrefs.Save();
            dressCharacter.GetActiveData();
        }
    }
}
