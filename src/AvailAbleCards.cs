/*
 * Splits the match's selected cards into batting or bowling sets by card type, reading the first
 * three slots of the configured array. Both getters fill and return the same lastReturendCards
 * array, so each call overwrites what an earlier caller holds. Slots that are empty or hold the
 * other kind of card come back null.
 */
using UnityEngine;

public class AvailAbleCards : MonoBehaviour {

    private Card[] selectedCards;

    private Card[] lastReturendCards;

    void Awake () {
        selectedCards = GameController.Controller().DataManager.MatchConfig.selectedCards;

        lastReturendCards = new Card[3];

        for (int i = 0; i < 3; i++) {
            lastReturendCards[i] = null;
        }
    }

    public Card[] GetBattingCards () {
        for (int i = 0; i < 3; i++) {
            if (selectedCards[i] == null) {
                lastReturendCards[i] = null;
                continue;
            }

            CardType type = selectedCards[i].GetCardType();

            if (type == CardType.BATTING_CARD || type == CardType.TEAM_CARD_BATTING) {
                lastReturendCards[i] = selectedCards[i];
            }
            else {
                lastReturendCards[i] = null;
            }
        }

        return lastReturendCards;
    }

    public Card[] GetBowlingCards () {
        for (int i = 0; i < 3; i++) {
            if (selectedCards[i] == null) {
                lastReturendCards[i] = null;
                continue;
            }

            CardType type = selectedCards[i].GetCardType ();

            if (type == CardType.BOWLING_CARD || type == CardType.TEAM_CARD_BOWLING) {
                lastReturendCards[i] = selectedCards[i];
            }
            else {
                lastReturendCards[i] = null;
            }
        }

        return lastReturendCards;
    }

    #region Card Consumption

    public void CardConsumed (int index) {
        // Clears the slot in the shared selectedCards array, so every later getter call returns
        // null at this index.
        selectedCards[index] = null;
    }

    #endregion Card Consumption
}
