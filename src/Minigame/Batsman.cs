namespace Minigame
{
	/// <summary>
	/// The batsman at the crease in a minigame, with his innings so far.
	/// </summary>
	public class Batsman
	{
		public string name;
		public PlayingHand batsmanType;
		public int power;
		public int contact;
		public int ballFaced;
		public int runTaken;
		public int four;
		public int six;
		public float rbwSpeed;
	}
}
