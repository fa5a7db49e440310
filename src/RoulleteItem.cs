/*
 * Reward kinds: coins, energy, three tiers of card, or Pechanium.
 */
using UnityEngine;

public enum RoulleteItem
{
    Coin,
    Energy,
    BronzeCard,
    SilverCard,
    GoldCard,
    Pechanium
}
