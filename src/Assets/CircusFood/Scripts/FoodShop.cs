/*
 * Holds the refrigerator's foods and their buttons, and grants food for watched videos.
 */
using System.Collections.Generic;
using UnityEngine;

public class FoodShop : MonoBehaviour
{
	public enum BuyingFoodType
	{
		Diamond,
		Gold,
		Video,
		Locked
	}

	#region - Global Variables -

	// The food of the refrigerator and the button of each
	public LevelElement[] foodElements;
	public SetUpFoodButton[] foodButtons;

	// The food whose video button was tapped
	public int foodForVideo;

	#endregion

	#region - Public Methods -

	/// <summary>
	/// Collects the foods whose level equals the given level, in array order. It returns an empty
	/// list when there are none.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level) {
		List<LevelElement> elements = new List<LevelElement>();

		for (int i = 0; i < foodElements.Length; i++) {
			if (foodElements[i].level == level) {
				elements.Add(foodElements[i]);
			}
		}
		return elements;
	}

	public void WathedVideoAdForFood() {
		// The flag is cleared first, so each time it is set at most one reward is granted.
		if (Constants.gledajVideoZaHranu) {
			Constants.gledajVideoZaHranu = false;

			string key = "Hrana" + foodElements[foodForVideo].nameOfElementIndex;
			// The count under "Hrana" plus the name index goes up by one, starting from 0 if the
			// key is missing; the button then switches to gold.
			PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);

			foodButtons[foodForVideo].TurnOnButton(BuyingFoodType.Gold);
		}
	}

	#endregion
}
