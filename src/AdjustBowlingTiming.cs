/*
 * Derives bowling meter speeds and green-zone sizes from a bowler's accuracy, using fixed
 * constants rather than an editable asset. Higher accuracy slows each zone's meter and enlarges
 * its green zone.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdjustBowlingTiming 
{
	
	    //PERCENTILE Speed representations
	    private const float SLOW_SPEED_MAX = 0.8f;
	    private const float SLOW_SPEED_MIN = 0.5f;

	    private const float MEDIUM_SPEED_MAX = 1.3f;
	    private const float MEDIUM_SPEED_MIN = 1f;

	    private const float FAST_SPEED_MAX = 1.8f;
	    private const float FAST_SPEED_MIN = 1.4f;


	    //MIN_MAX VALUES
		//PERCENTILE Green zone length representations
	    private const float SLOW_GREEN_MAX = 0.4f;
	    private const float SLOW_GREEN_MIN = 0.2f;

	    private const float MEDIUM_GREEN_MAX = 0.4f;
	    private const float MEDIUM_GREEN_MIN = 0.2f;

	    private const float FAST_GREEN_MAX = 0.2f;
	    private const float FAST_GREEN_MIN = 0.1f;

	    public BowlingMeterSpeed GetBowlingMeterSpeedConfig(Minigame.Bowler bowler){

	   		BowlingMeterSpeed speedConfig = new BowlingMeterSpeed();
	   		// Accuracy 0 gives each MAX speed and accuracy 100 each MIN; accuracy 50 gives slow
	   		// 0.65, medium 1.15 and fast 1.6.
	   		speedConfig.slowZoneSpeed = SLOW_SPEED_MAX - (SLOW_SPEED_MAX - SLOW_SPEED_MIN) * bowler.accuracy *0.01f;
	   		speedConfig.mediumZoneSpeed = MEDIUM_SPEED_MAX - (MEDIUM_SPEED_MAX - MEDIUM_SPEED_MIN) * bowler.accuracy *0.01f;
	   		speedConfig.fastZoneSpeed = FAST_SPEED_MAX - (FAST_SPEED_MAX - FAST_SPEED_MIN) * bowler.accuracy *0.01f;
	   		
	   		return speedConfig;   
	    }	

	     public BowlingMeterGreenZone GetBowlingMeterGreenZones(Minigame.Bowler bowler){

	        BowlingMeterGreenZone greenZones = new BowlingMeterGreenZone();
	   		// Each zone grows from its MIN at accuracy 0 to twice its MIN at 100; accuracy 50
	   		// gives fast 0.15, medium 0.3 and slow 0.3.
	   		greenZones.fastPercentile = FAST_GREEN_MIN + (FAST_GREEN_MIN * bowler.accuracy * 0.01f );
	   		greenZones.mediumPercentile = MEDIUM_GREEN_MIN + (MEDIUM_GREEN_MIN * bowler.accuracy * 0.01f );
	   		greenZones.slowPercentile = SLOW_GREEN_MIN + (SLOW_GREEN_MIN * bowler.accuracy * 0.01f );
	   		return greenZones;
	   }

	  
}
