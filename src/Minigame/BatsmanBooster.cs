/*
 * Plain data holder pairing a name with power and contact integers.
 */
namespace Minigame
{
	public class BatsmanBooster
	{
		public string name;
		public int power;
		public int contact;
	}
}
