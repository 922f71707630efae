/*
 * Passes the end of the spin on to the model animator, clearing its spin state.
 */
using UnityEngine;

public class zavrsioAnimOkret : MonoBehaviour {



	public StackJumpModelAnimator animModela;

	public void ZavrsioAnimOkret()
	{
		animModela.ZavrsioOkret();
	}
}
