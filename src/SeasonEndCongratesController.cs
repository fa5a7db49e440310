/*
 * Plays the season-end congratulations. After WAIT_THREE it scrolls the panels, stops the
 * falling-paper particles and plays the win sound, and after WAIT_SIX it moves to the season-end
 * world ranking. Awake reads the loss count from the player's team, and a season with zero losses
 * unlocks the unbeaten achievement during Start.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;
using UnityEngine;

public class SeasonEndCongratesController : MonoBehaviour
{
    public Animator mainPanelAnimator;
    public Animator scrollPanelAnimator;
    public ParticleSystem paperFallParticle;
    IAchievementController achievementController;

    ITeam team;
    IAudioController audioController;

    int numLoss;

    GameController controller;

    private void Awake()
    {
        controller = GameController.Controller();
        achievementController = controller.DataManager.AchievementController;
        team = controller.DataManager.TeamManager.getTeam(controller.DataManager.GamePlayer.TeamId);
        numLoss = team.NumberOfLoss;
        audioController = AudioController.GetAudioController();
    }

    void Start()
    {
        // The coroutine pauses at its first wait, so PerfectSeason still runs within this same
        // Start call.
        StartCoroutine(EndPanel());
        PerfectSeason();
    }

    IEnumerator EndPanel()
    {
        yield return Waitings.WAIT_THREE;
        scrollPanelAnimator.SetTrigger("scroll");
        mainPanelAnimator.SetTrigger("leave");
        paperFallParticle.Stop();
        audioController.PlayCommonSound(CommonSounds.TournamentWin);
        yield return Waitings.WAIT_SIX;
        controller.GoToSeasonEndWorldRanking();
    }

    void PerfectSeason()
    {
        if (numLoss == 0)
        {
            achievementController.UnbeatedInSeason();
        }
    }

}
