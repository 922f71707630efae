/*
 * Moves the object back and forth along x between the two limits at speed units per second. It
 * halts while paused, after game over, or during a StopMoving pause.
 */
using UnityEngine;

public class moveLeftRight : MonoBehaviour {
	public float speed = 2f;
	public float leftLimit = -2f;
	public float rightLimit = 2f;
	int direction = 1;
	bool stopped;

	// Update is called once per frame
	void Update () {
		if (stopped || TowerHolder.pauseGame || TowerHolder.gameOver) {
			return;
		}
		transform.Translate (Vector3.right * direction * speed * Time.deltaTime);
		if (transform.localPosition.x >= rightLimit) {
			direction = -1;
		} else if (transform.localPosition.x <= leftLimit) {
			direction = 1;
		}
	}

	// kran stoji dok se ne vrati (TowerHolder.SpustiKranDole)
	public void StopMoving(){
		stopped = true;
		// Calling StopMoving again queues another StartMoving, and the first one to fire resumes
		// movement.
		Invoke ("StartMoving", 1.2f);
	}

	void StartMoving(){
		stopped = false;
	}

	public void IncreaseSpeed(){
		speed += 0.5f;
	}
}
