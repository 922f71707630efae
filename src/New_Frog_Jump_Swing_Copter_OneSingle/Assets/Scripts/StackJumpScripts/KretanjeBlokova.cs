/*
 * Slides a stacked block horizontally and reports how it collides. SetUpPoz places it on one side
 * and starts it moving toward the other. Update then moves it along x each frame unless it is
 * stopped, paused or the game is over. Only the first trigger contact is handled: a side marker
 * ends the game, and the bottom marker freezes the block as a landing.
 */
using UnityEngine;

public class KretanjeBlokova : MonoBehaviour {


	private float currentValue;
	private bool move;
	private int direction = 1;
	private float speed = 2f;
	bool jednomPosalji = true;


	void Update()
	{
		if(!move || KontrolaBlokova.pauseGameStackJump || KontrolaBlokova.gameOverStackJump){
			return;
		}

		// Speed is in units per second; with the default of 2, the block covers 1 unit in half a
		// second.
		currentValue += Time.deltaTime * direction * speed;
		transform.position = new Vector3(currentValue, transform.position.y, transform.position.z);
	}

	public void SetUpPoz(bool left, float startPos, float yPos)
	{
		if(left)
		{
			direction = 1;
			// For example, SetUpPoz(true, 5, y) starts at x = -5 and moves toward positive x.
			currentValue = -startPos;
		}
		else
		{
			direction = -1;
			currentValue = startPos;
		}
		transform.position = new Vector3(currentValue, yPos, transform.position.z);
		// Movement starts through Invoke, so it begins a frame later rather than in this call.
		Invoke("StartMoving", 0.001f);
	}

	public void StartMoving()
	{
		move = true;
	}

	public void StopMoving()
	{
		move = false;
		// Switching to Static body type keeps physics from moving the landed block.
		GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Static;
	}

	public void SetSpeed(float arg)
	{
		speed = arg;
	}





	void OnTriggerEnter2D(Collider2D other)
	{
		// The one-shot flag means later contacts never trigger another game over or landing.
		if(jednomPosalji)
		{
			jednomPosalji = false;
			
			Debug.Log ("OnTriggerEnter2D Blok: " + other.gameObject.name);
			if(other.gameObject.name.Contains("levo")){
				KontrolaBlokova._instanca.GameOverStackJump(true, false);
			}else if(other.gameObject.name.Contains("desno")){
				KontrolaBlokova._instanca.GameOverStackJump(false, false);
			} else if(other.gameObject.name.Contains("dole")){
				StopMoving();
				KontrolaBlokova._instanca.KarakterNaZemlji();
			}
		}
	}



}
