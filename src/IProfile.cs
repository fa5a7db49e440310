/*
 * Read-only profile identity: id, name, gender and picture sprite.
 */
using UnityEngine;

public interface IProfile
{
    string ProfileId{ get; }
    string Name{ get; }
    Gender Gender{ get; }
    Sprite ProfilePic{ get; }
}
