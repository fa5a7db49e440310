/// <summary>
/// Hands out the game's connection to the Play Games services.
/// </summary>
public static class GPGSProvider
{
    public static IPlayServices GetPlayServices() { throw new System.NotImplementedException(); }
}
