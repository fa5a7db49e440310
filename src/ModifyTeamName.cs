
/// <summary>
/// Renames the human player's team, writing the same name to the team manager's team and to the
/// division manager's entry for that id.
/// </summary>
public class ModifyTeamName {
	private CoreData.ITeamManager teamManager;
	private CoreData.IDivisionManager divisionManager;
	private CoreData.GamePlayer gamePlayer;

	public ModifyTeamName ()
	{
		GameController controller = GameController.Controller ();
		teamManager = controller.DataManager.TeamManager;
		divisionManager = controller.DataManager.DivisionManager;
		gamePlayer = controller.DataManager.GamePlayer;
	}

	public bool UpdateName ( string name ) {
		// A name of 18 characters is accepted; one of 19 returns false and changes nothing.
		if ( name.Length <= 18 ){
			CoreData.ITeam team = GameController.Controller().DataManager.TeamManager.getTeam
				( GameController.Controller().DataManager.GamePlayer.TeamId );
			CoreData.IPreTeam preTeam = GameController.Controller().DataManager.DivisionManager.GetTeam( gamePlayer.TeamId );
			team.Name = name;
			preTeam.Name = name;
			return true;
		}
		return false;
	}
}
