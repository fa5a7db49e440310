/// <summary>
/// Facebook session contract: connect, log out, fetch data and check readiness, expose request and
/// profile handlers, and share a screenshot.
/// </summary>
public interface IPGSFacebook
{
    void ConnectToFacebook();
    void LogOut();
    bool IsDataReady();
    void GrabNecessaryData();
    FacebookRequestHandler RequestHandler();
    FacebookProfileHandler ProfileHandler();
    bool isUserLoggedIn();
    void ShareScreenShot();
}
