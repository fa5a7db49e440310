/*
 * Builds the fixed batting and bowling combo lists once, in the constructor, and hands out the
 * list for the requested side.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComboCollection
{
    List<Combo> battingCombos;
    List<Combo> bowlingCombos;

    public ComboCollection()
    {
        PopulateCombos();
    }

    /// <summary>
    /// Patterns use the characters ComboManager.GetChar produces, one per ball. Every pattern is
    /// three long and unique within its list, so at most one combo can match a given history.
    /// </summary>
    void PopulateCombos()
    {
        battingCombos = new List<Combo>();
        battingCombos.Add(new Combo("Good Runner!", "123", 5));
        battingCombos.Add(new Combo("Lazy Runner!", "000", 5));
        battingCombos.Add(new Combo("Hard Runner", "222", 6));
        battingCombos.Add(new Combo("Insane Runner", "333", 7));
        battingCombos.Add(new Combo("Big Six", "666", 10));
        battingCombos.Add(new Combo("Big Four", "444", 10));
        bowlingCombos = new List<Combo>();
        bowlingCombos.Add(new Combo("Hattrick!", "WWW", 5));
        bowlingCombos.Add(new Combo("Dot Master!", "000", 5));
        bowlingCombos.Add(new Combo("Miser!", "111", 5));
    }

    /// <summary>
    /// Returns the stored list itself, so any change a caller makes to it persists.
    /// </summary>
    public List<Combo> GetCombos(bool isBatting)
    {
        if (isBatting)
            return battingCombos;
        
        return bowlingCombos;
    }
}
