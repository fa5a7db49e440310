namespace Minigame
{
	/// <summary>
	/// The shot the player chose: left alone, slogged or played at an angle with the power meter's
	/// value, and how well it was timed.
	/// </summary>
	public class ShotData
	{
		public bool isLeave;
		public bool isSlog;
		public float powerMeter;
		public float shotAngle;
		public BallTimingState timingState;
	}
}
