/*
 * Picks an AI batsman's timing for one ball. It sizes five bands from contact, moves part of the
 * miss band into perfect according to bowlerPrediction, and draws 0 to 99 against the bands'
 * running sum.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "AssetAIBatsmanTiming", menuName = "Balancing/AIBatsmanTiming", order = 1)]
public class AIBatsmanTiming : ScriptableObject
{
    /// <summary>
    /// Each MIN/MAX pair sets a band width in points out of 100. Contact 0 takes one end of the
    /// pair and contact 100 the other.
    /// </summary>
    public int MISS_MIN = 4;
    public int MISS_MAX= 10;
    public int TOO_EARLY_MIN= 15;
    public int TOO_EARLY_MAX= 20;
    public int EARLY_MIN= 20;
    public int EARLY_MAX= 25;
    public int PERFECT_MIN= 10;
    public int PERFECT_MAX= 20;
    //GOOD is everything else

    public BallTimingState GetTimingState(int contact, float bowlerPrediction){
        // Contact 50 gives miss 10-3=7, early 20-2=18, good 25-2=23 and perfect 10+5=15, since
        // each product is cut to an int.
        int miss = MISS_MAX - (int)(((MISS_MAX - MISS_MIN) / 100f) * contact);
        int early = TOO_EARLY_MAX - (int)(((TOO_EARLY_MAX - TOO_EARLY_MIN) / 100f) * contact);
        int good = EARLY_MAX - (int)(((EARLY_MAX - EARLY_MIN) / 100f) * contact);
        int perfect = PERFECT_MIN + (int)(((PERFECT_MAX - PERFECT_MIN) / 100f) * contact);

        int randomValue = Random.Range(0,100);


        //Applying the delta for the match
        int deltaValue= (int)(miss * bowlerPrediction);
        // With bowlerPrediction 0.5 and miss 7, delta is 3, so miss becomes 4 and perfect becomes
        // 16.
        miss -= deltaValue;
        perfect += (int)(deltaValue / 2);

        // Bounds are checked in order as running sums, and anything above the four bands falls to
        // GOOD.
        if(randomValue < miss){
            return BallTimingState.EARLY_MISS;
        }
        else if (randomValue < (miss + early)){
            return BallTimingState.TOO_EARLY;
        }
        else if (randomValue < (miss + early + good)){
            return BallTimingState.EARLY;
        }
        else if (randomValue < (miss + early + good + perfect)){
            return BallTimingState.PERFECT;
        }
        else{
            return BallTimingState.GOOD;
        }
    }
     
}
