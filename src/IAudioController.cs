/// <summary>
/// Declares the single audio surface for effects, commentary and background music. Each Play method
/// that takes a parameter takes one of the sound enums declared in Structs.cs: CommonSounds,
/// MinigameSounds, HomeScreenSounds, ClubHouseSounds, MerchandiseSounds or PRSounds. The commentary
/// and background calls take no arguments. Music and sound have separate on and off switches, each
/// paired with an IsMusicOn or IsSoundOn query. Minigame sounds have their own Set and Stop calls.
/// </summary>
public interface IAudioController
{
    void PlayCommonSound(CommonSounds sound);
    void PlayMinigameSounds(MinigameSounds soundName);
    void PlayHomeScreenSounds(HomeScreenSounds sound);
    void PlayClubHouseSounds(ClubHouseSounds sound);
    void PlayMerchandiseSounds(MerchandiseSounds sound);
    void PlayPRSounds(PRSounds sound);
    void PlayFourCommentary();
    void PlaySixCommentary();
    void PlayThreeCommentary();
    void PlayTwoCommentary();
    void PlayOneCommentary();
    void PlayFiftyCommentary();
    void PlayHundredCommentary();
    void PlayMaidenCommentary();
    void PlayHattrickCommentary();
    void PlayCommentaryHighRunRateBattting();
    void PlayCommentaryLowRunRateBatting();
    void PlayCommentaryHighRunRateBowling();
    void PlayCommentaryLowRunRateBowling();
    void PlayBowledOutCommentary();
    void PlayLBWOutCommentary();
    void PlayRunOutCommentary();
    void PlayCatchOutCommentary();
    void PlayRunOutThirdCommentary();
    void PlayFirstBallCommentary();
    void PlayDropCatchCommentary();
    void PlayDotBallCommentary();
    void PlayWideBallCommentary();
    void PlayNoBallCommentary();
    void PlayRegularBackground();
    void PlayMinigameBackground();
    void PlayClubHouseBackground();
    void PlayMerchandiseBackground();
    void TurnOffMusic();
    void TurnOnMusic();
    void TurnOffSound();
    void TurnOnSound();
    bool IsSoundOn();
    bool IsMusicOn();
    void SetMinigameSounds();
    void StopMinigameSounds();
}
