/*
 * Serves the home screen one-shot clips to AudioController by HomeScreenSounds value. Awake
 * publishes the static instance and Start fills the table, so GetHomeScreenSounds works only after
 * Start; OnDestroy unloads the audio data of all five clips.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class HomeSoundTemp
{
    public AudioClip clip;
}

public class HomeScreenStaticSoundManager : MonoBehaviour
{
    public static HomeScreenStaticSoundManager instance;
    
    public HomeSoundTemp dailyQuest, dailyQuestComplete, facilityAppear, upgradeComplete, facebookNotification;

    Dictionary<HomeScreenSounds, HomeSoundTemp> homeScreenSounds;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        homeScreenSounds = new Dictionary<HomeScreenSounds, HomeSoundTemp>();
        homeScreenSounds.Add(HomeScreenSounds.DailyQuest, dailyQuest);
        homeScreenSounds.Add(HomeScreenSounds.DailyQuestComplete, dailyQuestComplete);
        homeScreenSounds.Add(HomeScreenSounds.FacilityAppear, facilityAppear);
        homeScreenSounds.Add(HomeScreenSounds.UpgradeComplete, upgradeComplete);
        homeScreenSounds.Add(HomeScreenSounds.FacebookNotification, facebookNotification);
    }

    /// <summary>
    /// Throws KeyNotFoundException for a value not added in Start, and NullReferenceException if
    /// called before Start has built the table.
    /// </summary>
    public HomeSoundTemp GetHomeScreenSounds(HomeScreenSounds soundName)
    {
        return homeScreenSounds[soundName];
    }

    /// <summary>
    /// Every slot and its clip must be assigned in the inspector, or destroying this object throws.
    /// </summary>
    void OnDestroy()
    {
        dailyQuest.clip.UnloadAudioData();
        dailyQuestComplete.clip.UnloadAudioData();
        facilityAppear.clip.UnloadAudioData();
        upgradeComplete.clip.UnloadAudioData();
        facebookNotification.clip.UnloadAudioData();
    }
}
