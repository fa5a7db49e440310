using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A pechanium pack's row in the shop: amount, price and the buy button.
/// </summary>
public class IAPItemRow : MonoBehaviour
{
    Image itemImage;
    Text itemQuantity;
    Text itemCost;
    Text itemDescription;
    Button buyButton;
    IAPItem iapItem;

    void Awake()
    {
        InitializeUI();
    }

    void Start()
    {
        buyButton.onClick.AddListener(() =>
        {
            IAPController.instance.BuyProduct(iapItem);
        });
    }

    void InitializeUI()
    {
        // Same layout as the other shop rows: 0 holds image, quantity and price; 1 the
        // description; 2 the buy button.
        itemImage = transform.GetChild(0).GetChild(0).GetComponent<Image>();
        itemQuantity = transform.GetChild(0).GetChild(1).GetComponent<Text>();
        itemCost = transform.GetChild(0).GetChild(2).GetComponent<Text>();
        itemDescription = transform.GetChild(1).GetComponent<Text>();
        buyButton = transform.GetChild(2).GetComponent<Button>();
    }

    public void GenerateRow(IAPItem item, Currency currency)
    {
        iapItem = item;
        if (currency == Currency.PECHANIUM)
        {
            itemImage.sprite = SpriteManager.spriteManager.Pechanium;
        }
        else
        {
            itemImage.sprite = SpriteManager.spriteManager.Coin;
        }
        itemQuantity.text = item.Quantity.ToString();
        itemCost.text = item.Cost;
        itemDescription.text = item.Description;
    }
}
