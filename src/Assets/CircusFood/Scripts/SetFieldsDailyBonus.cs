using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one field of the daily reward. Both arrays are indexed by state: 0 actual, 1 completed, 2
/// skipped, 3 other. Each needs at least four entries, and fieldStateC must be at least as long as
/// fieldStateD.
/// </summary>
public class SetFieldsDailyBonus : MonoBehaviour
{
	#region - Global Variables -
	
	// The reference to the game items that represent the "buy field"
    public GameObject[] fieldStateD;
    public GameObject[] fieldStateC;

	// The reference to the text of the right tag
	public Text valueText;
	
	// The reference to the reward animation object
	public GameObject rewardAnimation;

	// The reference to the check mark objects
	public GameObject checkMark;
    public GameObject checkMark2;


    // The array of all fields that show the reward
    public Text[] allRewardFiledTexts;
    public Text dayText;
    public Text missedText;

	#endregion

	#region - Start, Update, Ontrigger... -

    /// <summary>
    /// True only for the current-day field, since index 0 is the ActualState background in either
    /// set.
    /// </summary>
    public bool IsActiveField()
    {
        if (fieldStateD[0].activeInHierarchy || fieldStateC[0].activeInHierarchy)
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Activates the reward animation.
	/// </summary>
	public void ActivateRewardAnimation() {
		rewardAnimation.SetActive(true);

	}

	public void DeactivateRewardAnimation() {
		rewardAnimation.SetActive(false);

	}

	public void ActivateCheckMark() {
		checkMark.SetActive(true);
        // Both marks are only ever turned on here, never off.
        checkMark2.SetActive(true);
	}

	/// <summary>
	/// Changes the reward text that is diplayed on the specific fields.
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetRewardValue(int value) {

        foreach (Text t in allRewardFiledTexts)
        {
            // For example, a value of 50 shows "+50" in every reward text.
            t.text = "+" + value;
        }

	}

    /// <summary>
    /// Sets the activation state for the buy button of the daily bonus field.
    /// </summary>
    /// <param name="state">State.</param>
    public void SetActiveState(DailyRewardController.DailyBonusFieldState state)
    {
        // Code to deactivate both buy buttons.
        for (int i = 0; i < fieldStateD.Length; i++)
        {
            // Hides every background first so only one stays visible. A state not matched below
            // leaves none active and the day and missed texts unchanged.
            fieldStateD[i].SetActive(false);
            fieldStateC[i].SetActive(false);
        }
        // Just one case - the field state matches with the actual day and we can accept or decline the reward
        if (state == DailyRewardController.DailyBonusFieldState.ActualState) {
            // This flag picks the C set over the D set for every state.
            if (Constants.dobijaNovciceDnevneNagrade)
            {
                fieldStateC[0].SetActive(true);
            }
            else
            {
                fieldStateD[0].SetActive(true);
            }
            dayText.gameObject.SetActive(true);
            missedText.gameObject.SetActive(false);
        }
		// Other cases are just to activate right button state (design - background of the field).
		else if (state == DailyRewardController.DailyBonusFieldState.CompletedState) {
            if (Constants.dobijaNovciceDnevneNagrade)
            {
                fieldStateC[1].SetActive(true);
            }
            else
            {
                fieldStateD[1].SetActive(true);
            }
            dayText.gameObject.SetActive(true);
            missedText.gameObject.SetActive(false);
		}
		else if (state == DailyRewardController.DailyBonusFieldState.SkippedState) {
            if (Constants.dobijaNovciceDnevneNagrade)
            {
                fieldStateC[2].SetActive(true);
            }
            else
            {
                fieldStateD[2].SetActive(true);
            }
            // Only the skipped state swaps the day text for the missed text.
            dayText.gameObject.SetActive(false);
            missedText.gameObject.SetActive(true);
		}
		else if (state == DailyRewardController.DailyBonusFieldState.OtherState) {
            if (Constants.dobijaNovciceDnevneNagrade)
            {
                fieldStateC[3].SetActive(true);
            }
            else
            {
                fieldStateD[3].SetActive(true);
            }
            dayText.gameObject.SetActive(true);
            missedText.gameObject.SetActive(false);
		}
	}

	#endregion
}
