/*
 * Keeps per-player booster values set by cards, in two lists keyed by player name: batsmen for
 * contact and power, bowlers for accuracy and stamina. The Consume methods take the current
 * striker or bowler name from minigameController and write into that player's entry, creating it
 * on first use. The Get methods hand entries back to readers, and access goes through the static
 * instance set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardConsumption : MonoBehaviour
{
    /// <summary>
    /// This holds whichever CardConsumption ran Awake last, and stays null until an Awake has run.
    /// </summary>
    private static CardConsumption instance;

    private List<Minigame.BatsmanBooster> batsmanBoosters;
    /// <summary>
    /// GetBatsmanBooster returns this for any unknown name. It is one shared instance, so every
    /// miss gets the same object.
    /// </summary>
    private Minigame.BatsmanBooster nullBatsmanBooster = new Minigame.BatsmanBooster();

    private List<Minigame.BowlerBooster> bowlerBoosters;
    private Minigame.BowlerBooster nullBowlerBooster = new Minigame.BowlerBooster();

    public BattingMinigameController minigameController;

    void Awake () {
        instance = this;

        batsmanBoosters = new List<Minigame.BatsmanBooster> ();
        bowlerBoosters = new List<Minigame.BowlerBooster> ();
    }

    public static CardConsumption GetInstance () {
        return instance;
    }

    #region Card Use

    public void ConsumeContactBooster (int amount) {
        string batsMan = minigameController.GetStrikerName ();
        int index = GetBatsmanIndex(batsMan);

        // A new entry carries only this stat; its other fields keep the BatsmanBooster defaults.
        if (index == -1){
            Minigame.BatsmanBooster booster = new Minigame.BatsmanBooster();
            booster.contact = amount;
            booster.name = batsMan;
            batsmanBoosters.Add (booster);
        }
        else {
            // This replaces the stored contact value rather than adding to it: a card of 5 after a
            // card of 10 leaves 5.
            batsmanBoosters[index].contact = amount;
        }
    }

    public void ConsumePowerBooster (int amount) {
        string batsMan = minigameController.GetStrikerName();
        int index = GetBatsmanIndex(batsMan);

        if (index == -1) {
            Minigame.BatsmanBooster booster = new Minigame.BatsmanBooster();
            booster.power = amount;
            booster.name = batsMan;
            batsmanBoosters.Add(booster);
        }
        else {
            batsmanBoosters[index].power = amount;
        }
    }

    public void ConsumeAccuracyBooster (int amount) {
        string bowler = minigameController.GetBowlerName();
        int index = GetBowlerIndex(bowler);

        if (index == -1) {
            Minigame.BowlerBooster booster = new Minigame.BowlerBooster();
            booster.name = bowler;
            booster.accuracy = amount;
            bowlerBoosters.Add(booster);
        }
        else {
            bowlerBoosters[index].accuracy = amount;
        }
    }

    public void ConsumeStaminaBooster (int amount) {
        string bowler = minigameController.GetBowlerName();
        int index = GetBowlerIndex(bowler);

        if (index == -1) {
            Minigame.BowlerBooster booster = new Minigame.BowlerBooster();
            booster.name = bowler;
            booster.stamina = amount;
            bowlerBoosters.Add(booster);
        }
        else {
            bowlerBoosters[index].stamina = amount;
        }
    }

    #endregion Card Use

    public Minigame.BatsmanBooster GetBatsmanBooster(string name) {
        int index = GetBatsmanIndex(name);

        if (index == -1)
            return nullBatsmanBooster;

        return batsmanBoosters[index];
    }

    public Minigame.BowlerBooster GetBowlerBooster(string name) {
        int index = GetBowlerIndex(name);

        if (index == -1)
            return nullBowlerBooster;

        return bowlerBoosters[index];
    }

    #region Utils

    /// <summary>
    /// A linear scan with ordinal string equality, so names that differ only by case count as
    /// separate players. It returns the first match's index, or -1 when the list is empty or
    /// nothing matches. Because entries are added only on -1, each name appears at most once.
    /// </summary>
    private int GetBatsmanIndex (string name) {
        bool foundBatsman = false;

        int i;
        for (i = 0; i < batsmanBoosters.Count; i++) {
            if (batsmanBoosters[i].name == name) {
                foundBatsman = true;
                break;
            }
        }

        if (foundBatsman)
            return i;

        return -1;
    }

    private int GetBowlerIndex (string name) {
        bool foundBowler = false;

        int i;
        for (i = 0 ; i < bowlerBoosters.Count; i++) {
            if (bowlerBoosters[i].name == name) {
                foundBowler = true;
                break;
            }
        }

        if (foundBowler)
            return i;

        return -1;
    }

    #endregion Utils
}
