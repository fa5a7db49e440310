/*
 * Serves the clips for a small set of sound effects through a static instance, looks each one up
 * by PRSounds key, and unloads their audio data when destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Serializable so each field's clip can be assigned in the inspector.
/// </summary>
[Serializable]
public class PRSoundTemp
{
    public AudioClip clip;
}

public class PRstaticSoundManager : MonoBehaviour
{
    public static PRstaticSoundManager instance;

    public PRSoundTemp prTap;
    public PRSoundTemp prEndResult;
    public PRSoundTemp prRing;
    public PRSoundTemp prWheelSpin;
    public PRSoundTemp cardShine;
    public PRSoundTemp electricField;

    private Dictionary<PRSounds, PRSoundTemp> prSounds;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // The table is built in Start, not Awake, so a GetPRSounds call made before this object's
        // Start finds it null and throws.
        prSounds = new Dictionary<PRSounds, PRSoundTemp>();
        prSounds.Add(PRSounds.PRTap, prTap);
        prSounds.Add(PRSounds.PREndResult, prEndResult);
        prSounds.Add(PRSounds.PRRing, prRing);
        prSounds.Add(PRSounds.PRWheelSpin, prWheelSpin);
        prSounds.Add(PRSounds.CardShine, cardShine);
        prSounds.Add(PRSounds.ElectricField, electricField);

    }

    public PRSoundTemp GetPRSounds(PRSounds sound)
    {
        // A key not added in Start throws KeyNotFoundException.
        return prSounds[sound];
    }

    private void OnDestroy()
    {
        prTap.clip.UnloadAudioData();
        prEndResult.clip.UnloadAudioData();
        prRing.clip.UnloadAudioData();
        prWheelSpin.clip.UnloadAudioData();
        cardShine.clip.UnloadAudioData();
        electricField.clip.UnloadAudioData();
    }
}
