/*
 * Drives the achievements screen, which shows four achievements per page from the game
 * controller's achievement lists. The left and right buttons change the page index, play a slide
 * animation on the holder panel and, near the end of the animation, refill the four child panels
 * and the page label. The scene also registers itself as the back-button subscriber, so Escape and
 * the on-screen back button both return to the home scene.
 */
using CoreData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class AchievementSceneController : MonoBehaviour, IBackButtonSubscriber
{
    public GameObject holderPanel;
    public Button leftButton;
    public Button rightButton;
    public Button backButton;
    public Button gpgsButton;
    public Text pageNumberText;
    public AchievementData achievementData;
    
    /// <summary>
    /// Filled in InitPanels from the first four children of holderPanel, each of which must carry
    /// an AchievementPanel.
    /// </summary>
    private AchievementPanel[] panel = new AchievementPanel[4];
    private List<Achievement> achievement;
    private List<AchievementInfo> achievementInfos;
    private int pageNumber = 0;
    private bool isRight;
    private Animator holderPanelAnim;
    private GameController controller;
    void Awake()
    {
        // Fetched in Awake so it is ready when Start runs InitPanels.
        controller = GameController.Controller();       
    }
    void Start()
    {
        InitPanels();
        BackButtonController.backController.AddSubscriber(this);
        gpgsButton.onClick.AddListener(() => {
            controller.GoToGoogleAchievements();
        });
    }
    
    private void InitPanels() {
        for (int i = 0; i < panel.Length; i++) {
            panel[i] = holderPanel.transform.GetChild(i).GetComponent<AchievementPanel>();
        }
        holderPanelAnim = holderPanel.GetComponent<Animator>();
        
        leftButton.onClick.AddListener(()=> {
            LeftButton();
        });
        
        rightButton.onClick.AddListener(()=> {
            RightButton();
        });
        
        backButton.onClick.AddListener(() => {
            controller.GoToHomeScene();
        });
        
        achievement = controller.DataManager.AchievementController.AllAchievments;
        achievementInfos = controller.DataManager.AchievementController.AchievmentCollection.AchievementInfos;
        
        SetAchievementValues();
    }
    
    private void RightButton() {
        pageNumber += 1;
        leftButton.interactable = !(pageNumber == 0);//if page on is zero, left is interactable false
        // Pages run from 0 to 12, matching the 13 pages shown in the page label.
        rightButton.interactable = !(pageNumber == 12);//if page is 12, right is interactable false
        StartCoroutine(MovingPanel("right"));
    }
    
    private void LeftButton() {
        pageNumber -= 1;
        leftButton.interactable = !(pageNumber == 0);//if page on is zero, left is interactable false
        rightButton.interactable = !(pageNumber == 12);//if page is 12, right is interactable false
        StartCoroutine(MovingPanel("left"));
    }
    
    IEnumerator MovingPanel(string direction) {
        holderPanelAnim.SetTrigger(direction);
        // The short wait lets the animator enter the triggered state before normalizedTime is
        // read; content swaps only once layer 0 reaches 95 percent, so new achievements appear
        // near the end of the slide.
        yield return new WaitForSeconds(0.1f);
        while (holderPanelAnim.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.95f)
            yield return new WaitForEndOfFrame();
        SetAchievementValues();
        UpdatePageNumber();
    }
    
    
    private void SetAchievementValues() {
        for (int i = 0; i < 4; i++) {
            // Maps page and slot to a list index, e.g. page 2, slot 3 gives 2 * 4 + 3 = 11; slots
            // past the end of the list are hidden.
            int a = pageNumber * 4 + i;
            if (a >= achievement.Count) {
                panel[i].gameObject.SetActive(false);
            } else {
                if (!panel[i].gameObject.activeInHierarchy) {
                    panel[i].gameObject.SetActive(true);
                }
                // achievementInfos is read with the same index, so it must be at least as long as
                // the achievement list and in the same order.
                panel[i].SetValue(achievement[a], achievementInfos[a], controller.DataManager.AchievementController.GetAchEventStatus(achievement[a].achEvent));
            }
        }
    }
    
    private void UpdatePageNumber() {
        pageNumberText.text = (pageNumber + 1) + "/13";
    }
    
    public void BackPressed()
    {
        controller.GoToHomeScene();
    }
}
