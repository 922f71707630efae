/*
 * The resume button sets GameManager.isRunning back to true.
 */
using UnityEngine;

public class UIEvents : MonoBehaviour
{
    public void ResumeGameButtonEvent()
    {
        GameManager.isRunning = true;
    }
}
