/*
 * Turns a contact value into the positions of the late, perfect, good, early and too-early lines
 * on a batting timing bar. Initiate must run first to store the bar's start, end and physical
 * length. Every band width is a fraction of that length, and the lines are laid back from the late
 * line toward the start.
 */
using UnityEngine;
using UnityEngine.UI;


[CreateAssetMenu(fileName = "AssetUserBattingTiming", menuName = "Balancing/User Batting Timing", order = 1)]
public class AdjustBattingTiming : ScriptableObject
{
    //Percentile line  -> Percentile of total length from the start of the layout
    public float PERFECT_MIN = 0.05f;
    public float PERFECT_MAX = 0.15f;

    public float GOOD_MIN = 0.15f;
    public float GOOD_MAX = 0.3f;

    public float EARLY_MIN = 0.08f;
    public float EARLY_MAX = 0.18f;


    private float timingStartLine;
    private float timingEndLine;
    private float totalTimingPhysicalLength; 

    public void Initiate(float timingEndLine,float timingStartLine,float totalTimingPhysicalLength)
    {
        this.timingStartLine = timingStartLine;
        this.timingEndLine = timingEndLine;
        this.totalTimingPhysicalLength = totalTimingPhysicalLength;
    }

    /**
        INPUT
        ExecutionChance between 0-100
        LineCoordinate [Starting as zero]
        
        OUTPUT
        PerfectLine - Coordinate
        GoodLine - Coordinate
        EarlyLine - Coordinate
        **/
    public BattingTimingLine AdjustTimingState(int contactValue){
      float perfectLine = PERFECT_MIN;
      float goodLine = GOOD_MIN;
      float earlyLine = EARLY_MIN;
      
      // Below 60 contact the perfect band grows across only the first tenth of its range. From 60
      // to 100 the other nine tenths are added, so contact 80 gives 0.05+0.01+0.045=0.105.
      if(contactValue < 60)
        perfectLine = PERFECT_MIN + ((PERFECT_MAX -PERFECT_MIN) *0.1f *contactValue *0.01f);
      else
      {
        float remainder = contactValue - 60;
        perfectLine = PERFECT_MIN + ((PERFECT_MAX - PERFECT_MIN )*0.1f)+( (PERFECT_MAX - PERFECT_MIN )*0.9f*remainder /40f ) ;
      }

      // Good widens slowly up to 30 contact, covers most of its range between 30 and 60, and sits
      // at GOOD_MAX from 60 on.
      if(contactValue < 30)
         goodLine = GOOD_MIN + ((GOOD_MAX -GOOD_MIN )*0.1f*contactValue*0.01f); 
      else if(contactValue < 60){
          float remainder =contactValue - 30;
          goodLine = GOOD_MIN+((GOOD_MAX -GOOD_MIN )*0.1f)+((GOOD_MAX -GOOD_MIN )*0.9f*remainder/30f) ;
      }
       else 
        goodLine = GOOD_MAX;

       // Early grows linearly over the first 30 contact points, so contact 15 gives 0.13.
       if(contactValue < 30)
         earlyLine = EARLY_MIN + (( EARLY_MAX- EARLY_MIN)*(contactValue/30f)) ; 
       else 
        earlyLine = EARLY_MAX;

      BattingTimingLine battingTimingLine = new BattingTimingLine();
      //Generating late line
      battingTimingLine.timingLateLine = timingEndLine - (0.1f*totalTimingPhysicalLength);
      // With start 0, end 100, length 100 and contact 80, the lines fall at late 90, perfect 79.5,
      // good 49.5 and early 31.5.
      battingTimingLine.timingPerfectLine = battingTimingLine.timingLateLine - (perfectLine * totalTimingPhysicalLength);
      battingTimingLine.timingGoodLine = battingTimingLine.timingPerfectLine - (goodLine * totalTimingPhysicalLength);
      battingTimingLine.timingEarlyLine = battingTimingLine.timingGoodLine - (earlyLine * totalTimingPhysicalLength);
      // The too-early line is placed 20% of the length after the start, whatever the contact.
      battingTimingLine.timingTooEarlyLine = timingStartLine + (0.2f * totalTimingPhysicalLength);
      return battingTimingLine;
    }
     
}
