/// <summary>
/// Single callback, VideoCompleted; IAdController.ShowVideoAd takes this type.
/// </summary>
public interface IVideoUser
{
    void VideoCompleted();
}
