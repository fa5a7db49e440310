namespace Minigame
{
	/// <summary>
	/// How well the fielders field at a level: their speed, the chance they miss a catch on the
	/// ground, a jumping catch or a dive, and how fast they throw.
	/// </summary>
	public class FieldingConfig
	{
		public float runningSpeed;
		public float groundCatchMissRate;
		public float jumpCatchMissRate;
		public float diveMissRate;
		public int throwSpeed;
	}
}
