using UnityEngine;

/// <summary>
/// A Facebook user as the game shows him: the player himself or a friend who plays.
/// </summary>
public class FacebookProfile : IProfile
{
    private string profileId;
    private string name;
    private Gender gender;
    private Sprite profilePic;

    public FacebookProfile(string profileId, string name, Gender gender)
    {
        this.profileId = profileId;
        this.name = name;
        this.gender = gender;
    }

    public string ProfileId
    {
        get { return profileId; }
    }

    public string Name
    {
        get { return name; }
    }

    public Gender Gender
    {
        get { return gender; }
    }

    /// <summary>
    /// Null until the picture arrives.
    /// </summary>
    public Sprite ProfilePic
    {
        get { return profilePic; }
        set { profilePic = value; }
    }
}
