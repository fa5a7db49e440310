/*
 * Shows the world ranking in existing rows, then scrolls down row by row until the player's team
 * comes into view. Continue, the HUD back button and the back subscription all return to the
 * stadium home. Rows are matched to ranks by index, so allTeams needs at least as many children as
 * the list has teams.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class WorldRanking : MonoBehaviour, IBackButtonSubscriber
{
    public GameObject allTeams;
    List<WorldRankRow> worldRankRows;
    GameController controller;
    IDivisionManager divisionManager;
    public RectTransform contentPanel;
    public RectTransform scrollRect;
    List<Transform> target;
    int playerIndex;
    public Button continueButton;

    private void Awake()
    {
        controller = GameController.Controller();
        divisionManager = controller.DataManager.DivisionManager;
    }

    void Start()
    {
        worldRankRows = new List<WorldRankRow>();
        target = new List<Transform>();
        for (int i = 0; i < allTeams.transform.childCount; i++)
        {
            worldRankRows.Add(allTeams.transform.GetChild(i).GetComponent<WorldRankRow>());
        }

        List<IPreTeam> worldRankList = divisionManager.GetWorldRankList();
        for (int i = 0; i < worldRankList.Count; i++)
        {
            worldRankRows[i].ShowInfo(worldRankList[i], i + 1);
        }

        // Collects rows from the top down to and including the player's row. If the player's team
        // is absent, every row is collected and the scroll ends on the last one.
        for(int i = 0; i < worldRankList.Count; i++)
        {
            target.Add(worldRankRows[i].gameObject.transform);
            if (worldRankList[i].TeamId == GameController.Controller().DataManager.GamePlayer.TeamId) {
                break;
            }
        }

        BackButtonController.backController.AddSubscriber(this);
        StartCoroutine(SnapToPosition(target));
        continueButton.onClick.AddListener(() => {
            controller.GoToStadiumHomeNew();
        });
        NewHud.GetHud().BackButton.onClick.AddListener(() => {
            controller.GoToStadiumHomeNew();
        });

    }

    IEnumerator SnapToPosition(List<Transform> targetPos)
    {
        for (int i = 0; i < targetPos.Count; i++)
        {
            // Shifts the content by the row's offset from it in the scroll view's local space,
            // bringing that row to the view's reference point. Stepping through each earlier row
            // 0.05 seconds apart makes this look like a scroll.
            contentPanel.anchoredPosition = (Vector2)scrollRect.transform.InverseTransformPoint(contentPanel.position)
                - (Vector2)scrollRect.transform.InverseTransformPoint(targetPos[i].position);
            yield return new WaitForSeconds(0.05f);
        }
    }

    public void BackPressed()
    {
        controller.GoToStadiumHomeNew();
    }
}
