/*
 * Unity component that runs the Facebook connect flow and exposes its handlers through
 * IPGSFacebook. ConnectToFacebook initialises the SDK if needed and then asks for a login with
 * read permissions. A successful login starts a coroutine that has the profile handler build its
 * data, waits, raises the data-ready flag and may open the Facebook screen; a failed login sends
 * the player home. Logging out and posting a screenshot to the user's photos also run as
 * coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public class FacebookManager : MonoBehaviour, IPGSFacebook
{
    /// <summary>
    /// Only the first Awake sets this; later copies keep their own handlers but never replace it.
    /// </summary>
    public static FacebookManager instance;
    public FacebookRequestHandler requestHandler;
    public FacebookProfileHandler profileHandler;
    private bool dataReady = false;

    void Awake()
    {
        if(instance == null)
            instance = this;

        requestHandler = new FacebookRequestHandler();
        profileHandler = new FacebookProfileHandler();
    }

    #region IPGSFacebook IMPLEMENTATION
    public FacebookRequestHandler RequestHandler()
    {
        return this.requestHandler;
    }

    public FacebookProfileHandler ProfileHandler()
    {
        return this.profileHandler;
    }
    #endregion

    void InitializeFacebook()
    {
        // When the SDK is already initialized, the app is activated and the login asked again.
        if (FB.IsInitialized)
        {
            Debug.Log("Facebook Initialized");
            FB.ActivateApp();
            Login();
        }
        else
        {
            Debug.Log("Facebook Initializing...");
            // FB.Init returns before setup finishes, so the login request is made from
            // InitCallBack, not here.
            FB.Init(InitCallBack);
            Debug.Log("Please check your internet connection");
        }

    }

    void InitCallBack()
    {
        Login();

    }

    void Login()
    {
        List<string> PERMISSIONS = new List<string>() { "public_profile", "email", "user_friends" };

        Debug.Log("Logging in ...");
        FB.LogInWithReadPermissions(PERMISSIONS, AuthCallback);
    }

   
    void AuthCallback(ILoginResult result)
    {

        // Success is judged by the SDK's login state, not by the result object; any other outcome,
        // cancelled or failed, goes back to the home scene.
        if (FB.IsLoggedIn)
        {
            Debug.Log("Login Succeeded");
            GrabNecessaryData();

        }
        else
        {
            GameController.Controller().GoToHomeScene();
            Debug.Log("Login Failed. Please try again");
        }
    }

    IEnumerator CollectFacebookData()
    {
        profileHandler.ConstructFBDataToObject();
        // dataReady turns true after a fixed 3.5 second wait, whatever ConstructFBDataToObject has
        // done by then.
        yield return new WaitForSeconds(3.5f);
        dataReady = true;
        // Navigation happens only if the player is still on the Facebook scene when the wait ends.
        if (SceneManager.GetActiveScene().name == Scenes.FACEBOOK)
        {
            GameController.Controller().GoToFacebook();
        }
        
    }

    public void GrabNecessaryData()
    {
        StartCoroutine(CollectFacebookData());
    }

   

    public void ConnectToFacebook()
    {
        Debug.Log("connecting");
        InitializeFacebook();
    }

    public IEnumerator LoggingOut()
    {
        if (FB.IsLoggedIn)
        {
            FB.LogOut();
        }

        // Checks once per frame until the SDK reports logged out; if no one was logged in, the
        // loop never runs.
        while(FB.IsLoggedIn)
        {
            yield return Waitings.END_OF_FRAME;
        }
    }

    
    public void LogOut()
    {
        StartCoroutine(LoggingOut());
    }

    public bool isUserLoggedIn()
    {
        if (FB.IsLoggedIn)
            return true;

        return false;
    }

    #region IPGSFacebook IMPLEMENTATION
    public bool IsDataReady()
    {
        return this.dataReady;
    }
    #endregion

    IEnumerator TakeScreenshot()
    {
        // Waiting for the end of the frame lets ReadPixels copy the fully rendered screen.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        // The texture matches the screen, e.g. 1920 by 1080, in RGB24 with no alpha and no
        // mipmaps.
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        Rect rectangle = new Rect(0.0f, 0.0f, width, height);
        tex.ReadPixels(rectangle, 0, 0);

        tex.Apply();

        byte[] screenshot = tex.EncodeToPNG();

        var wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image", screenshot, "myteam.png");
        wwwForm.AddField("message", "herp derp.  I did a thing!  Did I do this right?");
        // The call is asynchronous, so "done" is logged before the upload's result reaches
        // ShareCallback.
        FB.API("me/photos", HttpMethod.POST, ShareCallback, wwwForm);
        
        Debug.Log("done");
    }

    public void ShareScreenShot()
    {
        StartCoroutine(TakeScreenshot());
    }

    void ShareCallback(IGraphResult result)
    {
        Debug.Log("ShareCallback");
        if (result.Error != null)
        {
            Debug.LogError(result.Error);
            return;
        }
        Debug.Log(result.RawResult);
    }

}
