using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's Facebook profile, his friends who play, and the requests they sent him.
/// </summary>
public class FacebookProfileHandler
{
    public void ConstructFBDataToObject() { throw new System.NotImplementedException(); }
    public void constructAppRequests() { throw new System.NotImplementedException(); }
    public List<IProfile> GetCoPlayers() { throw new System.NotImplementedException(); }
    public List<Request> GetRequests() { throw new System.NotImplementedException(); }
    public void RemoveRequest(string requestId) { throw new System.NotImplementedException(); }
    public IProfile getMyProfile() { throw new System.NotImplementedException(); }
    public Sprite getMyProfilePicture() { throw new System.NotImplementedException(); }
}
