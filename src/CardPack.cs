/*
 * Base shop item that adds a cost string, description, currency and sprite to ItemPack, all
 * read-only from outside; subclasses fill these protected fields in their constructors.
 */
using UnityEngine;

public class CardPack : ItemPack
{
    protected string cost; 
    protected string description;
    protected Currency currency;
    protected Sprite itemSprite;

    public CardPack() : base()
    {
        
    }

    public Sprite ItemSprite
    {
        get
        {
            return itemSprite;
        }
    }

    public Currency Currency
    {
        get
        {
            return currency;
        }
    }

    public string Description
    {
        get
        {
            return description;
        }
    }

    public string Cost
    {
        get
        {
            return cost;
        }
    }

    /// <summary>
    /// Consuming a plain pack has no effect; each subclass overrides this with its reward.
    /// </summary>
    public override void ConsumeItem()
    {

    }
}
