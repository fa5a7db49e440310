/*
 * Plays a high-five between the fielder whose IamTheMan flag is set and that fielder's neighbour
 * in the fielder array. HighFiveRoutin starts the coroutine, which finds the pair, waits 0.4 s,
 * moves the neighbour beside the first fielder, halts both navigation agents, turns them to face
 * each other and fires the highFive trigger on both animators. Start must have fetched the fielder
 * array before the routine runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class FielderPseudoCutScene : MonoBehaviour {

    NavMeshAgent agent1;
    NavMeshAgent agent2;

    Animator theAnimator;
    Animator closestAnimator;
    private static readonly int animHighFive = Animator.StringToHash("highFive");
    Fielder[] fielders;
    Fielder theMan;
    Fielder closestMan;
    FielderManager fielderManager;

	// Use this for initialization
	void Start () {
        fielderManager = RunTimeData.instance.FielderManager;
        fielders = fielderManager.getAllFielders();
    }
	
    public void HighFiveRoutin()
    {
        StartCoroutine(GoAndHighFiveRoutine());
    }

    private IEnumerator GoAndHighFiveRoutine()
    {
        // The neighbour is the next fielder in the array, or the previous one when the flagged
        // fielder is last.
        GetClosestFielder(fielders);

        theAnimator = theMan.GetComponent<Animator>();
        closestAnimator = closestMan.GetComponent<Animator>();
        agent1 = theAnimator.GetComponent<NavMeshAgent>();
        agent2 = closestAnimator.GetComponent<NavMeshAgent>();

        yield return new WaitForSeconds(0.4f);
        // The neighbour is placed 0.75 units toward x = 0 from the flagged fielder, so a fielder
        // at x 12 gets a partner at 11.25.
        if(theMan.transform.position.x > 0)
        {
            closestMan.transform.position = new Vector3(theMan.transform.position.x - 0.75f, theMan.transform.position.y, theMan.transform.position.z);
        }
        else
        {
            closestMan.transform.position = new Vector3(theMan.transform.position.x + 0.75f, theMan.transform.position.y, theMan.transform.position.z);
        }
        
        // Each agent's destination is set to its own position so neither walks off during the
        // animation.
        agent1.SetDestination(agent1.transform.position);
        agent2.SetDestination(agent2.transform.position);

        theMan.transform.LookAt(closestMan.transform);
        closestMan.transform.LookAt(theMan.transform);

        StartAnimation();
    }

    private void StartAnimation()
    {

        theAnimator.SetTrigger(animHighFive);
        closestAnimator.SetTrigger(animHighFive);

    }

    void StopAnimation()
    {
        theAnimator.Stop();
        closestAnimator.Stop();

    }

    void GetClosestFielder(Fielder[] fielders)
    {
        int length = fielders.Length;
        for (int i = 0; i < length; i++)
        {
            if(fielders[i].IamTheMan == true)
            {
                theMan = fielders[i];
                if (i >= 0 && i < length - 1)
                {
                    closestMan = fielders[i + 1];
                } 
                else
                {
                    closestMan = fielders[i - 1];
                }
                break;
            }
        }
    }
}
