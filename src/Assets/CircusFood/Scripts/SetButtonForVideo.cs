using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script to control the video button and its animations
/// </summary>
public class SetButtonForVideo : MonoBehaviour {

    #region - Global Variables -

    // The reference to the game item that represents the wheel
    public GameObject videoButton;
    // The reference to the animator component of the wheel
    public Animator videoBtnAnim;

    #endregion

    #region - Public Methods -

    /// <summary>
    /// Started by name so that MopsIsSleeping can stop it by the same name. Calling this again
    /// before the coroutine ends runs a second copy alongside the first.
    /// </summary>
    public void CheckForVideoAds() {
        StartCoroutine("CheckForChest");
    }

    public void MopsIsSleeping() {
        // Stopping by name ends every copy of CheckForChest started on this behaviour. The
        // repeating animation is not cancelled here.
        StopCoroutine("CheckForChest");
    }

    /// <summary>
    /// Starts the coroutine that handles the activity of the wheel button.
    /// </summary>
    public void ActivateCheck() {
        StartCoroutine("CheckForChest");


    }

    void OnDisable() {
        // Cancels every pending Invoke on this behaviour, including the repeating button
        // animation, so it only resumes after a new check.
        CancelInvoke();
    }

    #endregion

    #region - Private Methods -

    /// <summary>
    /// Switches the animation state for the wheel.
    /// </summary>
    private void ActivateButtonAnimation() {
        // Access the animator component and send the signal.
        videoBtnAnim.SetTrigger("spingTheButton");

        Debug.Log("Spinning the WHEEL OF FORTUNE button!");
    }

    /// <summary>
    /// The coroutine that checks whether video ads are available and
    /// whether the video button should be visible.
    /// </summary>
    /// <returns></returns>
    private IEnumerator CheckForChest() {
        // Applies the cached flag at once, before any fresh query, so the button never waits a
        // second to appear.
        if (Constants.imaVideoReklame) {
            videoButton.SetActive(true);
        }
        else {
            videoButton.SetActive(false);
        }

        if (GameObject.Find("Komunikacija") != null) {
            // If no object named Komunikacija exists, the flag is only reread and never refreshed.
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
        }

        // Gives the query a second to update the flag before it is read again. Overall, queries go
        // out at 0, 3 and 6 s and the flag is read at 0, 1, 4 and 7 s.
        yield return new WaitForSeconds(1.0f);

        if (Constants.imaVideoReklame) {
            videoButton.SetActive(true);
        }
        else {
            videoButton.SetActive(false);
        }

        yield return new WaitForSeconds(2.0f);

        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
        }

        yield return new WaitForSeconds(1.0f);

        if (Constants.imaVideoReklame) {
            videoButton.SetActive(true);
        }
        else {
            videoButton.SetActive(false);
        }

        yield return new WaitForSeconds(2.0f);

        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriVideoReklame("ostalo");
        }

        yield return new WaitForSeconds(1.0f);


        if (Constants.imaVideoReklame) {
            videoButton.SetActive(true);
        }
        else {
            videoButton.SetActive(false);
        }
        // Reinvoking first stops repeated checks from stacking animations. If the flag ends up
        // false, an already running repeat keeps going.
        if (Constants.imaVideoReklame)  {
            // Repeat the 'spinning the wheel' function one second later, and then every three minutes after that.
            CancelInvoke("ActivateButtonAnimation");
            InvokeRepeating("ActivateButtonAnimation", 1, 180);
        }
       
    }



    #endregion
}
