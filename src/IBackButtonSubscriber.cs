/// <summary>
/// Single callback, BackPressed, for objects that react to the back button.
/// </summary>
public interface IBackButtonSubscriber
{
    void BackPressed();
}
