/*
 * Plays short animations for simulated balls: duck, four, six, out, over end and a singles run,
 * with matching sounds and a brief paper-fall particle effect on boundaries. Duck, four, six and
 * out start only when the duck animator's current state has finished (normalizedTime >= 1), so a
 * new scene is skipped while that one is still playing. The singles run checks player1's animator
 * instead.
 */
using UnityEngine;
using System.Collections;

public class PuppetShowPanel : MonoBehaviour
{

    public Animator player1;
    public Animator player2;
    public GameObject duck;
    public GameObject four;
    public GameObject six;
    public GameObject umpire;
    public GameObject outSign;
    public Animator overEnd;
    public ParticleSystem paperFall;

    private IAudioController audioController;
    /// <summary>
    /// Hash of the over-end trigger, computed once per panel.
    /// </summary>
    private int animOverEnd = Animator.StringToHash("overEnd");

    void Start()
    {
        audioController = AudioController.GetAudioController();
    }

    public void PlayOverEnd()
    {
        overEnd.SetTrigger(animOverEnd);
    }

    public void PlayDuckScene()
    {
        if (duck.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            duck.GetComponent<Animator>().SetTrigger("duck");
            audioController.PlayMinigameSounds(MinigameSounds.SIMDUCK);
        }
    }

    public void PlayFourScene()
    {
        if (duck.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            // Random.Range with int arguments excludes the upper bound, so RandomInt is 0 or 1 and
            // picks one of two four animations.
            four.GetComponent<Animator>().SetFloat("RandomInt", Random.Range(0, 2));
            four.GetComponent<Animator>().SetTrigger("setFour");

            audioController.PlayMinigameSounds(MinigameSounds.SIMFOUR);
            paperFall.gameObject.SetActive(true);
            // The particle object is switched on and played here, and StopParticle switches it off
            // again after a short wait.
            paperFall.Play();
            StartCoroutine(StopParticle());
        }
    }

    public void PlaySixScene()
    {
        if (duck.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            six.GetComponent<Animator>().SetTrigger("six");
            audioController.PlayMinigameSounds(MinigameSounds.SIMSIX);
            paperFall.gameObject.SetActive(true);
            paperFall.Play();
            StartCoroutine(StopParticle());
        }
    }

    public void PlayOutScene()
    {
        // The out sound plays even when the animation is skipped, because the finished check sits
        // inside the coroutine.
        StartCoroutine(OutRoutin());
        audioController.PlayMinigameSounds(MinigameSounds.SIMOUT);
    }

    private IEnumerator OutRoutin()
    {
        if (duck.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            umpire.GetComponent<Animator>().SetTrigger("umpireOut");
            // The out sign follows the umpire after 0.7 seconds of scaled time.
            yield return new WaitForSeconds(0.7f);
            outSign.GetComponent<Animator>().SetTrigger("out");
        }
    }

    public void TakingSingles()
    {
        // Swaps both runners' ends and returns them to standing after one second; the whole run is
        // skipped if player1's animation hasn't finished.
        StartCoroutine(SinglesRun());
    }

    private IEnumerator SinglesRun()
    {
        if (player1.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            player1.SetTrigger("rightToLeft");
            player2.SetTrigger("leftToRight");
            yield return new WaitForSeconds(1f);
            player1.SetTrigger("standing");
            player2.SetTrigger("standing");
        }
    }

    private IEnumerator StopParticle()
    {
        yield return Waitings.WAIT_POINT_TWO;
        paperFall.gameObject.SetActive(false);
    }
}
