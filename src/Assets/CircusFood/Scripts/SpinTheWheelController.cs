using UnityEngine;

public class SpinTheWheelController : MonoBehaviour
{
	public GameObject spinButton;
	public GameObject spinAgainVideoButton;

	/// <summary>
	/// After the video the wheel can be spun once more.
	/// </summary>
	public void ResetStateWhenWatchingVideoAgain() {
		spinAgainVideoButton.SetActive(false);
		spinButton.SetActive(true);
	}
}
