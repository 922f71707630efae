/*
 * Fills one row of the mini-games list. It names the row's button, sets the title and icon, and
 * switches between the play, download and native-ad buttons. It also fits the button's collider to
 * the row's width.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGameField : MonoBehaviour
{
    public GameObject button;
    public Text gameName;
    public Image icon;
    public GameObject playButton;
    public GameObject downloadButton;
    public GameObject nativeAdButton;
    public Text nativeInstallText;

    public void SetButtonName(string name)
    {
        button.name = name;
    }

    public void SetBoxColliderWidth()
    {
        RectTransform row = GetComponent<RectTransform>();
        BoxCollider col = button.GetComponent<BoxCollider>();
        // The width is the gap between the right and left offsets: offsetMin.x 10 and offsetMax.x
        // 310 give 300. The collider keeps its y and z size.
        col.size = new Vector3(row.offsetMax.x - row.offsetMin.x, col.size.y, col.size.z);
    }

    public void SetGameName(string name, bool native)
    {
        gameName.text = name;
    }

    public void SetIcon(string iconName)
    {
        icon.sprite = Resources.Load<Sprite>(iconName);
    }

    public void SetPlayDownloadButton(bool installed)
    {
        playButton.SetActive(installed);
        downloadButton.SetActive(!installed);
    }

    public void TurnOnNativeAdButton()
    {
        playButton.SetActive(false);
        downloadButton.SetActive(false);
        nativeAdButton.SetActive(true);
    }

    public void SetImageForNativeAd(string path)
    {
        if (System.IO.File.Exists(path))
        {
            // The 128 by 128 size is replaced by the loaded image's size. A missing file leaves
            // the current icon in place.
            Texture2D texture = new Texture2D(128, 128);
            texture.LoadImage(System.IO.File.ReadAllBytes(path));
            icon.sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
    }

    public void SetTextForNativeInstall(string text)
    {
        nativeInstallText.text = text;
    }
}
