/*
 * Collects one season's summary: the tournament result, league position, counts of players trained
 * and facilities updated, and an earning report. Reset clears the counters, the tournament status
 * and the report, but leaves leaguePosition unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class SeasonStat {

	[SerializeField]
	private TournamentStatus tournamentStatus;
	
	[SerializeField]
	private int leaguePosition;
	
	[SerializeField]
	private int totalPlayerTrained;
	
	[SerializeField]
	private int totalFacilityUpdated;
	
	[SerializeField]
	private EarningReport earningReport;

	public SeasonStat()
	{
		// The report must be created before Reset runs, because Reset calls into it.
		earningReport = new EarningReport();
		Reset();
	}
	
	public void Reset()
	{
		this.totalPlayerTrained = this.totalFacilityUpdated = 0;
		this.tournamentStatus = TournamentStatus.NONE;
		this.earningReport.Reset ();
	}

	public int TotalPlayerTrained {
		get {
			return this.totalPlayerTrained;
		}
	}

	public int TotalFacilityUpdated {
		get {
			return this.totalFacilityUpdated;
		}
	}

	public EarningReport EarningReport {
		get {
			return this.earningReport;
		}
	}

	public int LeaguePosition {
		get {
			return this.leaguePosition;
		}
		set {
			this.leaguePosition = value;
		}
	}
	
	public void IncreasePlayerTrained()
	{
		this.totalPlayerTrained++;
	}
	
	public void IncreaseFacilityUpdated()
	{
		this.totalFacilityUpdated++;
	}
}
