/*
 * Plain data holder pairing a name with stamina and accuracy integers.
 */
namespace Minigame
{
	public class BowlerBooster
	{
		public string name;
		public int stamina;
		public int accuracy;
	}
}
