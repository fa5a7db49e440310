namespace Simulation
{
    /// <summary>
    /// Plays a match between two computer teams and records its result on the match.
    /// </summary>
    public interface IAiMatchSimulator
    {
        void Init(CoreData.IPlayerManager playerManager, CoreData.ITeamManager teamManager);
        bool Simulate(CoreData.IMatch match);
    }
}
