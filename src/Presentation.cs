/*
 * Shows the on-screen result of each ball in the minigame: run badges, four and six animations, a
 * dismissal scorecard and a not-out celebration card. Awake caches the Text fields and the run
 * badge by child index, so each Show method only writes values and toggles objects. Each Show
 * method first hides the sure-six meter, and Reset hides the result panels and particles and
 * brings the meter back before the next ball.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Presentation: MonoBehaviour,IPresentation {
    public GameObject fourSixGO;
    public GameObject outGo;
    public GameObject celebrationGO;
    public GameObject sureSixMeter;
    public GameObject comboPanel;
    public Sprite noRunSprite;
    public Sprite oneSprite;
    public Sprite twoSprite;
    public Sprite threeSprite;
    public GameObject fourParticle;
    public GameObject sixParticle;
    public GameObject outParticle;
    public Animator fourAnim;
    public Animator sixAnim;
    Text playerName;
    Text runs;
    Text ballsFaced;
    Text bowler;
    Text four;
    Text six;
    Text bowlerInfo;
    Text celebrationPlayerName;
    Text numberSix;
    Text numberFour;
    Text totalRun;
    Text totalBall;

    Image singlesSprite;
    Animator singlesSpriteAnim;

    void Awake()
    {
        InitializeOutUI();
        InitializeCelebrationUI();
        // The run badge is the third child of fourSixGO's parent, a sibling of fourSixGO rather
        // than one of its children, so reordering that hierarchy breaks both lookups.
        singlesSprite = fourSixGO.transform.parent.GetChild(2).GetComponent<Image>();
        singlesSpriteAnim = fourSixGO.transform.parent.GetChild(2).GetComponent<Animator>();
    }
    void InitializeCelebrationUI()
    {
        // The card's Text fields sit under its first child in the order name, sixes, fours, runs,
        // balls, and ShowCelebration writes to them by that order.
        celebrationPlayerName = celebrationGO.transform.GetChild(0).GetChild(0).GetComponent<Text>();
        numberSix = celebrationGO.transform.GetChild(0).GetChild(1).GetComponent<Text>();
        numberFour = celebrationGO.transform.GetChild(0).GetChild(2).GetComponent<Text>();
        totalRun = celebrationGO.transform.GetChild(0).GetChild(3).GetComponent<Text>();
        totalBall = celebrationGO.transform.GetChild(0).GetChild(4).GetComponent<Text>();
    }

    void InitializeOutUI()
    {
        // Child 1 holds bowler name and figures, child 2 batsman name, runs and balls, child 3 the
        // four and six counts at indices 1 and 2.
        playerName = outGo.transform.GetChild(2).GetChild(0).GetComponent<Text>();
        runs = outGo.transform.GetChild(2).GetChild(1).GetComponent<Text>();
        ballsFaced = outGo.transform.GetChild(2).GetChild(2).GetComponent<Text>();
        bowler = outGo.transform.GetChild(1).GetChild(0).GetComponent<Text>();
        four = outGo.transform.GetChild(3).GetChild(1).GetComponent<Text>();
        six = outGo.transform.GetChild(3).GetChild(2).GetComponent<Text>();
        bowlerInfo = outGo.transform.GetChild(1).GetChild(1).GetComponent<Text>();
    }

    public void ShowFour() {
        sureSixMeter.SetActive (false);
        fourSixGO.SetActive (true);
        StartCoroutine (ShowingFourSix(fourAnim));
    }

    public void ShowOut(Minigame.Batsman batsman , Minigame.Bowler bowler) {
        sureSixMeter.SetActive (false);
        comboPanel.SetActive (false);
        outGo.SetActive (true);
        playerName.text = batsman.name;
        runs.text = batsman.runTaken.ToString();
        ballsFaced.text = "(" + batsman.ballFaced + ")";
        this.bowler.text = bowler.name;
        four.text = batsman.four.ToString();
        six.text =batsman.six.ToString();
        // Figures read wickets then runs conceded, so 2 wickets for 18 runs shows "2 - 18".
        bowlerInfo.text = bowler.wicketTakens + " - " + bowler.runGiven;
        outParticle.SetActive (true);
    }

    public void ShowSix() {
        sureSixMeter.SetActive (false);
        fourSixGO.SetActive (true);
        StartCoroutine (ShowingFourSix(sixAnim));
    }

    public void ShowOne() {
        sureSixMeter.SetActive (false);
        fourSixGO.SetActive (true);
        // The four run badges share one Image and differ only in sprite; "show" replays the badge
        // animation, and Reset fires "hidden" to put it away.
        singlesSprite.sprite = oneSprite;
        singlesSpriteAnim.SetTrigger("show");
    }

    public void ShowTwo() {
        sureSixMeter.SetActive (false);
        fourSixGO.SetActive (true);
        singlesSprite.sprite = twoSprite;
        singlesSpriteAnim.SetTrigger("show");
    }

    public void ShowThree() {
        sureSixMeter.SetActive (false);
        fourSixGO.SetActive (true);
        singlesSprite.sprite = threeSprite;
        singlesSpriteAnim.SetTrigger("show");
    }

    public void ShowNoRun() {
        sureSixMeter.SetActive (false);
        fourSixGO.SetActive (true);
        singlesSprite.sprite = noRunSprite;
        singlesSpriteAnim.SetTrigger("show");
    }

    public void ShowCelebration(Minigame.Batsman batsman) {
        sureSixMeter.SetActive (false);
        comboPanel.SetActive (false);
        celebrationGO.SetActive (true);
        celebrationPlayerName.text = batsman.name;
        numberSix.text = "6s : " + batsman.six;
        numberFour.text = "4s : " + batsman.four;
        // The asterisk marks the batsman not out, so 45 runs off 30 balls reads "45*" and "(30)".
        totalRun.text = batsman.runTaken + "*";
        totalBall.text = "(" + batsman.ballFaced + ")";
    }

    /// <summary>
    /// The comboPanel hidden by ShowOut and ShowCelebration is not switched back on here.
    /// </summary>
    public void Reset() {
        fourSixGO.SetActive (false);
        outGo.SetActive (false);
        celebrationGO.SetActive (false);
        sureSixMeter.SetActive (true);
        fourParticle.SetActive (false);
        sixParticle.SetActive (false);
        outParticle.SetActive (false);
        singlesSpriteAnim.SetTrigger("hidden");
    }

    /// <summary>
    /// The object is switched on before the trigger so its Animator can react, kept on for
    /// Waitings.WAIT_TWO, then switched off; fourSixGO itself stays active until Reset.
    /// </summary>
    private IEnumerator ShowingFourSix(Animator anim) {
        anim.gameObject.SetActive (true);
        anim.SetTrigger ("play");
        yield return Waitings.WAIT_TWO;
        anim.gameObject.SetActive (false);
    }
}
