using UnityEngine;

public class kontrolaZvukaMajmuni : MonoBehaviour {
	// 0 pozadinska muzika, 1 klik na dugme
	public GameObject[] Zvuci;

	public void PustiZvuk(int arg){
		Zvuci[arg].GetComponent<AudioSource>().Play();
	}
}
