/*
 * Serializable pair that links a player id to that player's initial rating.
 */
using UnityEngine;
using System;

[Serializable]
internal struct PlayerRatings
{
    public int playerId;
    public int initialRating;

}
