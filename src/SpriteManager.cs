using UnityEngine;

/// <summary>
/// The sprites many screens share: currency and role icons and the country flags. It is made once
/// with the game's first scene and kept across scenes.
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

    public CountryData countryData;

    void Awake()
    {
        if (spriteManager == null)
        {
            spriteManager = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary>
    /// The flag of the country of that name, or null for a country the data does not hold.
    /// </summary>
    public Sprite GetCountryFlag(string country)
    {
        return countryData.GetCountryFlag(country);
    }
}
