/*
 * Raises BoughtAmount on randomly drawn cards in the player's collection when a pack or roulette
 * prize is consumed. The constructor fills the inherited CardPack fields and the draw count;
 * ConsumeItem chooses the tier list, then draws.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoostCardUnique : CardPack
{
    /// <summary>
    /// Number of draws; from 4 upward they come only from a fixed set of positions.
    /// </summary>
    private int cardToGive;

    public BoostCardUnique(string name, int quantity, string cost, string description, Currency currencyType, int cardToGive)
        : base()
    {
        this.imagePath = string.Empty;
        this.name = name;
        this.quantity = quantity;
        this.description = description;
        this.cost = cost;
        this.currency = currencyType;
        this.cardToGive = cardToGive;
    }

    /// <summary>
    /// The tier is chosen by exact name: a bronze or silver pack, or the merchandise roulette's
    /// bronze or silver card; any other name falls through to the gold cards.
    /// </summary>
    public override void ConsumeItem()
    {
        List<Card> cards;
        if (name == "Bronze Pack" || name == "BronzeCard")
        {
            cards = GameController.Controller().DataManager.GamePlayer.Inventory.CardCollection.BroonzeCards;
        }
        else if (name == "Silver Pack" || name == "SilverCard")
        {
            cards = GameController.Controller().DataManager.GamePlayer.Inventory.CardCollection.SilverCards;
        }
        else
        {
            cards = GameController.Controller().DataManager.GamePlayer.Inventory.CardCollection.GoldCards;
        }

        // Each draw picks any index uniformly, so the same card can gain several copies.
        if (cardToGive < 4)
        {
            for(int i = 0; i < cardToGive; i++)
                cards[Random.Range(0, cards.Count)].BoughtAmount += 1;
        }
        else
        {
            List<int> cardIndex = new List<int>();
            // Integer Random.Range excludes its maximum, so the pool is index 0, index 2 or 3, and
            // index 5; the tier list needs at least six cards.
            cardIndex.Add(Random.Range(0, 1));
            cardIndex.Add(Random.Range(2, 4));
            cardIndex.Add(Random.Range(5, 6));
            for (int i = 0; i < cardIndex.Count; i++)
                Debug.Log(cardIndex[i]);
            
            for (int i = 0; i < cardToGive; i++)
                cards[cardIndex[Random.Range(0, cardIndex.Count)]].BoughtAmount += 1;
        }
    }
}
