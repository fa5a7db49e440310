/*
 * Maps each country's enum name to a jersey colour set in the inspector, and exposes the table
 * through a static instance. Awake fills the dictionary before publishing instance, so GetColor
 * works once this object has woken.
 */
using System.Collections.Generic;
using UnityEngine;

public class JerseyColor : MonoBehaviour {

	public Color bangladesh;
    public Color pakistan;
    public Color india;
    public Color srilanka;
    public Color westIndies;
    public Color southAfrica;
    public Color newZeeland;
    public Color england;
    public Color australia;
    public Color zimbabuwae;
    public Color scotland;
    public Color ireland;
    public Color afganistan;
    public Color canada;
    public Color hongKong;
    public Color netherlands;
    public Color oman;
    public Color uae;

    public static JerseyColor instance;

    Dictionary<string, Color> countryColorMapping;

    void Awake()
    {
        // Keys are enum member names as strings, so callers pass values such as
        // CoreData.Country.INDIA.ToString() rather than display names.
        countryColorMapping = new Dictionary<string, Color>();

        countryColorMapping.Add(CoreData.Country.BANGLADESH.ToString(), bangladesh);
        countryColorMapping.Add(CoreData.Country.PAKISTAN.ToString(), pakistan);
        countryColorMapping.Add(CoreData.Country.INDIA.ToString(), india);
        countryColorMapping.Add(CoreData.Country.SRILANKA.ToString(), srilanka);
        countryColorMapping.Add(CoreData.Country.WESTINDIES.ToString(), westIndies);
        countryColorMapping.Add(CoreData.Country.SOUTHAFRICA.ToString(), southAfrica);
        countryColorMapping.Add(CoreData.Country.NEWZEALAND.ToString(), newZeeland);
        countryColorMapping.Add(CoreData.Country.ENGLAND.ToString(), england);
        countryColorMapping.Add(CoreData.Country.AUSTRALIA.ToString(), australia);
        countryColorMapping.Add(CoreData.Country.ZIMBABWE.ToString(), zimbabuwae);
        countryColorMapping.Add(CoreData.Country.SCOTLAND.ToString(), scotland);
        countryColorMapping.Add(CoreData.Country.IRELAND.ToString(), ireland);
        countryColorMapping.Add(CoreData.Country.AFGANISTAN.ToString(), afganistan);
        countryColorMapping.Add(CoreData.Country.CANADA.ToString(), canada);
        countryColorMapping.Add(CoreData.Country.HONGKONG.ToString(), hongKong);
        countryColorMapping.Add(CoreData.Country.NETHERLANDS.ToString(), netherlands);
        countryColorMapping.Add(CoreData.Country.OMAN.ToString(), oman);
        countryColorMapping.Add(CoreData.Country.UAE.ToString(), uae);

        // Assigned last, so instance is never seen with an empty table; a later JerseyColor
        // replaces the earlier one.
        instance = this;
    }

    /// <summary>
    /// The Dictionary indexer throws KeyNotFoundException for a name not in the table.
    /// </summary>
    public Color GetColor(string countryName)
    {
        return countryColorMapping[countryName];
    }
}
