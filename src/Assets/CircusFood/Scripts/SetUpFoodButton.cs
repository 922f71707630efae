/*
 * Shows one buy button of a food shop entry to match its buying type and writes a price into its
 * price text, and into the locked-food price text when one is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetUpFoodButton : MonoBehaviour
{
	#region - Global Variables -
	
	// The reference to the game items that represent the "buy field"
	public GameObject[] foodButtons;
	
	public Text prices;
    public Text lockedFoodPrices;

    #endregion

	#region - Start, Update, Ontrigger... -

	/// <summary>
	/// Activates the button that matches the buying type.
	/// </summary>
	public void TurnOnButton(FoodShop.BuyingFoodType type) {
		// Hiding every button first leaves at most one visible; a type matching none of the
		// branches leaves them all hidden.
		for (int i = 0; i < foodButtons.Length; i++) {
			foodButtons[i].SetActive(false);
		}
		
		// Diamond and Gold share foodButtons[0], Video uses index 1 and Locked index 2, so the
		// array needs at least three entries.
		if (type == FoodShop.BuyingFoodType.Diamond) {
			foodButtons[0].SetActive(true);
		}
		else if (type == FoodShop.BuyingFoodType.Gold) {
			foodButtons[0].SetActive(true);
		}
		else if (type == FoodShop.BuyingFoodType.Video) {
			foodButtons[1].SetActive(true);
		}
        else if (type == FoodShop.BuyingFoodType.Locked)
        {
            foodButtons[2].SetActive(true);
        }
	}
	
	public void ResetAllAmounts() {
		
		
	}
	
	public void SetAmount(int am) {

		
		
	}
	
	public void ResetAllPrices() {
		prices.text = 0.ToString();
        // The locked price text is optional and is skipped when unassigned.
        if (lockedFoodPrices != null) 
        {
            lockedFoodPrices.text = 0.ToString();
        }
	}
	
	/// <summary>
	/// SetPrices(150) shows "150" in both texts.
	/// </summary>
	public void SetPrices(int price) {
		prices.text = price.ToString();
        if (lockedFoodPrices != null)
        {
            lockedFoodPrices.text = price.ToString();
        }
	}
	
	#endregion
}
