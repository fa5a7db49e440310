/*
 * Builds a ball-by-ball outcome array for an innings segment, with values matching its balls, runs
 * and wickets, and Start logs one built from a fixed example of 26 runs off 18 balls with 6
 * wickets. GenerateOutcome spreads the runs over the first balls and adds -1 wickets and then dot
 * balls. Smooth then reshapes the scores, Shuffle randomizes the order, and SetEndingWithWicket
 * moves a wicket to the last ball.
 */
using UnityEngine;

public struct InningsSegment {
	public int runs;
	public int balls;
	public int wickets;
}

public class ScriptedMatch : MonoBehaviour {

	void Start () {
		InningsSegment n = new InningsSegment();
		n.runs = 26;
		n.balls = 18;
		n.wickets = 6;
		foreach ( var outcome in GenerateOutcome(n) ) {
			Debug.Log ( outcome );
		}
	}

	private int[] GenerateOutcome (InningsSegment segment) {
		int[] outcome = new int[ segment.balls ];
		int count = 0;
		bool scored = false;
		// Two balls plus one per wicket are kept out of scoring; 18 balls with 6 wickets leaves 10
		// scoring balls at 2.6 runs each.
		int totalBallsRegulated = segment.balls - segment.wickets - 2;
		float runPerBall = (float) segment.runs / (float) totalBallsRegulated;
		int ball;
		for (ball = 0; ball < totalBallsRegulated; ball ++) {
			if ( !scored ){
				// Scores cycle ceil, floor, ceil plus one until the running total reaches the
				// target. For 2.6 the first nine balls go 3,2,4,3,2,4,3,2,4 for 27, so the ninth
				// drops to 3 and the tenth is 0.
				if ( ball%3 == 0 ) {
					outcome [ball] = (int) Mathf.Ceil( runPerBall );
				} else if ( ball%3 == 1 ) {
					outcome [ball] = (int) Mathf.Floor( runPerBall );
				} else {
					outcome [ball] = (int) Mathf.Ceil( runPerBall + 1 );
				}
				count += outcome [ball];
				if ( count >= segment.runs) {
					if ( count > segment.runs ) {
						outcome [ball] = outcome [ball] - 1;
					}
					scored = true;
					Debug.Log ( count );
				}
			} else {
				outcome [ball] = 0;
			}
		}
		// Wickets fill the slots right after the scoring balls, and the remaining balls are dots.
		for (int wicket = 0; wicket < segment.wickets; wicket ++) {
			outcome [ball] = -1;
			ball++;
		}
		for (; ball < segment.balls; ball ++) {
			outcome [ball] = 0;
		}

		Smooth (outcome);
		Shuffle (outcome);

		if ( segment.wickets > 0 ) {
			SetEndingWithWicket ( outcome );
		}
		return outcome;
	}

	/// <summary>
	/// Turns 5s alternately into 6 and 4, and turns each 3 into a 4 on a coin flip. Each run added
	/// this way is taken back as one run off the earliest scores from 1 to 3.
	/// </summary>
	private void Smooth (int[] array) {
		int evenCount = 0;
		int evenToBeDistributed = 0;
		for (int index = 0; index < array.Length; index ++) {
			if (array[index] == 5) {
				if ( evenCount%2 == 0 ){
					array[index] = 6;
					evenCount ++;
				} else {
					array[index] = 4;
					evenCount ++;
				}
			}
		}
		if ( evenCount%2 == 1 ){
			evenToBeDistributed ++;
		}
		for (int index = 0; index < array.Length; index ++) {
			if (array[index] == 3 && RandomLuck() ) {
				array[index] = 4;
				evenToBeDistributed ++;
			}
		}
		if ( evenToBeDistributed > 0 ){
			for (int index = 0; index < array.Length; index ++) {
				if ( array[index] > 0  &&  array[index] < 4 ) {
					array[index] = array[index] - 1;
					evenToBeDistributed -= 1;
					if ( evenToBeDistributed == 0 ){
						break;
					}
				}
			}
		}
		// The total leaves out the -1 wicket markers and is only logged.
		int t = 0;
		for (int index = 0; index < array.Length; index ++) {
			if ( array [index] != -1 ) {
				t += array [index];
			}
		}
		Debug.Log ( "After smoothing -- " + t );
	}

	private bool RandomLuck () {
		// The integer form of Random.Range excludes its upper bound, so this is a 0-or-1 coin
		// flip.
		if ( Random.Range ( 0, 2 ) == 1 ) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Swaps the last ball with the first wicket when the last ball is not already a wicket.
	/// </summary>
	private void SetEndingWithWicket (int[] array) {
		if ( array [array.Length - 1] != -1 ) {
			int temp = array [array.Length - 1];
			array [array.Length - 1] = -1;
			for (int index = 0; index < array.Length; index ++) {
				if ( array [index] == -1 ) {
					array [index] = temp;
					break;
				}
			}
		}
	}

	public void Shuffle(int[] array) {
		int n = array.Length;
		while (n > 1) 
		{
			// Fisher–Yates: k is drawn from 0..n-1 before n is decremented, so a position may keep
			// its own value.
			int k = Random.Range(0, n);
			n--;
			int temp = array[n];
			array[n] = array[k];
			array[k] = temp;
		}
    }
}
