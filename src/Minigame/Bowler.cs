/*
 * Bowler's type, ball, run and wicket tallies, stamina and accuracy; as a struct it is copied on
 * assignment.
 */
namespace Minigame
{
	public struct Bowler
	{
		public string name;
		public BowlerType bowlerType;
		public int ballDone;
		public int runGiven;
		public int wicketTakens;
		public int stamina;
		public int accuracy;
	}
}
