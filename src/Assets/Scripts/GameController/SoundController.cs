/*
 * Plays, delays or stops the interface sounds by index, and keeps the last awakened instance in a
 * static field.
 */
using UnityEngine;
using System.Collections;

public class SoundController : MonoBehaviour
{
    public static SoundController   soundController;

    public AudioSource[]            sounds;

    void Awake()
    {
        soundController = this;
    }

    public void PlayInterfaceSound(int index)
    {
        sounds[index].Play();
    }

    public void PlaySoundWithDelayFunction(int index, float delay)
    {
        StartCoroutine(PlaySoundWithDelay(index, delay));
    }

    /// <summary>
    /// The wait is in scaled time; the index is only looked up once the delay has passed.
    /// </summary>
    IEnumerator PlaySoundWithDelay(int index, float delay)
    {
        yield return new WaitForSeconds(delay);
        sounds[index].Play();
    }

    public void StopAllSounds()
    {
        for (int a = 0; a < sounds.Length; a++)
        {
            sounds[a].Stop();
        }
    }
}
