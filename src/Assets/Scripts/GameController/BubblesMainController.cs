/*
 * Shows one need bubble and turns a tap on it into the matching room action. On enable it fires
 * the animator's bubbleAnim trigger, hides all images, places the bubble's parent, and activates
 * the image for the first set flag among piskiMuSe, gladanJe, umoranJe, smorenJe and prljavJe.
 * Update raycasts from the main camera on press and release. Only when both hit an object named
 * MainBubble does it call the MainSceneManager method for that same first flag, so the image and
 * the action follow one priority order.
 */
using UnityEngine;

public class BubblesMainController : MonoBehaviour
{
    public MainSceneManager     mainSceneManager;

    [Header("------ Images For Bubble ------")]
    public GameObject[]         bubbleImages;

    /// <summary>
    /// Holds the name hit on the last press, to compare with the name hit on release. A drag that
    /// ends on a different object gives no click.
    /// </summary>
    string                      res3dCamera = string.Empty;

    public void TurnOffAllBubbles()
    {
        for (int a = 0; a < bubbleImages.Length; a++)
        {
            if (bubbleImages[a] != null)
            {
                bubbleImages[a].SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        Animator bAnimator  = GetComponent<Animator>();

        bAnimator.SetTrigger     ("bubbleAnim");

        SetRightBubbleImage();
    }

    void SetPosition()
    {
        Transform parentBubble  = transform.parent;

        if (Constants.poceoIdleZaJedenje)
        {
            parentBubble.localPosition   = new Vector3(0f, 100, 0f);
        }
        else
        {
            parentBubble.localPosition   = new Vector3(0f, 0, 0f);
        }

    }

    public void SetRightBubbleImage()
    {
        TurnOffAllBubbles();

        SetPosition();

        // Image indices 0 to 4 follow the same flag order as ClickOn3DObject, so the shown bubble
        // and the tap action agree. If no flag is set, every image stays hidden.
        if (Constants.piskiMuSe)
        {
            bubbleImages[0].SetActive(true);
        }
        else if (Constants.gladanJe)
        {
            bubbleImages[1].SetActive(true);
        }
        else if (Constants.umoranJe)
        {
            bubbleImages[2].SetActive(true);
        }
        else if (Constants.smorenJe)
        {
            bubbleImages[3].SetActive(true);
        }
        else if (Constants.prljavJe)
        {
            bubbleImages[4].SetActive(true);
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !Constants.poceoLevelUp)
        {
            res3dCamera   = RaycastFunct3DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0) && !Constants.poceoLevelUp)
        {
            string  result  = RaycastFunct3DCamera(Input.mousePosition);

            // Two misses also match, since both return string.Empty, but ClickOn3DObject ignores
            // any name other than MainBubble.
            if (res3dCamera == result)
            {
                ClickOn3DObject(result);
            }
        }
    }

    void ClickOn3DObject(string bubbleName)
    {
        if (bubbleName == "MainBubble")
        {
            SoundController.soundController.PlayInterfaceSound(0);

            if (Constants.piskiMuSe)
            {
                mainSceneManager.OnToiletButtonClick();
            }
            else if (Constants.gladanJe)
            {
                mainSceneManager.OnFoodButtonClick();
            }
            else if (Constants.umoranJe)
            {
                mainSceneManager.OnHouseButtonClick();
            }
            else if (Constants.smorenJe)
            {
                mainSceneManager.OnSwingButtonClick();
            }
            else if (Constants.prljavJe)
            {
                mainSceneManager.OnShowerButtonClick();
            }
        }
    }

    string RaycastFunct3DCamera(Vector3 touch)
    {
        RaycastHit hit;

        Ray ray = Camera.main.ScreenPointToRay(touch + Vector3.forward * 4.71f);

        // Hits farther than 30 units are ignored. The returned name is that of the transform of
        // the collider hit.
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }

        return string.Empty;
    }
}
