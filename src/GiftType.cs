/// <summary>
/// The gifts a friend can send or ask for. Each is the name of its Currency, which is how a
/// request's currency is read back.
/// </summary>
public static class GiftType {
	public const string COIN = "COIN";
	public const string PECHANIUM = "PECHANIUM";
	public const string ENERGY = "ENERGY";
}
