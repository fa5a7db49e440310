/*
 * Holds the manager's currency totals and card collection as serialized fields; the constructor
 * sets the starting coins and pechanium and gives each inventory its own new, empty
 * CardCollection.
 */
using System;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// The manager's wallet: coins, pechanium and the booster cards owned.
    /// </summary>
    [Serializable]
    public class Inventory
    {
        [SerializeField]
        private int totalCoin;
        [SerializeField]
        private int totalPechanium;
        [SerializeField]
        private CardCollection cardCollection;

        public Inventory(int coin, int pechanium)
        {
            totalCoin = coin;
            totalPechanium = pechanium;
            cardCollection = new CardCollection();
        }

        public int TotalCoin
        {
            get { return totalCoin; }
            set { totalCoin = value; }
        }

        public int TotalPechanium
        {
            get { return totalPechanium; }
            set { totalPechanium = value; }
        }

        /// <summary>
        /// Read-only, so callers change the cards inside the collection instead of swapping the
        /// collection itself.
        /// </summary>
        public CardCollection CardCollection
        {
            get { return cardCollection; }
        }
    }
}
