/// <summary>
/// Hands out the game's connection to the Play Games services.
/// </summary>
public static class GPGSProvider
{
    static IPlayServices playServices;

    public static IPlayServices GetPlayServices()
    {
        if (playServices == null)
        {
            playServices = new GPGSPlayServices();
        }
        return playServices;
    }
}
