/*
 * One scorecard row: a name, performance text, text colour, and an animation value stored as an
 * int.
 */
using UnityEngine;



public struct ScoreCardSinglePlayer
{
    public string name;
    public string performance;

    public Color textColor;

    public int animName;
}
