/*
 * Six sound objects, each expected to carry an AudioSource; the last woken instance is reachable
 * through myScript, for playing one sound or stopping all of them.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    public static SoundsManager myScript;

    public GameObject Sound_Button;
    public GameObject Sound_LF;
    public GameObject Sound_LC;
    public GameObject Star1Sound;
    public GameObject Star2Sound;
    public GameObject Star3Sound;

    void Awake()
    {
        myScript = this;
    }

    public void StopAllSounds()
    {
        GameObject[] sounds = { Sound_Button, Sound_LF, Sound_LC, Star1Sound, Star2Sound, Star3Sound };
        for (int i = 0; i < sounds.Length; i++)
        {
            // A null object or a missing AudioSource throws here.
            sounds[i].GetComponent<AudioSource>().Stop();
        }
    }
}
