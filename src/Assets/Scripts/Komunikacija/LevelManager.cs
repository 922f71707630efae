/*
 * Keeps the most recently awakened instance in THIS, next to coin and score counters.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public static LevelManager THIS;
	public int CoinsWon;
	public static int GlobalScore;

	void Awake()
	{
		THIS = this;
	}
}
