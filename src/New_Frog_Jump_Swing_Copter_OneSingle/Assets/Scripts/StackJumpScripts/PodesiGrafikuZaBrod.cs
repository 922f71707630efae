/*
 * Shows one of three graphic variants for a ship at random, with roughly equal odds.
 */
using UnityEngine;

public class PodesiGrafikuZaBrod : MonoBehaviour {


	public GameObject[] deloviBroda;



	public void PodesiGrafikuBroda()
	{
		// Random.Range with ints excludes the upper bound, so the roll is 0 to 99: 0–32 picks
		// variant 0, 33–65 picks variant 1, and 66–99 picks variant 2.
		int rezBroda = Random.Range(0, 100);

		if(rezBroda < 33)
		{
			UpaliDeo(0);
		}
		else if(rezBroda < 66)
		{
			UpaliDeo(1);
		}
		else
		{
			UpaliDeo(2);
		}


	}

	/// <summary>
	/// Turns every variant off, then turns one on, so exactly one stays visible; deloviBroda must
	/// hold at least three entries.
	/// </summary>
	void UpaliDeo(int arg)
	{
		for(int i = 0; i < deloviBroda.Length; i++)
		{
			deloviBroda[i].SetActive(false);
		}

		deloviBroda [arg].SetActive (true);

	}
}
