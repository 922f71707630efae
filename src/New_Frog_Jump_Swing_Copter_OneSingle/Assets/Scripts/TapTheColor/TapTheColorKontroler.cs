/*
 * Ends a Tap the Color game. Each of the three public end calls shows the end screen. Only the
 * first call on an instance adds coins to brojKoina in PlayerPrefs, and the count is doubled after
 * a watched video. Odpauziraj clears pauza and restores normal time scale.
 */
using UnityEngine;

public class TapTheColorKontroler : MonoBehaviour {

	public static bool pauza;

	public GameObject reviveEkranPrvi;
	public GameObject reviveEkranDrugi;
	public GameObject krajEkran;

	bool dodaoKoine;

	public void PoginuoSigurno()
	{
		ZavrsiIgru (ReviveEkranTapTheColor.brojOsvojenihnovcica);
	}

	public void NeDodajKoineAkoVideoNijeOdgledan()
	{
		ZavrsiIgru (ReviveEkranTapTheColor.brojOsvojenihnovcica);
	}

	public void OdgledaoTapTheColorVideo()
	{
		ZavrsiIgru (ReviveEkranTapTheColor.brojOsvojenihnovcica * 2);
	}

	void ZavrsiIgru(int koini)
	{
		// Later calls on the same instance skip the award, so an end screen reached twice cannot
		// add coins twice.
		if (!dodaoKoine) {
			dodaoKoine = true;
			PlayerPrefs.SetInt ("brojKoina", PlayerPrefs.GetInt ("brojKoina") + koini);
		}
		reviveEkranPrvi.SetActive (false);
		reviveEkranDrugi.SetActive (false);
		krajEkran.SetActive (true);
	}

	public void Odpauziraj()
	{
		pauza = false;
		Time.timeScale = 1;
	}
}
