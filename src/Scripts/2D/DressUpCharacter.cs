/*
 * Tracks clothing. It picks the pieces that belong to one level, shows only the outfit saved under
 * AktivnaOdeca, and counts pieces that are open but not yet marked seen. A piece is open when its
 * level is reached or its unlock key exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class DressUpCharacter : MonoBehaviour
{
    // clothes[i] is worn as outfits[i]
    public LevelElement[] clothes;
    public GameObject[] outfits;

    public List<LevelElement> ReturnElementsOnLevelDressUp(int level)
    {
        List<LevelElement> tempElements = new List<LevelElement>();
        for (int i = 0; i < clothes.Length; i++)
        {
            if (clothes[i].level == level)
            {
                tempElements.Add(clothes[i]);
            }
        }
        return tempElements;
    }

    public void GetActiveData()
    {
        int activeOutfit = PlayerPrefs.GetInt("AktivnaOdeca", 0);
        for (int i = 0; i < outfits.Length; i++)
        {
            // With no saved choice, index 0 is shown. A saved index outside the array hides every
            // outfit.
            outfits[i].SetActive(i == activeOutfit);
        }
    }

    public int CountNewElements()
    {
        int pom = 0;
        for (int i = 0; i < clothes.Length; i++)
        {
            // With Constants.level 3, a piece of level 5 still counts if OtkljucanaOdeca plus its
            // index exists and VidjenaOdeca plus its index does not.
            if ((clothes[i].level <= Constants.level || PlayerPrefs.HasKey("OtkljucanaOdeca" + i)) && !PlayerPrefs.HasKey("VidjenaOdeca" + i))
            {
                pom++;
            }
        }
        return pom;
    }
}
