using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The countries with their teams, cities, player names and flags, edited as an asset.
/// </summary>
[CreateAssetMenu(fileName = "CountryData", menuName = "Data/CountryData", order = 1)]
public class CountryData : ScriptableObject
{
    public List<CountryInfos> countryInfos;

    /// <summary>
    /// The flag of the country of that name, or null for a country not in the list.
    /// </summary>
    public Sprite GetCountryFlag(string country)
    {
        foreach (CountryInfos info in countryInfos)
        {
            if (info.countryName == country)
            {
                return info.countryFlag;
            }
        }
        return null;
    }
}
