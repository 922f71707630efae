/*
 * Holds a Tap the Color element's colour and state. The element's visuals live under its first
 * child, which needs at least 12 children: 0–6 are tinted, and 11 is coloured on its own. Enabling
 * the element marks it active and starts its idle animation after a random delay. PodesiStanje
 * sets either the blue or the red flag.
 */
using UnityEngine;
using System.Collections;

public class StanjeElementa : MonoBehaviour {


	public bool aktivanElement = false;

	public bool plavoStanje = false;
	public bool crvenoStanje = false;

	void OnEnable()
	{
		aktivanElement = true;
		float randomTime = Random.Range (0.1f, 0.4f);
		// The random 0.1–0.4 second delay keeps elements enabled together from playing the idle
		// animation in sync.
		StartCoroutine ("PustiAnim", randomTime);
	}


	IEnumerator PustiAnim(float time)
	{
		yield return new WaitForSeconds (time);
		transform.GetChild (0).GetComponent<Animation> ().Play ("ZabaIdle");


	}

	void OnDisable()
	{
		aktivanElement = false;
	}

	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
	
	}




	public void PodesiBojuElemntaNaPocetku(Color32 boja)
	{

		for(int i = 0; i < 7; i++)
		{
			transform.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>().color = boja;
		}


	}

	public void PodesiBojuMasne(Color32 bojaMasne)
	{
		transform.GetChild (0).GetChild (11).GetComponent<SpriteRenderer> ().color = bojaMasne;
	}




	/// <summary>
	/// Parts 3–6 change at once; parts 0–2 follow after 0.2 seconds. Stopping the pending coroutine
	/// first means only the latest call's colour lands.
	/// </summary>
	public void PodesiBojuElemnta(Color32 boja, Color32 bojaFleka)
	{
		for(int i = 3; i < 7; i++)
		{
			transform.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>().color = bojaFleka;
		}

		StopCoroutine ("PromeniBojeSaKasnjenjem");
		StartCoroutine("PromeniBojeSaKasnjenjem", boja);

	}

	/// <summary>
	/// Unity stops coroutines when the object is deactivated, so disabling within 0.2 seconds drops
	/// this change.
	/// </summary>
	IEnumerator PromeniBojeSaKasnjenjem(Color32 boja)
	{
		yield return new WaitForSeconds (0.2f);


		for (int i = 0; i < 3; i++)
		{
			transform.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>().color = boja;
		}

	}


	/// <summary>
	/// "plavo" sets blue; any other string, including null, sets red. Exactly one flag is true
	/// afterward.
	/// </summary>
	public void PodesiStanje(string arg)
	{
		if (arg == "plavo") {
			plavoStanje = true;
			crvenoStanje = false;
		} else {
			plavoStanje = false;
			crvenoStanje = true;
		}
	}

	/// <summary>
	/// Returns the blue flag only; false can mean red, or that PodesiStanje has not been called
	/// yet.
	/// </summary>
	public bool VratiAktivnoStanjeElementa()
	{
		if (plavoStanje) {
			return true;
		} else {
			return false;
		}
	}


	public void AktivirajElement(bool arg)
	{
		aktivanElement = arg;
	}

	public bool VratiDaLiJeAktivan(){
		return aktivanElement;
	}
}
