namespace Minigame
{
	/// <summary>
	/// Pace or spin, which sets how a delivery is bowled.
	/// </summary>
	public enum BowlerType
	{
		PACER,
		SPINNER
	}
}
