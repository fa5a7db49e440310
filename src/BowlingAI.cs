/*
 * Generates the drop point, speed, swing and no-ball flag of an AI delivery from a bowler's type,
 * stamina and accuracy. Handedness and over/round-the-wicket choices are kept in fields that
 * persist between deliveries, so they must be set before GetAiBowlingData. After enough balls a
 * delivery can turn critical, which can boost its speed and reset its drop point to the origin.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "AssetBowlingAI", menuName = "Balancing/AI Bowling", order = 1)]
public class BowlingAI : ScriptableObject
{
    public float MAX_LENGTH_PACER = 60f;
    public float MAX_LENGTH_SPINNER = 35f;

    public float MAX_LINE = 8f;

    public float MAX_SPEED_PACER = 16f;
    public float MAX_SPEED_SPINNER = 13f;

    public float MIN_SPEED_PACER = 10f;
    public float MIN_SPEED_SPINNER = 7f;

    public float MAX_SWING_PACER = 0.5f;
    public float MIN_SWING_PACER = -0.25f;

    public float MAX_SWING_SPINNER = 2f;
    public float MIN_SWING_SPINNER = -1f;

    public int MIN_BALL_COUNT_TO_CRITICAL = 5;

    public float CRITICAL_SPEED_BOOST_PERCENTILE = 0.6f;
    public float CRITICAL_SPEED_BOOST = 0.4f;
    public float CRITICAL_YORKER_PERCENTILE = 1f;
    
    /// <summary>
    /// Set by the two handedness methods and false until one of them is called.
    /// </summary>
    bool bowlingToLefty;
    float rtwOffset = 0f;

	public void BowlingToLeftHandedBatsman(){
		bowlingToLefty = true;
	}

	public void BowlingToRightHandedBatsman(){
		bowlingToLefty = false;
	}

    public void GoOverTheWicket(){
        rtwOffset = 0f;
    }
    
    public void GoRoundTheWicket(){
        rtwOffset = 5f;
    }
    public AIBowlingData GetAiBowlingData(Minigame.Bowler bowler,int totalBallsPlayed){
        float criticalChance = 0.2f;

    	AIBowlingData bowlingData;
    	if(bowler.bowlerType == Minigame.BowlerType.PACER)
    		bowlingData = GetDataForPacer(bowler);
    	else
			bowlingData = GetDataForSpinner(bowler);
    		
    		
    	// The line is mirrored for a left-hander before the round-the-wicket offset is applied, so
    	// the offset moves the drop point toward negative x for either hand.
    	if(bowlingToLefty)
    		bowlingData.dropZone.x = -bowlingData.dropZone.x;

    	bowlingData.dropZone.x -= rtwOffset;
        // The test is strictly greater, so with the default of 5 criticals start from the sixth
        // ball, each then with a 20% chance.
        if(totalBallsPlayed > MIN_BALL_COUNT_TO_CRITICAL){
            if(Random.Range(0f,1f) < criticalChance){
                // A critical ball is never a no-ball; 60% of criticals also get 40% more speed.
                bowlingData.isNoBall = false;
                bowlingData.isCritical = true;
                if(Random.Range(0f,1f)< CRITICAL_SPEED_BOOST_PERCENTILE)
                    bowlingData.ballSpeed = bowlingData.ballSpeed + (bowlingData.ballSpeed*CRITICAL_SPEED_BOOST);
                // With the percentile at 1 nearly every critical ball takes this branch, and the
                // new drop point discards the mirroring and offset applied above.
                if(Random.Range(0f,1f)< CRITICAL_YORKER_PERCENTILE)
                    bowlingData.dropZone = new Vector2(0f,0f);
            }
        }
    	return bowlingData;
    }

    private AIBowlingData GetDataForSpinner(Minigame.Bowler bowler){
    	AIBowlingData bowlingData = new AIBowlingData();
    	bowlingData.dropZone = new Vector2(Random.Range((float)0,MAX_LINE) , Random.Range((float)0,MAX_LENGTH_SPINNER));
		// Stamina scales the top of the speed range: stamina 50 gives a spinner 7 to 10, and
		// stamina 0 fixes the speed at the minimum.
		float maxSpeed = MIN_SPEED_SPINNER + (((MAX_SPEED_SPINNER - MIN_SPEED_SPINNER) * bowler.stamina) * 0.01f);
    	bowlingData.ballSpeed = Random.Range(MIN_SPEED_SPINNER,maxSpeed);
    	// Swing is scaled by accuracy/100, so accuracy 0 gives no swing.
    	bowlingData.ballSwing = Random.Range(MIN_SWING_SPINNER,MAX_SWING_SPINNER) * bowler.accuracy * 0.01f;
    	bowlingData.isNoBall = (Random.Range((float)0,1) < 0.02f);
    	return bowlingData;
    }

    private AIBowlingData GetDataForPacer(Minigame.Bowler bowler){
        AIBowlingData bowlingData = new AIBowlingData();
    	bowlingData.dropZone = new Vector2(Random.Range((float)0,MAX_LINE) , Random.Range((float)0,MAX_LENGTH_PACER));
    	float maxSpeed = MIN_SPEED_PACER + (((MAX_SPEED_PACER - MIN_SPEED_PACER) * bowler.stamina) * 0.01f);
    	bowlingData.ballSpeed = Random.Range(MIN_SPEED_PACER,maxSpeed);
    	bowlingData.ballSwing = Random.Range(MIN_SWING_PACER,MAX_SWING_PACER) *  bowler.accuracy * 0.01f;
    	// Pacers draw a no-ball 3% of the time, and spinners 2%.
    	bowlingData.isNoBall = (Random.Range((float)0,1) < 0.03f);
    	return bowlingData;
    }

    public AIBowlingData GetAiBallDataMiddleStamp(Minigame.Bowler bowler,int numOfBallsBatted){

    	AIBowlingData bowlingData ;
    	if(bowler.bowlerType == Minigame.BowlerType.PACER)
    		bowlingData = GetDataForPacer(bowler);
    	else
			bowlingData = GetDataForSpinner(bowler);

		// Keeps the random speed, swing and no-ball flag but fixes the drop point at (0, 4), with
		// no handedness mirroring or offset.
		bowlingData.dropZone = new Vector2(0,4.0f);
    	return bowlingData;
    }
}
