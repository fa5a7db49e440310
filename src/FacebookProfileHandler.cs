/*
 * Loads the player's Facebook data through Graph API calls and keeps it in memory for the game to
 * read. ConstructFBDataToObject sends three independent requests; each callback fills one part
 * (own profile, co-players, request inbox) and then asks for the pictures of the profiles it
 * built, which arrive later. Answers can come back in any order, so the getters may return partial
 * data, and a failed call only logs and keeps the earlier data.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// The player's Facebook profile, his friends who play, and the requests they sent him.
/// </summary>
public class FacebookProfileHandler
{
    /// <summary>
    /// Null until MyProfileCallback succeeds, so getMyProfilePicture needs it to be set first.
    /// </summary>
    private FacebookProfile myProfile;
    private List<IProfile> coPlayers = new List<IProfile>();
    private List<Request> requests = new List<Request>();

    /// <summary>
    /// Asks Facebook for the player's profile and picture, his friends who play and his requests;
    /// each answer fills its part when it arrives.
    /// </summary>
    public void ConstructFBDataToObject()
    {
        FB.API("/me?fields=id,name,gender", HttpMethod.GET, MyProfileCallback);
        // Only friends who also play the game are listed to an app.
        FB.API("/me/friends?fields=id,name,gender&limit=100", HttpMethod.GET, CoPlayersCallback);
        constructAppRequests();
    }

    public void constructAppRequests()
    {
        FB.API("/me/apprequests", HttpMethod.GET, AppRequestsCallback);
    }

    public List<IProfile> GetCoPlayers()
    {
        return coPlayers;
    }

    public List<Request> GetRequests()
    {
        return requests;
    }

    /// <summary>
    /// Deletes the request on Facebook and from the inbox.
    /// </summary>
    public void RemoveRequest(string requestId)
    {
        // The delete is sent without a callback and the local entry goes at once, whatever
        // Facebook answers; RemoveAll drops every entry with that id.
        FB.API("/" + requestId, HttpMethod.DELETE);
        requests.RemoveAll(request => request.RequestId == requestId);
    }

    public IProfile getMyProfile()
    {
        return myProfile;
    }

    public Sprite getMyProfilePicture()
    {
        return myProfile.ProfilePic;
    }

    void MyProfileCallback(IGraphResult result)
    {
        if (result.Error != null)
        {
            Debug.Log(result.Error);
            return;
        }
        myProfile = ProfileFrom(result.ResultDictionary);
        RequestPicture(myProfile);
    }

    void CoPlayersCallback(IGraphResult result)
    {
        if (result.Error != null)
        {
            Debug.Log(result.Error);
            return;
        }
        // Clearing first means a repeated answer replaces the list instead of adding duplicates.
        coPlayers.Clear();
        foreach (object friend in (List<object>)result.ResultDictionary["data"])
        {
            FacebookProfile profile = ProfileFrom((Dictionary<string, object>)friend);
            coPlayers.Add(profile);
            RequestPicture(profile);
        }
    }

    void AppRequestsCallback(IGraphResult result)
    {
        if (result.Error != null)
        {
            Debug.Log(result.Error);
            return;
        }
        requests.Clear();
        foreach (object item in (List<object>)result.ResultDictionary["data"])
        {
            Dictionary<string, object> requestData = (Dictionary<string, object>)item;
            Dictionary<string, object> from = (Dictionary<string, object>)requestData["from"];

            Request request = new Request();
            request.RequestId = requestData["id"] as string;
            request.Message = requestData["message"] as string;
            request.created_time = requestData["created_time"] as string;
            request.FromID = from["id"] as string;
            request.FromName = from["name"] as string;
            // The request's data field is a JSON string that JsonUtility maps onto RequestData.
            request.RequestData = JsonUtility.FromJson<RequestData>(requestData["data"] as string);
            // The sender is looked up among coPlayers as they stand now; if the friends' answer
            // has not arrived yet, a new profile is built with gender set to male and gets its own
            // picture request.
            request.Sender = FindCoPlayer(request.FromID);
            if (request.Sender == null)
            {
                FacebookProfile sender = new FacebookProfile(request.FromID, request.FromName, Gender.MALE);
                RequestPicture(sender);
                request.Sender = sender;
            }
            requests.Add(request);
        }
    }

    IProfile FindCoPlayer(string profileId)
    {
        return coPlayers.Find(profile => profile.ProfileId == profileId);
    }

    FacebookProfile ProfileFrom(IDictionary<string, object> user)
    {
        object gender;
        // Gender is optional in the answer; a missing value or anything other than "female" gives
        // MALE.
        user.TryGetValue("gender", out gender);
        return new FacebookProfile(user["id"] as string, user["name"] as string, (gender as string) == "female" ? Gender.FEMALE : Gender.MALE);
    }

    void RequestPicture(FacebookProfile profile)
    {
        // Asks for a 128 by 128 square picture; the sprite covers the whole texture with a centred
        // pivot, and ProfilePic stays null if no texture comes back.
        FB.API("/" + profile.ProfileId + "/picture?type=square&height=128&width=128", HttpMethod.GET, (IGraphResult result) =>
        {
            if (result.Texture != null)
            {
                profile.ProfilePic = Sprite.Create(result.Texture, new Rect(0, 0, result.Texture.width, result.Texture.height), new Vector2(0.5f, 0.5f));
            }
        });
    }
}
