/*
 * Scrolls this object upward and leapfrogs two background groups. Each frame it moves up 0.05
 * units. For every 15 units of height passed, one group jumps 6000 units up, alternating between
 * the two.
 */
using UnityEngine;

public class testPozadina : MonoBehaviour {

	public RectTransform grupa1Poz;
	public RectTransform grupa2Poz;

	int zadnjaGranica = 0;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		PodesiPozadinu ();


		// Translate moves in local space by default, a fixed 0.05 units per frame whatever the
		// frame rate.
		transform.Translate(new Vector3(0.0F, 0.05F, 0.0F));
	}



	void PodesiPozadinu()
	{

		// For example, y = 15.05 gives ceil(1.003) = 2, so sector 2 starts just after y = 15.
		int sektor = Mathf.CeilToInt (transform.localPosition.y / 15);
		if (sektor > zadnjaGranica)
		{
			Debug.Log ("sektor " + sektor);
			Debug.Log (transform.localPosition.y);
			zadnjaGranica = sektor;
			// Sector 1 is skipped, so the first jump happens on entering sector 2.
			if (zadnjaGranica == 1)
				return;


			// Even sectors move group 1 and odd sectors move group 2, so each group moves once
			// every 30 units of travel.
			if (zadnjaGranica % 2 == 0) {
				grupa1Poz.localPosition = new Vector3 (grupa1Poz.localPosition.x,grupa1Poz.localPosition.y + 6000, grupa1Poz.localPosition.z);
			} else {
				grupa2Poz.localPosition = new Vector3 (grupa2Poz.localPosition.x, grupa2Poz.localPosition.y + 6000, grupa2Poz.localPosition.z);
			}

		}




	}
}
