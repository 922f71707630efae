/*
 * Hides the special offer button once the offer is bought.
 */
using UnityEngine;

public class SpecialOfferController : MonoBehaviour
{
	public GameObject specialOfferButton;

	public void BoughtSpecialOfferTurnOffButton() {
		specialOfferButton.SetActive(false);
	}
}
