/*
 * Pairs a card pack with an integer probability weight; the pack is fixed at construction, while
 * the weight can be changed later.
 */
using UnityEngine;
using UnityEngine.UI;

using CoreData;

public class RoulleteItemNew
{
    private CardPack item;
    private int probability;

    public RoulleteItemNew(CardPack item,int probability)
    {
        this.item = item;
        this.probability = probability;
    }

    public CardPack Item
    {
        get
        {
            return item;
        }       
    }

    public int Probability
    {
        get
        {
            return probability;
        }
        set
        {
            probability = value;
        }
    }
}
