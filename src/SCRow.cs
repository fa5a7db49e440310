/*
 * Holds a scorecard row's player name, score text and icon references.
 */
using UnityEngine;
using UnityEngine.UI;

public class SCRow : MonoBehaviour
{
    public Text playerName;
    public Text score;
    public Image icon;
}
