/// <summary>
/// Store ids of the pechanium packs, one for each PechaniumPack.
/// </summary>
public static class IAPKeys {
	public const string smallPechaniumPack = "small_pechanium_pack";
	public const string mediumPechaniumPack = "medium_pechanium_pack";
	public const string largePechaniumPack = "large_pechanium_pack";
	public const string megaPechaniumPack = "mega_pechanium_pack";
}
