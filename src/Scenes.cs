/// <summary>
/// The names of the game's scenes, as GameController loads them and BackButtonController compares
/// them with the active scene.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Each value is its constant's own name, letter for letter. Because these are consts, the
	/// strings are built into the code that uses them, so changing a value changes what every user
	/// of that constant passes or compares.
	/// </summary>
	public const string ACHIEVEMENTS = "ACHIEVEMENTS";
	public const string AFTER_SEASON_CELEBRATION = "AFTER_SEASON_CELEBRATION";
	/// <summary>
	/// BOARD_OBJECTIVE_SE and BOARD_OBJECTIVE_SS are two separate names. A check on one never
	/// matches the other.
	/// </summary>
	public const string BOARD_OBJECTIVE_SE = "BOARD_OBJECTIVE_SE";
	public const string BOARD_OBJECTIVE_SS = "BOARD_OBJECTIVE_SS";
	public const string BUY_PLAYER = "BUY_PLAYER";
	public const string CARD_SELECTION = "CARD_SELECTION";
	public const string CLUB_HOUSE = "CLUB_HOUSE";
	public const string CREDIT_SCENE = "CREDIT_SCENE";
	public const string DATA_LOAD_SCENE = "DATA_LOAD_SCENE";
	public const string FACEBOOK = "FACEBOOK";
	public const string HOME_SCENE = "HOME_SCENE";
	public const string LEADERBOARD = "LEADERBOARD";
	/// <summary>
	/// LEAGUE_END and LEAGUE_END_RANK are distinct values, so a whole-string comparison never takes
	/// one for the other.
	/// </summary>
	public const string LEAGUE_END = "LEAGUE_END";
	public const string LEAGUE_END_RANK = "LEAGUE_END_RANK";
	public const string LEAGUE_HOME = "LEAGUE_HOME";
	public const string LEAGUE_REWARDS = "LEAGUE_REWARDS";
	public const string LEAGUE_STANDING = "LEAGUE_STANDING";
	public const string LOADING = "LOADING";
	public const string MAIN_MENU = "MAIN_MENU";
	public const string MATCH_END_RESULT = "MATCH_END_RESULT";
	/// <summary>
	/// MATCH_SIM_GUIDED is its own name, not a variant of MATCH_SIM. Code that checks the active
	/// scene by equality sees them as two different scenes.
	/// </summary>
	public const string MATCH_SIM = "MATCH_SIM";
	public const string MATCH_SIM_GUIDED = "MATCH_SIM_GUIDED";
	public const string MERCHANDISE = "MERCHANDISE";
	public const string PLAYER_CREATION = "PLAYER_CREATION";
	public const string PUBLIC_RELATION = "PUBLIC_RELATION";
	public const string SEASON_END_CONGRATS = "SEASON_END_CONGRATS";
	/// <summary>
	/// The value keeps exactly this spelling, and any comparison must use the same text.
	/// </summary>
	public const string SEASON_END_DEBRIF = "SEASON_END_DEBRIF";
	public const string SEASON_END_WORLD_RANKING = "SEASON_END_WORLD_RANKING";
	public const string SEASON_START = "SEASON_START";
	public const string SELL_PLAYER = "SELL_PLAYER";
	public const string SHOP_SCENE = "SHOP_SCENE";
	public const string SQUAD_SELECTION = "SQUAD_SELECTION";
	public const string STANDALONE_TUTORIAL = "STANDALONE_TUTORIAL";
	public const string TEAM_MANAGEMENT = "TEAM_MANAGEMENT";
	public const string TOSS_SELECTION = "TOSS_SELECTION";
	public const string TOURNAMENT_HOME = "TOURNAMENT_HOME";
	public const string TRAINING = "TRAINING";
	public const string VS_SCREEN = "VS_SCREEN";
	public const string WORLD_RANK = "WORLD_RANK";
}
