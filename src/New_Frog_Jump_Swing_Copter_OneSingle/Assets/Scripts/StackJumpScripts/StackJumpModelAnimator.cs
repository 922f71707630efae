/*
 * Drives the player model's animators and watches its fall speed. A vertical velocity below -100
 * triggers a fall game over once. The spin animation is guarded by a flag that ZavrsioOkret
 * clears.
 */
using UnityEngine;

public class StackJumpModelAnimator : MonoBehaviour {


	public Animator animator;
	public Animator animator2;

	bool aktivnaAnim = false;
	bool jednomPosalji = true;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float brzinaPada = GetComponent<Rigidbody2D> ().velocity.y;

		// The one-shot flag keeps a long fall from reporting game over every frame.
		if (brzinaPada < -100 && jednomPosalji) 
		{
			jednomPosalji = false;
			KontrolaBlokova._instanca.GameOverStackJump(false, true);
		}
	}



	public void SetAnimationState(int arg)
	{
		animator.SetInteger ("skokZvezdica", arg);
	}





	/// <summary>
	/// Starts the spin only if none is running; the flag stays set until ZavrsioOkret, so repeated
	/// calls do not restart it.
	/// </summary>
	public void UpaliAnimacijaOkretanja(bool arg)
	{
		if(!aktivnaAnim)
			animator2.SetBool ("stanjeOkreta", true);
		
		aktivnaAnim = true;
	}

	public void ZavrsioOkret()
	{	
		aktivnaAnim = false;
		animator2.SetBool ("stanjeOkreta", false);
	}

}
