/*
 * Switches bubble GameObjects on and off from two inspector arrays, a main set and a bedroom set.
 * Each turn-on method first deactivates every entry, then activates only the requested index,
 * leaving at most one bubble per array active. ExternalBubbleActive reports whether any bedroom
 * bubble is currently visible.
 */
using UnityEngine;

public class BubblesController : MonoBehaviour
{
    public GameObject[] bubbles;
    public GameObject[] bubblesForBedroom;

    public void TurnOnBubble(int arg)
    {
        for (int a = 0; a < bubbles.Length; a++)
        {
            if (bubbles[a] != null)
            {
                bubbles[a].SetActive(false);
            }
        }
        // arg must lie between 0 and bubbles.Length - 1; any other value throws
        // IndexOutOfRangeException after all bubbles are already hidden.
        if (bubbles[arg] != null)
        {
            bubbles[arg].SetActive(true);
        }
        else
        {
            Debug.Log("Missing bubble Number: " + arg);
        }
    }

    public void TurnOffAllBubbles()
    {
        for (int a = 0; a < bubbles.Length; a++)
        {
            if (bubbles[a] != null)
            {
                bubbles[a].SetActive(false);
            }
        }
    }

    public void TurnOnBubbleForBedroom(int arg)
    {
        TurnOffAllBubblesForBedroom();
        if (bubblesForBedroom[arg] != null)
        {
            bubblesForBedroom[arg].SetActive(true);
        }
    }

    public void TurnOffAllBubblesForBedroom()
    {
        for (int a = 0; a < bubblesForBedroom.Length; a++)
        {
            if (bubblesForBedroom[a] != null)
            {
                bubblesForBedroom[a].SetActive(false);
            }
        }
    }

    public bool ExternalBubbleActive()
    {
        for (int a = 0; a < bubblesForBedroom.Length; a++)
        {
            // Uses activeInHierarchy, so a bubble that is switched on but sits under an inactive
            // parent counts as not shown.
            if(bubblesForBedroom[a] != null && bubblesForBedroom[a].activeInHierarchy)
            {
                return true;
            }
        }

        return false;
    }
}
