/*
 * Serves the merchandise one-shot clips to AudioController by MerchandiseSounds value. Awake sets
 * the static instance and Start fills the six-entry table, so GetMerchandiseSounds works only
 * after Start; OnDestroy unloads the audio data of all six clips.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MerchandiseSoundTemp
{
    public AudioClip clip;
}

public class MerchandiseStaticSoundmanager : MonoBehaviour
{
    public static MerchandiseStaticSoundmanager instance;

    public MerchandiseSoundTemp collectResource, boosting, boostingSuccess, boostingFailure, rouletteSelection, roulettePrize;

    Dictionary<MerchandiseSounds, MerchandiseSoundTemp> merchandiseSounds;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        merchandiseSounds = new Dictionary<MerchandiseSounds, MerchandiseSoundTemp>();
        merchandiseSounds.Add(MerchandiseSounds.CollectResource, collectResource);
        merchandiseSounds.Add(MerchandiseSounds.Boosting, boosting);
        merchandiseSounds.Add(MerchandiseSounds.BoostingSuccess, boostingSuccess);
        merchandiseSounds.Add(MerchandiseSounds.BoostingFailure, boostingFailure);
        merchandiseSounds.Add(MerchandiseSounds.RouletteSelection, rouletteSelection);
        merchandiseSounds.Add(MerchandiseSounds.RoulettePrize, roulettePrize);
    }

    /// <summary>
    /// Throws KeyNotFoundException for a value not added in Start, and NullReferenceException if
    /// called before Start has built the table.
    /// </summary>
    public MerchandiseSoundTemp GetMerchandiseSounds(MerchandiseSounds sound)
    {
        return merchandiseSounds[sound];
    }

    /// <summary>
    /// All six slots and their clips must be assigned in the inspector, or destroying this object
    /// throws.
    /// </summary>
    void OnDestroy()
    {
        collectResource.clip.UnloadAudioData();
        boosting.clip.UnloadAudioData();
        boostingSuccess.clip.UnloadAudioData();
        boostingFailure.clip.UnloadAudioData();
        rouletteSelection.clip.UnloadAudioData();
        roulettePrize.clip.UnloadAudioData();
    }
}
