/// <summary>
/// What the coach says at each step of the guided tour, shown by the DialogueManager.
/// </summary>
public static class GuidedText {
	public const string STADIUM = "This is your stadium. Enter it to play your league matches.";
	/// <summary>
	/// This and HOME_CLUB_HOUSE both send the player to the club house, this one to manage the team
	/// and that one to buy and sell players.
	/// </summary>
	public const string HOME_TEAM_MANAGEMENT = "Open the club house to manage your team.";
	public const string HOME_TRAINING = "Open the training ground to train your players.";
	public const string HOME_MERCHANDISE = "Open merchandise to collect what your fans spend.";
	public const string HOME_CLUB_HOUSE = "Open the club house to buy and sell players.";
	public const string FINISH = "You know your club now. Good luck this season!";
	public const string LEAGUE_STANDING = "Here is the league table. Win matches to climb it.";
	public const string MERCHANDISE = "Collect your merchandise earnings here, or boost them.";
	/// <summary>
	/// PR_VAULT follows on from this: the taps of the interview are what fill the vault.
	/// </summary>
	public const string PR = "Your agent has set up an interview. Tap as fast as you can!";
	public const string PR_VAULT = "Every tap fills the vault. Collect its reward at each milestone.";
	public const string SHOP = "Buy coins, energy and cards in the shop.";
	/// <summary>
	/// Goes with SHOP: it praises the player and points him to using his cards before a match.
	/// </summary>
	public const string SHOP_NEXT = "Well done. Use your cards before a match.";
	public const string SQUAD_SCENE = "Pick your eleven for the match.";
	/// <summary>
	/// SQUAD_SCENE_COIN and SQUAD_SCENE_TEAM_RATING add to SQUAD_SCENE, one about the match fee and
	/// one about the team rating.
	/// </summary>
	public const string SQUAD_SCENE_COIN = "Each match costs a fee in coins.";
	public const string SQUAD_SCENE_TEAM_RATING = "A stronger eleven raises your team rating.";
	public const string TEAM_MANAGEMENT = "Choose your captain and wicket keeper here.";
	public const string TRAINING = "Pick a player to train his batting or bowling.";
	/// <summary>
	/// Second of the two training texts, about how long training takes.
	/// </summary>
	public const string TRAINING_2 = "Training takes time. Come back when it is done.";
	public const string WORLD_RANKING = "This is the world ranking. Finish high in your league to climb it.";
}
