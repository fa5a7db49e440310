/*
 * Animates swapping two player boxes, either within one panel or between the main squad and
 * substitute panels, then refreshes the panel entries and reports back. SwapPlayers stores the
 * caller and picks the coroutine by comparing parents. The coroutine then calls the stored user's
 * SwappingDone with true for a cross-panel swap and false otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class SwappableSquadPanelManager : SquadPanelManager
{
    /// <summary>
    /// Holds the caller of the latest SwapPlayers; a new swap replaces it, and each coroutine reads
    /// it only when it finishes.
    /// </summary>
    private ISquadUser user;
    public float swapSpeed = 5;

    internal void SwapPlayers(int playerId1, int playerId2, ISquadUser user)
    {

        this.user = user;
        var box1 = getPlayerBox(playerId1);
        var box2 = getPlayerBox(playerId2);

        if (box1.parent == box2.parent)
        {

            StartCoroutine(SwapWithinPanel(box1, box2));
        }
        else
        {

            StartCoroutine(SwapInterPanel(box1, box2));
        }
    }

    IEnumerator SwapInterPanel(Transform box1, Transform box2)
    {

        var parent1 = box1.parent;
        var parent2 = box2.parent;

        // Layout groups are disabled during the move so they do not snap the boxes back while
        // positions are set by hand. They are re-enabled only after reparenting.
        parent1.GetComponent<VerticalLayoutGroup>().enabled = false;
        parent2.GetComponent<VerticalLayoutGroup>().enabled = false;

        var target1 = box2.position;
        var target2 = box1.position;

        // Each frame moves both boxes by a fraction Time.deltaTime × swapSpeed of the remaining
        // distance, so they slow as they approach. Once box1 is within 0.1, both boxes are snapped
        // to their targets.
        while (Utility.GetDistance(target1, box1.position) > 0.1f)
        {
            box1.position = Vector3.Lerp(box1.position, target1, Time.deltaTime * swapSpeed);
            box2.position = Vector3.Lerp(box2.position, target2, Time.deltaTime * swapSpeed);
            yield return new WaitForEndOfFrame();
        }

        box1.position = target1;
        box2.position = target2;

        // Sibling indexes are read before SetParent, since moving a box into the other panel
        // changes them.
        var sibling1 = box1.GetSiblingIndex();
        var sibling2 = box2.GetSiblingIndex();

        box1.SetParent(parent2);
        box1.SetSiblingIndex(sibling2);
        box2.SetParent(parent1);
        box2.SetSiblingIndex(sibling1);

        parent1.GetComponent<VerticalLayoutGroup>().enabled = true;
        parent2.GetComponent<VerticalLayoutGroup>().enabled = true;

        // Both panels are deselected and refreshed here, before the user is notified.
        DeselectAll(SquadPanelType.MAIN_SQUAD);
        DeselectAll(SquadPanelType.SUBSTITUTE);
        mainTeamInfo.updateEntry();
        substituteInfo.updateEntry();

        user.SwappingDone(true);
    }

    public void UpdateEntries()
    {
        mainTeamInfo.updateEntry();
        substituteInfo.updateEntry();
    }

    IEnumerator SwapWithinPanel(Transform box1, Transform box2)
    {

        box1.parent.GetComponent<VerticalLayoutGroup>().enabled = false;

        var target1 = box2.position;
        var target2 = box1.position;

        while (Utility.GetDistance(target1, box1.position) > 0.1f)
        {
            box1.position = Vector3.Lerp(box1.position, target1, Time.deltaTime * swapSpeed);
            box2.position = Vector3.Lerp(box2.position, target2, Time.deltaTime * swapSpeed);
            yield return new WaitForEndOfFrame();
        }

        box1.position = target1;
        box2.position = target2;

        var sibling1 = box1.GetSiblingIndex();
        var sibling2 = box2.GetSiblingIndex();

        box1.SetSiblingIndex(sibling2);
        box2.SetSiblingIndex(sibling1);

        box1.parent.GetComponent<VerticalLayoutGroup>().enabled = true;

        DeselectAll(SquadPanelType.MAIN_SQUAD);
        DeselectAll(SquadPanelType.SUBSTITUTE);
        mainTeamInfo.updateEntry();
        substituteInfo.updateEntry();

        user.SwappingDone(false);
    }

    public List<IPlayer> getBestEleven()
    {
        return mainTeamInfo.getPlayerList();
    }

    public List<int> getBestElevenIds()
    {
        return mainTeamInfo.getPlayerIdList();
    }

    public List<IPlayer> getSubstituteList()
    {
        return substituteInfo.getPlayerList();
    }
}
