using UnityEngine;

/// <summary>
/// Persists whether the season-start screens still need to be shown. A missing key counts as a new
/// season.
/// </summary>
public class SeasonStartCheck
{
	public bool seasonStart;

	private const string SS = "ss";

	public SeasonStartCheck ()
	{
		int i = PlayerPrefs.GetInt (SS, 1);
		seasonStart = (i == 1) ? true : false;
	}

	public void SeasonStartCheckDone ()
	{
		seasonStart = false;
		PlayerPrefs.SetInt (SS,0);
	}

	/// <summary>
	/// Sets the season-start flag again; the other saved keys stay.
	/// </summary>
	public void SeasonStartReset ()
	{
		seasonStart = true;
		PlayerPrefs.SetInt (SS, 1);
	}
}
