/// <summary>
/// The facilities' names: each Facility holds one as its Name, and the screens compare them.
/// </summary>
public static class FacilityName {
	public const string CLUB_HOUSE = "Club House";
	public const string STADIUM = "Stadium";
	public const string TRAINING = "Training";
	public const string MERCHANDISE = "Merchandise";
	public const string PUBLIC_RELATION = "Public Relation";
}
