/*
 * Holds the minigame's sound effects and commentary clips, assigned in the inspector, and hands
 * them out through a static instance. Effects are looked up by MinigameSounds key in a dictionary
 * built in Awake. Commentary getters either rotate through their array with a per-category counter
 * or pick a random element. Awake requests audio data for the three hit sounds up front, and
 * OnDestroy unloads audio data for the clips it lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MinigameStaticSoundManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the last instance to wake is the one callers get.
    /// </summary>
    public static MinigameStaticSoundManager instance;

    public SoundsTemp crowd;
    public SoundsTemp crowd2;
    public SoundsTemp celebration;
    public SoundsTemp playerOut;
    public SoundsTemp inningsBreak;
    public SoundsTemp hit1;
    public SoundsTemp hit2;
    public SoundsTemp hitPerfect;
    public SoundsTemp runCounter;
    public SoundsTemp fourEffect;
    public SoundsTemp sixEffect;
    public SoundsTemp outEffect;
    public SoundsTemp runs;
    public SoundsTemp goodShot;
    public SoundsTemp Boundary;
    public SoundsTemp outCrowd;
    public SoundsTemp explosion;
    public SoundsTemp delivery;
    public SoundsTemp whoosh;
    public SoundsTemp bowledOut;
    public SoundsTemp catchOut;
    public SoundsTemp catchMiss;
    public SoundsTemp Aww;
    public SoundsTemp superball1;
    public SoundsTemp superball2;
    public SoundsTemp superball3;
    public SoundsTemp supershot;
    public SoundsTemp ball1;
    public SoundsTemp ball2;
    public SoundsTemp ball3;
    public SoundsTemp footStep;
    public SoundsTemp batsManFootStep;
    public SoundsTemp batsManPad;
    public SoundsTemp lbwAppeal;
    public SoundsTemp heartBit;

    public SoundsTemp simDuck;
    public SoundsTemp simSix;
    public SoundsTemp simFour;
    public SoundsTemp simOut;
    public SoundsTemp inningsEnd;


    /// <summary>
    /// Commentary clip arrays; rotating getters index into them with the counters below, random
    /// getters with Random.Range.
    /// </summary>
    public AudioClip[] fourCommentary;
    public AudioClip[] sixCommentary;
    public AudioClip[] threeCommentary;
    public AudioClip[] twoCommentary;
    public AudioClip[] oneCommentary;
    public AudioClip[] fiftyCommentary;
    public AudioClip[] hundredCommentary;
    public AudioClip[] maidenCommentary;
    public AudioClip[] hattrickCommentary;
    public AudioClip[] situationalCommentary;
    public AudioClip[] bowledOutCommentary;
    public AudioClip[] lbwOutCommentary;
    public AudioClip[] runOutCommentary;
    public AudioClip[] catchOutCommentary;
    public AudioClip[] runOutThirdCommentary;
    public AudioClip[] dotBallCommentary;
    public AudioClip[] noBallCommentary;
    public AudioClip[] wideBallCommentary;
    public AudioClip[] firstBallCommentary;
    public AudioClip[] dropCatchCommentary;

    /// <summary>
    /// Maps each MinigameSounds key to its inspector field; built in PopulateMiniGameSounds.
    /// </summary>
    private Dictionary<MinigameSounds, SoundsTemp> minigameSounds;

    /// <summary>
    /// Rotation positions for the commentary arrays; each starts at 0, is advanced before use by
    /// its getter, and persists for the lifetime of this component.
    /// </summary>
    private int four;
    private int six;
    private int three;
    private int two;
    private int one;
    private int fifty;
    private int hundred;
    private int situation;
    private int bowled;
    private int lbw;
    private int runOut;
    private int catching;
    private int third;
    private int dotBall;
    private int noBall;
    private int wideBall;

    private void Awake()
    {
        instance = this;
        // Requests audio data for the three hit clips as soon as the manager wakes; an exception
        // here would skip PopulateMiniGameSounds, which runs afterwards.
        hit1.clip.LoadAudioData();
        hit2.clip.LoadAudioData();
        hitPerfect.clip.LoadAudioData();
        // Built in Awake so the table exists before other objects' Start methods call
        // GetMiniGameSounds.
        PopulateMiniGameSounds();
    }

    private void Start()
    {

   
    }

    private void PopulateMiniGameSounds()
    {
        // Dictionary.Add throws on a repeated key, so every key added below must be distinct; a
        // field left unassigned is stored and later returned as null.
        minigameSounds = new Dictionary<MinigameSounds, SoundsTemp>();
        minigameSounds.Add(MinigameSounds.CROWD, crowd);
        minigameSounds.Add(MinigameSounds.CROWD2, crowd2);
        minigameSounds.Add(MinigameSounds.CELEBRATION, celebration);
        minigameSounds.Add(MinigameSounds.PLAYEROUT, playerOut);
        minigameSounds.Add(MinigameSounds.INNINGS_BREAK, inningsBreak);
        minigameSounds.Add(MinigameSounds.HIT1, hit1);
        minigameSounds.Add(MinigameSounds.HIT2, hit2);
        minigameSounds.Add(MinigameSounds.HIT_PERFECT, hitPerfect);
        minigameSounds.Add(MinigameSounds.RUN_COUNTER, runCounter);
        minigameSounds.Add(MinigameSounds.FOUR_EFFECT, fourEffect);
        minigameSounds.Add(MinigameSounds.SIX_EFFECT, sixEffect);
        minigameSounds.Add(MinigameSounds.OUT_EFFECT, outEffect);
        minigameSounds.Add(MinigameSounds.RUNS, runs);
        minigameSounds.Add(MinigameSounds.GOOD_SHOT, goodShot);
        minigameSounds.Add(MinigameSounds.BOUNDARY, Boundary);
        minigameSounds.Add(MinigameSounds.OUT_CROWD, outCrowd);
        minigameSounds.Add(MinigameSounds.EXPLOSION, explosion);
        minigameSounds.Add(MinigameSounds.DELIVERY, delivery);
        minigameSounds.Add(MinigameSounds.WHOOSH, whoosh);
        minigameSounds.Add(MinigameSounds.BOWLED_OUT, bowledOut);
        minigameSounds.Add(MinigameSounds.CATCH_OUT, catchOut);
        minigameSounds.Add(MinigameSounds.CATCH_MISS, catchMiss);
        minigameSounds.Add(MinigameSounds.AWW, Aww);
        minigameSounds.Add(MinigameSounds.SUPERBALL1, superball1);
        minigameSounds.Add(MinigameSounds.SUPERBALL2, superball2);
        minigameSounds.Add(MinigameSounds.SUPERBALL3, superball3);
        minigameSounds.Add(MinigameSounds.SUPERSHOT, supershot);
        minigameSounds.Add(MinigameSounds.BALL1, ball1);
        minigameSounds.Add(MinigameSounds.BALL2, ball2);
        minigameSounds.Add(MinigameSounds.BALL3, ball3);
        minigameSounds.Add(MinigameSounds.FOOTSTEP, footStep);
        minigameSounds.Add(MinigameSounds.BATSMANFOOTSTEP, batsManFootStep);
        minigameSounds.Add(MinigameSounds.BATSMANPAD, batsManPad);
        minigameSounds.Add(MinigameSounds.LBWAPPEAL, lbwAppeal);
        minigameSounds.Add(MinigameSounds.HEARTBIT, heartBit);
        minigameSounds.Add(MinigameSounds.SIMDUCK, simDuck);
        minigameSounds.Add(MinigameSounds.SIMSIX, simSix);
        minigameSounds.Add(MinigameSounds.SIMFOUR, simFour);
        minigameSounds.Add(MinigameSounds.SIMOUT, simOut);
        minigameSounds.Add(MinigameSounds.INNINGS_END, inningsEnd);
    }

    public SoundsTemp GetMiniGameSounds(MinigameSounds soundName)
    {

        // The indexer throws KeyNotFoundException for a key not added in PopulateMiniGameSounds,
        // and a call made before Awake finds the dictionary null.
        return minigameSounds[soundName];
    }

    /// <summary>
    /// Advances the counter first, wraps it to 0 when it reaches the array length, then indexes.
    /// With three clips, successive calls return elements 1, 2, 0, 1 and so on; with one clip,
    /// always element 0. An empty array leaves the counter at 1 and the indexing throws.
    /// </summary>
    public AudioClip GetFourCommentary()
    {
        four++;

        if (four == fourCommentary.Length)
        {
            four = 0;
        }

        return fourCommentary[four];
    }

    /// <summary>
    /// Same rotation as GetFourCommentary, over sixCommentary.
    /// </summary>
    public AudioClip GetSixCommentary()
    {
        six++;

        if (six == sixCommentary.Length)
        {
            six = 0;
        }

        return sixCommentary[six];
    }

    /// <summary>
    /// Rotates through threeCommentary the same way.
    /// </summary>
    public AudioClip GetThreeCommentary()
    {
        three++;

        if (three == threeCommentary.Length)
        {
            three = 0;
        }

        return threeCommentary[three];
    }

    /// <summary>
    /// Rotates through twoCommentary the same way.
    /// </summary>
    public AudioClip GetTwoCommentary()
    {
        two++;

        if (two == twoCommentary.Length)
        {
            two = 0;
        }

        return twoCommentary[two];
    }


    public AudioClip GetOneCommentary()
    {
        one++;

        if (one == oneCommentary.Length)
        {
            one = 0;
        }

        // The clip is chosen at random: Random.Range with int arguments excludes the upper bound,
        // so the index runs from 0 to Length minus one, and an empty array throws.
        return oneCommentary[Random.Range(0, oneCommentary.Length)];
    }


    /// <summary>
    /// Rotates through fiftyCommentary the same way as GetFourCommentary.
    /// </summary>
    public AudioClip GetFiftyCommentary()
    {
        fifty++;

        if (fifty == fiftyCommentary.Length)
        {
            fifty = 0;
        }

        return fiftyCommentary[fifty];
    }

    /// <summary>
    /// Rotates through hundredCommentary the same way.
    /// </summary>
    public AudioClip GetHundredCommentary()
    {
        hundred++;

        if (hundred == hundredCommentary.Length)
        {
            hundred = 0;
        }

        return hundredCommentary[hundred];
    }

    public AudioClip GetMaidenCommentary()
    {
        // Random pick, as in GetOneCommentary; the same clip can repeat on consecutive calls.
        return maidenCommentary[Random.Range(0, maidenCommentary.Length)];
    }

    public AudioClip GetHattrickCommentary()
    {
        // Random pick from hattrickCommentary.
        return hattrickCommentary[Random.Range(0, hattrickCommentary.Length)];
    }

    /// <summary>
    /// Rotates through situationalCommentary with its own counter.
    /// </summary>
    public AudioClip GetSituationalCommentary()
    {
        situation++;

        if (situation == situationalCommentary.Length)
        {
            situation = 0;
        }

        return situationalCommentary[situation];
    }

    /// <summary>
    /// Rotates through bowledOutCommentary with the bowled counter.
    /// </summary>
    public AudioClip GetBowledOutCommentary()
    {
        bowled++;

        if (bowled == bowledOutCommentary.Length)
        {
            bowled = 0;
        }

        return bowledOutCommentary[bowled];
    }

    /// <summary>
    /// Rotates through lbwOutCommentary with the lbw counter.
    /// </summary>
    public AudioClip GetLBWOutCommentary()
    {
        lbw++;

        if (lbw == lbwOutCommentary.Length)
        {
            lbw = 0;
        }

        return lbwOutCommentary[lbw];
    }

    /// <summary>
    /// Rotates through runOutCommentary with the runOut counter.
    /// </summary>
    public AudioClip GetRunOutCommentary()
    {
        runOut++;

        if (runOut == runOutCommentary.Length)
        {
            runOut = 0;
        }

        return runOutCommentary[runOut];
    }

    /// <summary>
    /// Rotates through catchOutCommentary with the catching counter.
    /// </summary>
    public AudioClip GetCatchOutCommentary()
    {
        catching++;

        if (catching == catchOutCommentary.Length)
        {
            catching = 0;
        }

        return catchOutCommentary[catching];
    }

    /// <summary>
    /// Uses its own counter, third, separate from runOut, so the two run-out lists rotate
    /// independently.
    /// </summary>
    public AudioClip GetRunOutThirdCommentary()
    {
        third++;

        if (third == runOutThirdCommentary.Length)
        {
            third = 0;
        }

        return runOutThirdCommentary[third];
    }

    /// <summary>
    /// Rotates through dotBallCommentary with the dotBall counter.
    /// </summary>
    public AudioClip GetDotBallCommentary()
    {
        dotBall++;

        if (dotBall == dotBallCommentary.Length)
        {
            dotBall = 0;
        }

        return dotBallCommentary[dotBall];
    }

    /// <summary>
    /// Rotates through noBallCommentary with the noBall counter.
    /// </summary>
    public AudioClip GetNoBallCommentary()
    {
        noBall++;

        if (noBall == noBallCommentary.Length)
        {
            noBall = 0;
        }

        return noBallCommentary[noBall];
    }

    /// <summary>
    /// Rotates through wideBallCommentary with the wideBall counter.
    /// </summary>
    public AudioClip GetWideBallCommentary()
    {
        wideBall++;

        if (wideBall == wideBallCommentary.Length)
        {
            wideBall = 0;
        }

        return wideBallCommentary[wideBall];
    }

    public AudioClip GetFirstBallOfInningsCommentary()
    {
        // Random pick from firstBallCommentary.
        return firstBallCommentary[Random.Range(0, firstBallCommentary.Length)];
    }

    public AudioClip GetDropCatchCommentary()
    {
        // Random pick from dropCatchCommentary.
        return dropCatchCommentary[Random.Range(0, dropCatchCommentary.Length)];
    }

    private void OnDestroy()
    {
        // Frees the loaded audio data of the effect clips listed here when this component is
        // destroyed.
        crowd.clip.UnloadAudioData();
        crowd2.clip.UnloadAudioData();
        celebration.clip.UnloadAudioData();
        playerOut.clip.UnloadAudioData();
        inningsBreak.clip.UnloadAudioData();
        hit1.clip.UnloadAudioData();
        hit2.clip.UnloadAudioData();
        hitPerfect.clip.UnloadAudioData();
        runCounter.clip.UnloadAudioData();
        fourEffect.clip.UnloadAudioData();
        sixEffect.clip.UnloadAudioData();
        outEffect.clip.UnloadAudioData();
        runs.clip.UnloadAudioData();
        goodShot.clip.UnloadAudioData();
        Boundary.clip.UnloadAudioData();
        outCrowd.clip.UnloadAudioData();
        explosion.clip.UnloadAudioData();
       
        Aww.clip.UnloadAudioData();
        superball1.clip.UnloadAudioData();
        superball2.clip.UnloadAudioData();
        superball3.clip.UnloadAudioData();
        supershot.clip.UnloadAudioData();
        ball1.clip.UnloadAudioData();
        ball2.clip.UnloadAudioData();
        ball3.clip.UnloadAudioData();
        footStep.clip.UnloadAudioData();
        batsManFootStep.clip.UnloadAudioData();
        batsManPad.clip.UnloadAudioData();
        lbwAppeal.clip.UnloadAudioData();
        heartBit.clip.UnloadAudioData();
        
        
        simDuck.clip.UnloadAudioData();
        simSix.clip.UnloadAudioData();
        simFour.clip.UnloadAudioData();
        simOut.clip.UnloadAudioData();
        inningsEnd.clip.UnloadAudioData();


        // Each commentary array is walked element by element to unload every clip it holds.
        for (int i = 0; i < fourCommentary.Length; i++)
        {
            fourCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < sixCommentary.Length; i++)
        {
            sixCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < threeCommentary.Length; i++)
        {
            threeCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < twoCommentary.Length; i++)
        {
            twoCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < oneCommentary.Length; i++)
        {
            oneCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < fiftyCommentary.Length; i++)
        {
            fiftyCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < hundredCommentary.Length; i++)
        {
            hundredCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < maidenCommentary.Length; i++)
        {
            maidenCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < hattrickCommentary.Length; i++)
        {
            hattrickCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < situationalCommentary.Length; i++)
        {
            situationalCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < bowledOutCommentary.Length; i++)
        {
            bowledOutCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < lbwOutCommentary.Length; i++)
        {
            lbwOutCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < runOutCommentary.Length; i++)
        {
            runOutCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < catchOutCommentary.Length; i++)
        {
            catchOutCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < runOutThirdCommentary.Length; i++)
        {
            runOutThirdCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < dotBallCommentary.Length; i++)
        {
            dotBallCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < wideBallCommentary.Length; i++)
        {
            wideBallCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < noBallCommentary.Length; i++)
        {
            noBallCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < firstBallCommentary.Length; i++)
        {
            firstBallCommentary[i].UnloadAudioData();
        }

        for (int i = 0; i < dropCatchCommentary.Length; i++)
        {
            dropCatchCommentary[i].UnloadAudioData();
        }



    }



}
