/// <summary>
/// Shows a video ad on behalf of an IVideoUser, which exposes VideoCompleted.
/// </summary>
public interface IAdController
{
    void ShowVideoAd(IVideoUser user);
}
