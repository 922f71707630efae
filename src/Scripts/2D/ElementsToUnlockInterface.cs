/*
 * Shows the given name in the elementName text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElementsToUnlockInterface : MonoBehaviour
{
    public Text elementName;

    public void SetElement(string name)
    {
        elementName.text = name;
    }
}
