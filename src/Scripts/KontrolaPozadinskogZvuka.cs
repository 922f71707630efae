/*
 * Pauses the music while active and resumes it on disable, unless this object is named KrajEkran.
 */
using UnityEngine;
public class KontrolaPozadinskogZvuka : MonoBehaviour {
	
	public AudioSource pozadinskaMuz;
	
	void OnEnable(){
		pozadinskaMuz.Pause ();
	}
	void OnDisable(){
		if(gameObject.name != "KrajEkran")
			pozadinskaMuz.Play ();
	}
}
