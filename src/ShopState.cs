/*
 * Which shop section is shown: the default view, or coin, Pechanium, energy or card.
 */
using UnityEngine;

public enum ShopState
{
    DEFAULT,
    COIN,
    PECHANIUM,
    ENERGY,
    CARD,

}
