namespace Minigame
{
	/// <summary>
	/// The hand a batsman bats with.
	/// </summary>
	public enum PlayingHand
	{
		LEFT,
		RIGHT
	}
}
