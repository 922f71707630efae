/*
 * Shows only the screen at the given index, and an index outside the array hides them all. After a
 * video it adds the monkey game's coins to brojKoina and shows twice that count on the end screen.
 */
using UnityEngine;

public class kontrolaEkrana : MonoBehaviour {
	// 0 HUD, 1 kraj igre (KrajIgreEkran)
	public GameObject[] Ekrani;

	public void UpaliNoviEkran(int arg){
		for (int i = 0; i < Ekrani.Length; i++) {
			Ekrani[i].SetActive(i == arg);
		}
	}

	public void OdgledaoVideoMajmuni(){
		PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") + kontrolaMajmuni.coinsBroj);
		Ekrani[1].GetComponent<KrajIgreEkran>().CoinsScoreTXT.text = (kontrolaMajmuni.coinsBroj * 2).ToString();
	}
}
