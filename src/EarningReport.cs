/*
 * Keeps a season's income in six serializable counters that grow through the Add methods and are
 * summed on demand, so each source can be shown apart and as one total.
 */
using System;
using UnityEngine;

/// <summary>
/// A season's income by source, shown in the season's rewards; SeasonStat resets it each season.
/// </summary>
[Serializable]
public class EarningReport {

	[SerializeField]
	private int matchEarning;
	[SerializeField]
	private int prEarning;
	[SerializeField]
	private int merchandiseEarning;
	[SerializeField]
	private int videoEarning;
	[SerializeField]
	private int sellingPlayerEarning;
	[SerializeField]
	private int socialMediaEarning;

	/// <summary>
	/// The chained assignment sets all six counters back to zero.
	/// </summary>
	public void Reset() {
		matchEarning = prEarning = merchandiseEarning = videoEarning = sellingPlayerEarning = socialMediaEarning = 0;
	}

	/// <summary>
	/// Each Add method only adds the amount it is given, so a negative amount lowers that counter.
	/// </summary>
	public void AddMatchEarning(int amount) {
		matchEarning += amount;
	}

	public void AddPrEarning(int amount) {
		prEarning += amount;
	}

	public void AddMerchandiseEarning(int amount) {
		merchandiseEarning += amount;
	}

	public void AddSellingPlayerEarning(int amount) {
		sellingPlayerEarning += amount;
	}

	public void AddSocialMediaEarning(int amount) {
		socialMediaEarning += amount;
	}

	/// <summary>
	/// Computed on every call rather than stored: with 500 from matches, 200 from PR and the rest
	/// at zero, it returns 700.
	/// </summary>
	public int GetTotalEarning() {
		return matchEarning + prEarning + merchandiseEarning + videoEarning + sellingPlayerEarning + socialMediaEarning;
	}

	public int MatchEarning {
		get { return matchEarning; }
	}

	public int PrEarning {
		get { return prEarning; }
	}

	public int MerchandiseEarning {
		get { return merchandiseEarning; }
	}

	public int VideoEarning {
		get { return videoEarning; }
	}

	public int SellingPlayerEarning {
		get { return sellingPlayerEarning; }
	}

	public int SocialMediaEarning {
		get { return socialMediaEarning; }
	}
}
