/*
 * Plays the game's audio through four child AudioSources that survive scene loads: looping
 * background music, one-shot UI effects, minigame effects and spoken commentary. UI effects come
 * from a built-in enum-to-clip table or from per-screen sound managers reached through their
 * static instances. Minigame effects and commentary come from a MinigameStaticSoundManager that
 * SetMinigameSounds must capture before any of those calls. The sound and music toggles are stored
 * in PlayerPrefs and applied by switching among four mixer snapshots, while the isRegBG flag makes
 * regular and scene-specific background tracks take turns.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Audio;

public class AudioController : MonoBehaviour, IAudioController
{
    /// <summary>
    /// Set in Awake, so whichever controller woke last is the one GetAudioController returns.
    /// </summary>
    public static AudioController instance;

    /// <summary>
    /// PlayerPrefs keys; a stored 1 means on and 0 means off, and a missing key reads as on.
    /// </summary>
    private const string SOUND = "sound";
    private const string MUSIC = "music";

    private AudioSource backgroundMusic;
    private AudioSource soundOne;
    private AudioSource miniGameSounds;
    private AudioSource commentary;

    public List<AudioClip> menuBGM;
    public List<AudioClip> miniGameBGM;
    public AudioClip clubHouseClip, merchandiseClip;

    public AudioClip sceneTransition, backButton, buttonTap, playMatch, purchase, scroll, instant, notification;
    public AudioClip energyRefill, coinsAdded, coinsSubstracted, tournamentWin, matchWon, matchLoss;
    public AudioClip coinToss, vsSound, whoosh, ChestOpen;

    public AudioMixerGroup ButtonGroup;
    public AudioMixerSnapshot BothOn, BothOff, OnlyMusic, OnlySound;

    /// <summary>
    /// Built in Start from the inspector clips and null until then, so a PlayCommonSound call
    /// before Start throws.
    /// </summary>
    Dictionary<CommonSounds, AudioClip> commonSounds;

    private bool isSoundOn;
    private bool isMusicOn;
    /// <summary>
    /// Starts true so that the first PlayRegularBackground call plays. That method runs only while
    /// the flag is true and then clears it, and the other three background methods run only while
    /// it is false and then set it. Two scene-specific backgrounds in a row therefore leave the
    /// first one playing.
    /// </summary>
    private bool isRegBG = true;

    /// <summary>
    /// Null until SetMinigameSounds runs; every minigame effect method and every commentary method
    /// reads it.
    /// </summary>
    MinigameStaticSoundManager miniGameStaticSounds;

    /// <summary>
    /// Child order is fixed: children 0 to 3 must hold the music, UI effect, minigame effect and
    /// commentary AudioSources, in that order.
    /// </summary>
    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        backgroundMusic = transform.GetChild(0).GetComponent<AudioSource>();
        soundOne = transform.GetChild(1).GetComponent<AudioSource>();
        miniGameSounds = transform.GetChild(2).GetComponent<AudioSource>();
        commentary = transform.GetChild(3).GetComponent<AudioSource>();
    }

    void Start()
    {
        int sound = PlayerPrefs.GetInt(SOUND, 1);
        isSoundOn = sound == 1 ? true : false;

        int music = PlayerPrefs.GetInt(MUSIC, 1);
        isMusicOn = music == 1 ? true : false;

        // UpdateAudioState runs after both toggles are read, because before that the fields are
        // false and it would pick BothOff.
        InitCommonSounds();
        UpdateAudioState();
    }

    void InitCommonSounds()
    {
        commonSounds = new Dictionary<CommonSounds, AudioClip>();
        commonSounds.Add(CommonSounds.SceneTransition, sceneTransition);
        commonSounds.Add(CommonSounds.BackButton, backButton);
        commonSounds.Add(CommonSounds.ButtonTap, buttonTap);
        commonSounds.Add(CommonSounds.PlayMatch, playMatch);
        commonSounds.Add(CommonSounds.Purchase, purchase);
        commonSounds.Add(CommonSounds.Scroll, scroll);
        commonSounds.Add(CommonSounds.Instant, instant);
        commonSounds.Add(CommonSounds.Notification, notification);
        commonSounds.Add(CommonSounds.EnergyRefill, energyRefill);
        commonSounds.Add(CommonSounds.CoinsAdded, coinsAdded);
        commonSounds.Add(CommonSounds.CoinsSubstracted, coinsSubstracted);
        commonSounds.Add(CommonSounds.TournamentWin, tournamentWin);
        commonSounds.Add(CommonSounds.MatchWon, matchWon);
        commonSounds.Add(CommonSounds.MatchLoss, matchLoss);
        commonSounds.Add(CommonSounds.CoinToss, coinToss);
        commonSounds.Add(CommonSounds.VsSound, vsSound);
        commonSounds.Add(CommonSounds.Whoosh, whoosh);
        commonSounds.Add(CommonSounds.ChestOpen, ChestOpen);
    }

    public static IAudioController GetAudioController()
    {
        return instance;
    }

    public void PlayCommonSound(CommonSounds sound)
    {
        // The group is set again on each call because soundOne is shared with the per-screen sound
        // methods; PlayOneShot lets rapid taps overlap instead of cutting each other off.
        soundOne.outputAudioMixerGroup = ButtonGroup;
        // Throws KeyNotFoundException for any CommonSounds value that InitCommonSounds did not
        // add.
        soundOne.PlayOneShot(commonSounds[sound]);
    }

    public void PlayMinigameSounds(MinigameSounds soundName)
    {
        // Ball sounds first cut off everything the minigame source is still playing, earlier
        // one-shots included, so one delivery never overlaps the last; other minigame sounds layer
        // on top.
        if (soundName == MinigameSounds.BALL1 || soundName == MinigameSounds.BALL2 || soundName == MinigameSounds.BALL3)
        {
            miniGameSounds.Stop();
        }
        SoundsTemp temp = miniGameStaticSounds.GetMiniGameSounds(soundName);
        // Each minigame sound carries its own mixer snapshot, which blends in over half a second
        // while the clip starts at once.
        temp.snapShot.TransitionTo(0.5f);
        miniGameSounds.PlayOneShot(temp.clip);
    }

    public void StopMinigameSounds()
    {
        miniGameSounds.Stop();
    }

    public void PlayHomeScreenSounds(HomeScreenSounds homeSound)
    {
        // The home screen manager builds its table in Start, so this works only once that
        // manager's Start has run.
        HomeSoundTemp temp = HomeScreenStaticSoundManager.instance.GetHomeScreenSounds(homeSound);
        soundOne.outputAudioMixerGroup = ButtonGroup;
        soundOne.PlayOneShot(temp.clip);
    }

    public void PlayClubHouseSounds(ClubHouseSounds sound)
    {
        ClubHouseSoundTemp temp = ClubHouseStaticSoundManager.instance.GetClubHouseSounds(sound);
        soundOne.outputAudioMixerGroup = ButtonGroup;
        soundOne.PlayOneShot(temp.clip);
    }

    public void PlayMerchandiseSounds(MerchandiseSounds sound)
    {
        MerchandiseSoundTemp temp = MerchandiseStaticSoundmanager.instance.GetMerchandiseSounds(sound);
        soundOne.outputAudioMixerGroup = ButtonGroup;
        soundOne.PlayOneShot(temp.clip);
    }

    public void PlayPRSounds(PRSounds sound)
    {
        PRSoundTemp temp = PRstaticSoundManager.instance.GetPRSounds(sound);
        soundOne.outputAudioMixerGroup = ButtonGroup;
        soundOne.PlayOneShot(temp.clip);
    }

    /// <summary>
    /// Must run once a MinigameStaticSoundManager has woken and before PlayMinigameSounds or any
    /// commentary method, because those would otherwise dereference null.
    /// </summary>
    public void SetMinigameSounds()
    {
        miniGameStaticSounds = MinigameStaticSoundManager.instance;
    }

    #region Minigame Commentary
    /// <summary>
    /// Every commentary method stops the commentary source, swaps its clip and plays it, so a new
    /// line always cuts off the one in progress.
    /// </summary>
    public void PlayFourCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetFourCommentary();
        commentary.Play();
    }

    public void PlaySixCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetSixCommentary();
        commentary.Play();
    }

    public void PlayThreeCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetThreeCommentary();
        commentary.Play();
    }

    public void PlayTwoCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetTwoCommentary();
        commentary.Play();
    }

    public void PlayOneCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetOneCommentary();
        commentary.Play();
    }

    public void PlayFiftyCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetFiftyCommentary();
        commentary.Play();
    }

    public void PlayHundredCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetHundredCommentary();
        commentary.Play();
    }

    public void PlayMaidenCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetMaidenCommentary();
        commentary.Play();
    }

    public void PlayHattrickCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetHattrickCommentary();
        commentary.Play();
    }

    /// <summary>
    /// This method and the next three run-rate methods all take their clip from
    /// GetSituationalCommentary.
    /// </summary>
    public void PlayCommentaryHighRunRateBattting()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetSituationalCommentary();
        commentary.Play();
    }

    public void PlayCommentaryLowRunRateBatting()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetSituationalCommentary();
        commentary.Play();
    }

    public void PlayCommentaryHighRunRateBowling()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetSituationalCommentary();
        commentary.Play();
    }

    public void PlayCommentaryLowRunRateBowling()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetSituationalCommentary();
        commentary.Play();
    }

    public void PlayBowledOutCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetBowledOutCommentary();
        commentary.Play();
    }

    public void PlayLBWOutCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetLBWOutCommentary();
        commentary.Play();
    }

    public void PlayRunOutCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetRunOutCommentary();
        commentary.Play();
    }

    public void PlayCatchOutCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetCatchOutCommentary();
        commentary.Play();
    }

    public void PlayRunOutThirdCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetRunOutThirdCommentary();
        commentary.Play();
    }

    public void PlayFirstBallCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetFirstBallOfInningsCommentary();
        commentary.Play();
    }

    public void PlayDropCatchCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetDropCatchCommentary();
        commentary.Play();
    }

    public void PlayDotBallCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetDotBallCommentary();
        commentary.Play();
    }

    public void PlayWideBallCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetWideBallCommentary();
        commentary.Play();
    }

    public void PlayNoBallCommentary()
    {
        commentary.Stop();
        commentary.clip = miniGameStaticSounds.GetNoBallCommentary();
        commentary.Play();
    }
    #endregion

    public void PlayRegularBackground()
    {
        if (isRegBG)
        {
            backgroundMusic.Stop();
            backgroundMusic.volume = 0.25f;
            // The int overload of Random.Range excludes its upper bound, so any index from 0 to
            // Count-1 can come up; menuBGM must not be empty.
            backgroundMusic.clip = menuBGM[Random.Range(0, menuBGM.Count)];
            backgroundMusic.Play();
            isRegBG = false;
        }
    }

    public void PlayMinigameBackground()
    {
        if (!isRegBG)
        {
            backgroundMusic.Stop();
            backgroundMusic.volume = 0.5f;
            // The minigame tracks come in a fixed rotation rather than at random.
            backgroundMusic.clip = miniGameBGM[SelectMenuBGSound()];
            backgroundMusic.Play();
            isRegBG = true;
        }
    }

    public void PlayClubHouseBackground()
    {
        if (!isRegBG)
        {
            backgroundMusic.Stop();
            backgroundMusic.volume = 0.5f;
            backgroundMusic.clip = clubHouseClip;
            backgroundMusic.Play();
            isRegBG = true;
        }
    }

    public void PlayMerchandiseBackground()
    {

        if (!isRegBG)
        {
            backgroundMusic.Stop();
            backgroundMusic.volume = 0.25f;
            backgroundMusic.clip = merchandiseClip;
            backgroundMusic.Play();
            isRegBG = true;
        }
    }

    /// <summary>
    /// Index of the minigame track that played last; it starts at 0.
    /// </summary>
    int menuBGCount;
    /// <summary>
    /// Advances the index and wraps after the last slot. With three tracks the calls return 1, 2,
    /// 0, 1, so the first track comes only after a full cycle; with one track the index stays 0.
    /// miniGameBGM needs at least one clip, because with zero the wrap test compares against -1 and
    /// never matches.
    /// </summary>
    int SelectMenuBGSound()
    {
        if (menuBGCount == miniGameBGM.Count - 1)
        {
            menuBGCount = 0;

        }
        else
        {
            menuBGCount++;
        }
        return menuBGCount;
    }

    /// <summary>
    /// Each toggle applies the new snapshot first, then stores 0 or 1 under the key that Start
    /// reads.
    /// </summary>
    public void TurnOffMusic()
    {
        isMusicOn = false;
        UpdateAudioState();
        PlayerPrefs.SetInt(MUSIC, 0);
    }

    public void TurnOnMusic()
    {
        isMusicOn = true;
        UpdateAudioState();
        PlayerPrefs.SetInt(MUSIC, 1);
    }

    public void TurnOffSound()
    {
        isSoundOn = false;
        UpdateAudioState();
        PlayerPrefs.SetInt(SOUND, 0);
    }

    public void TurnOnSound()
    {
        isSoundOn = true;
        UpdateAudioState();
        PlayerPrefs.SetInt(SOUND, 1);
    }

    /// <summary>
    /// Picks one of four snapshots from the two toggles and blends to it over half a second. The
    /// minigame source's own volume follows only the sound toggle: 0.1 when sound is on and 0 when
    /// it is off, whatever the music setting.
    /// </summary>
    void UpdateAudioState()
    {
        if (isMusicOn && isSoundOn)
        {
            BothOn.TransitionTo(0.5f);
            miniGameSounds.volume = 0.1f;
        }
        else if (isMusicOn && !isSoundOn)
        {
            OnlyMusic.TransitionTo(0.5f);
            miniGameSounds.volume = 0.0f;
        }
        else if (!isMusicOn && isSoundOn)
        {
            OnlySound.TransitionTo(0.5f);
            miniGameSounds.volume = 0.1f;
        }
        else
        {
            BothOff.TransitionTo(0.5f);
            miniGameSounds.volume = 0.0f;
        }
    }

    public bool IsSoundOn()
    {
        return isSoundOn;
    }

    public bool IsMusicOn()
    {
        return isMusicOn;
    }

    /// <summary>
    /// Pausing stops the music, UI and minigame sources; the commentary source is left untouched.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            backgroundMusic.Pause();
            soundOne.Pause();
            miniGameSounds.Pause();
        }
        else
        {
            backgroundMusic.UnPause();
            soundOne.UnPause();
            miniGameSounds.UnPause();
            // After unpausing, any of the three sources that is still silent is started with Play
            // on its assigned clip, so that clip begins from the start.
            if (!backgroundMusic.isPlaying)
            {
                backgroundMusic.Play();
            }

            if (!soundOne.isPlaying)
            {
                soundOne.Play();
            }

            if (!miniGameSounds.isPlaying)
            {
                miniGameSounds.Play();
            }
        }
    }
}
