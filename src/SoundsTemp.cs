/*
 * Pairs a minigame clip with the mixer snapshot applied when it plays.
 */
using UnityEngine.Audio;
using UnityEngine;

[System.Serializable]
public class SoundsTemp
{
    public AudioClip clip;
    public AudioMixerSnapshot snapShot;
}
