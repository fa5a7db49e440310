using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one roulette slot view, with children found by index: 0 is the selection highlight, 1 is
/// the item icon and 2 is the quantity text. SetImage loads the icon from Resources under
/// "_merchandise/" plus the card pack's name, so the sprite file must match that name.
/// </summary>
public class RouleteItemInfo : MonoBehaviour
{

    private Image itemImage;
    private Text itemQuantity;
    private Image selectImage;
    // Use this for initialization
    void Awake()
    {
        itemImage = transform.GetChild(1).GetComponent<Image>();
        itemQuantity = transform.GetChild(2).GetComponent<Text>();
        selectImage = transform.GetChild(0).GetComponent<Image>();
    }

    public void DeselectImage()
    {
        selectImage.gameObject.SetActive(false);
    }

    public void SetImage(CardPack item)
    {
        itemImage.sprite = Resources.Load<Sprite>("_merchandise/" + item.Name);
    }

    public void SetQuantity(int str)
    {
        itemQuantity.text = str.ToString();
    }

    public void EnableSelectedImage()
    {
        selectImage.gameObject.SetActive(true);
    }

    public void DisableSelectedImage()
    {
        selectImage.gameObject.SetActive(false);
    }
}
