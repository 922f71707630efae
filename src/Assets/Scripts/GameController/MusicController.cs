/*
 * Keeps the last awakened instance in a static field and can mute every track.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
    public static MusicController   _instance;

    public AudioSource[]            tracks;

    void Awake()
    {
        _instance = this;
    }

    public void MuteAllTracks()
    {
        for (int a = 0; a < tracks.Length; a++)
        {
            tracks[a].volume = 0f;
        }
    }
}
