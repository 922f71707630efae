/*
 * Decides the tower's reaction to a block's first landing: floor, previous block or game over.
 */
using UnityEngine;

public class BlockSettings : MonoBehaviour {
	/// <summary>
	/// Later collisions are ignored once this flag is set.
	/// </summary>
	bool collided;

	void OnCollisionEnter2D(Collision2D collision){
		if (collided) {
			return;
		}
		collided = true;
		TowerHolder tower = TowerHolder._instanca;
		int count = tower.Container.childCount;
		if (collision.transform == tower.osnova && count == 1) {
			tower.FloorCollision ();
		} else if (count > 1 && collision.transform == tower.Container.GetChild (count - 2)) {
			tower.SetUpForLerp ();
		} else {
			tower.GameOver ();
		}
	}

	public void ChangeToStaticObject(){
		GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Static;
	}
}
