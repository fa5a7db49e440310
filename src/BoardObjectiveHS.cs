/*
 * Shows the board's current season objectives in a fixed set of ObjectiveItem slots, or a
 * placeholder text when there are none. Start runs Initiate once, and Initiate is public and
 * re-reads the objectives on every call, so it can also refresh the panel later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoardObjectiveHS : MonoBehaviour {

    public List<ObjectiveItem> objectiveList;
    GameController gameController;
    BoardOfDirectors boardOfDirectors;
    List<SeasonGoals> goalList;
    public GameObject text;
    public GameObject border1;
    public GameObject border2;

    void Awake()
    {
        gameController = GameController.Controller();
        boardOfDirectors = gameController.DataManager.BoardOfDirectors;
    }

    private void Start() 
    {
        Initiate();    
    }

    public void Initiate()
    {
        // A null objective list selects the empty state. A non-null list is read by slot index, so
        // it needs at least objectiveList.Count entries.
        if(GameController.Controller().DataManager.BoardOfDirectors.GetCurrentObjectives() != null)
        {
            goalList = new List<SeasonGoals>();
            goalList = GameController.Controller().DataManager.BoardOfDirectors.GetCurrentObjectives();

            for (int i = 0; i < objectiveList.Count; i++)
            {         
                text.SetActive(false); 
                border1.SetActive(true);
                border2.SetActive(true);             
                objectiveList[i].ShowItem(); 
                objectiveList[i].SetItem(goalList[i]);   
            }
        }
        else
        {
            for(int i=0; i<objectiveList.Count; i++)
            {
                objectiveList[i].Hide();
                text.SetActive(true);
                border1.SetActive(false);
                border2.SetActive(false);
            }
        }
    }
}
