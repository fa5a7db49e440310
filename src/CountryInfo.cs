/*
 * Shows one country: Awake finds the flag Image in child 0 and the name Text in child 1, and
 * SetInfos stores and displays the name and loads its flag from SpriteManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountryInfo: MonoBehaviour
{
    Image flag; 
    Text countryNameTxt;
    string countryName;
    public string CountryName {

        get {
            return countryName;
        }
    }


    private void Awake()
    {
        flag = transform.GetChild(0).GetComponent<Image>();
        countryNameTxt = transform.GetChild(1).GetComponent<Text>();
    }

    

    public void SetInfos(string str) {
        countryName = str;
        countryNameTxt.text = str;
        flag.sprite = SpriteManager.spriteManager.GetCountryFlag(str);

    }
}
