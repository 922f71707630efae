using UnityEngine;
using UnityEngine.UI;

public class SetUpHeaderButton : MonoBehaviour
{
	#region - Global Variables -

	// The reference to the game item that shows the active state
	public GameObject active;


	#endregion

	#region - Start, Update, Ontrigger... -

	/// <summary>
	/// Sets the active state of the header button.
	/// </summary>
	public void SetActiveButton(bool arg) {
		// Only the active-state marker is toggled. This object's own active state is left as it
		// is.
		active.SetActive(arg);
		
	}

	#endregion
}
