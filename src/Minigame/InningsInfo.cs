namespace Minigame
{
	/// <summary>
	/// The state of the innings a minigame ball belongs to; target is 0 in the first innings.
	/// </summary>
	public struct InningsInfo
	{
		public int ballPlayed;
		public int runCompleted;
		public int wicketGone;
		public int target;
		public int totalBall;
	}
}
