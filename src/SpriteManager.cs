using UnityEngine;

/// <summary>
/// The sprites many screens share: currency and role icons and the country flags.
/// </summary>
public class SpriteManager : MonoBehaviour
{
    public static SpriteManager spriteManager;

    public Sprite Coin;
    public Sprite Pechanium;
    public Sprite BatsmanIcon;
    public Sprite BowlerIcon;
    public Sprite AllRounderIcon;
    public Sprite keeperIcon;

    public Sprite GetCountryFlag(string country) { throw new System.NotImplementedException(); }
}
