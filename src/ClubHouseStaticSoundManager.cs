/*
 * Serves the club house one-shot clips to AudioController by ClubHouseSounds value. Awake
 * publishes the static instance and Start builds the lookup table, so lookups work only after
 * Start; OnDestroy unloads the audio data of all five clips.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ClubHouseSoundTemp
{
    public AudioClip clip;
}

public class ClubHouseStaticSoundManager : MonoBehaviour
{
    public static ClubHouseStaticSoundManager instance;

    public ClubHouseSoundTemp playerSwap, playerBuy, playerSell, negotiateSuccess, negotiateFailure;

    Dictionary<ClubHouseSounds, ClubHouseSoundTemp> clubHouseSounds;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        clubHouseSounds = new Dictionary<ClubHouseSounds, ClubHouseSoundTemp>();
        clubHouseSounds.Add(ClubHouseSounds.PlayerSwap, playerSwap);
        clubHouseSounds.Add(ClubHouseSounds.playerBuy, playerBuy);
        clubHouseSounds.Add(ClubHouseSounds.PlayerSell, playerSell);
        clubHouseSounds.Add(ClubHouseSounds.NegotiateSuccess, negotiateSuccess);
        clubHouseSounds.Add(ClubHouseSounds.NegotiateFailure, negotiateFailure);
    }

    /// <summary>
    /// Throws KeyNotFoundException for a value not added in Start, and NullReferenceException if
    /// called before Start has built the table.
    /// </summary>
    public ClubHouseSoundTemp GetClubHouseSounds(ClubHouseSounds soundName)
    {
        return clubHouseSounds[soundName];
    }

    /// <summary>
    /// Every slot and its clip must be assigned in the inspector, or this throws while the object
    /// is destroyed.
    /// </summary>
    void OnDestroy()
    {
        playerSwap.clip.UnloadAudioData();
        playerBuy.clip.UnloadAudioData();
        playerSell.clip.UnloadAudioData();
        negotiateSuccess.clip.UnloadAudioData();
        negotiateFailure.clip.UnloadAudioData();
    }
}
