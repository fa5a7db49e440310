/*
 * Shows one bracket box with two team slots. It displays team names, or "???" for undecided ids,
 * swaps the slot background sprites, and briefly runs each slot's animators. Awake finds
 * everything through the hierarchy: each name text's parent holds the slot Image, and the box's
 * children 0 and 1, plus their first children, hold the slot and text animators.
 */
using UnityEngine;
using System.Collections;
using CoreData;
using UnityEngine.UI;

public class TournamentMatchBox : MonoBehaviour {

    public Text team1Name;
    public Text team2Name;

    Image team1Image;
    Image team2Image;

    private Animator team1Animator;
    private Animator team2Animator;
    private Animator team1TextAnimator;
    private Animator team2TextAnimator;

    public Sprite normal;
    public Sprite blue;
    public Sprite yellow;

    void Awake(){
        team1Image = team1Name.transform.parent.GetComponent <Image>();
        team2Image = team2Name.transform.parent.GetComponent <Image>();
        team1Animator = transform.GetChild(0).GetComponent<Animator>();
        team2Animator = transform.GetChild(1).GetComponent<Animator>();
        team1TextAnimator = transform.GetChild(0).GetChild(0).GetComponent<Animator>();
        team2TextAnimator = transform.GetChild(1).GetChild(0).GetComponent<Animator>();
    }

    public void SetUIData(Fixture fixture,ITeamManager teamManager){

        // Team 1 is the fixture's home team and team 2 its away team; -1 means the team is not yet
        // known.
        if(fixture.Match.HomeTeamId != -1){
            team1Name.text = teamManager.getTeam(fixture.Match.HomeTeamId).Name;
        }else{
            team1Name.text = "???";
        }

        if(fixture.Match.AwayTeamId != -1){
            team2Name.text = teamManager.getTeam(fixture.Match.AwayTeamId).Name;
        }else{
            team2Name.text = "???";
        }
    }

    public void SetTeam1Sprite(Sprite sprite){
        team1Image.sprite = sprite;
        ScaleToPosition();
    }

    public void SetTeam2Sprite(Sprite sprite){
        team2Image.sprite = sprite;
        ScaleToPosition();
    }

    public void AnimateTeam1(){
        StartCoroutine(TeamName1Animation());
    }

    public void AnimateTeam2(){
        StartCoroutine(TeamName2Animation());
    }

    /// <summary>
    /// Both animators run for half a second and are then disabled, which freezes them wherever they
    /// are at that moment.
    /// </summary>
    IEnumerator TeamName1Animation(){
         team1Animator.enabled = true;
         team1TextAnimator.enabled = true;
         yield return new WaitForSeconds(0.5f);
         team1Animator.enabled = false;
         team1TextAnimator.enabled = false;
    }

    IEnumerator TeamName2Animation(){
        team2Animator.enabled = true;
        team2TextAnimator.enabled = true;
        yield return new WaitForSeconds(0.5f);
        team2Animator.enabled = false;
        team2TextAnimator.enabled = false;
    }

    /// <summary>
    /// Lerps local scale from zero to one over two seconds of frame time, so after 0.5 s the scale
    /// is 0.25. The loop stops once elapsed time reaches 2 s, so the last value set can be just
    /// under 1.
    /// </summary>
    IEnumerator ScaleToPosition(){
        float elapsedTime = 0;
        float time = 2f;
        while (elapsedTime < time) {
            transform.localScale = Vector3.Lerp (new Vector3(0f,0f,0f),new Vector3(1f,1f,1f), (elapsedTime / time));
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
    }
}
