/*
 * Breaks and restores a set of stumps. Awake records each bell's starting pose. BreakStamp turns
 * off the collider, triggers the break animation, unfreezes the bells and pushes them 0.1 s later.
 * ResetStamp restores the collider, the idle animation and the bell poses, and clears the
 * StampBroken and Guarded flags that other components read.
 */
using UnityEngine;

public class StampController : MonoBehaviour
{

    public Rigidbody[] bells;
    public Vector3[] bellForces;
    /// <summary>
    /// Sized to two in Awake, so bells may hold at most two entries; bellForces needs one entry per
    /// bell.
    /// </summary>
    private Vector3[] bellPositions;
    private Quaternion[] bellRotations;
    public Transform middleStamp;

    Animator animator;
    private IAudioController audioController;
    public BoxCollider collider;
    bool stampBroken = false;
    public bool StampBroken
    {
        get { return stampBroken; }
    }

    bool guarded = false;
    public bool Guarded
    {
        set { guarded = value; }
        get { return guarded; }
    }
    void Awake()
    {
        bellPositions = new Vector3[2];
        bellRotations = new Quaternion[2];

        animator = GetComponent<Animator>();
        audioController = AudioController.GetAudioController();
        for (int i = 0; i < bells.Length; i++)
        {
            bellPositions[i] = bells[i].transform.position;
            bellRotations[i] = bells[i].transform.rotation;
        }

    }

    public void BreakStamp()
    {
        collider.enabled = false;
        animator.SetTrigger("break");
        for (int i = 0; i < bells.Length; i++)
        {
            bells[i].constraints = RigidbodyConstraints.None;
        }
        // Invoke calls addBellForce by name after 0.1 s of scaled time, once the constraints above
        // have been released.
        Invoke("addBellForce", 0.1f);
        stampBroken = true;
        if (audioController != null)
        {
            audioController.PlayMinigameSounds(MinigameSounds.OUT_EFFECT);
        }
    }
    void addBellForce()
    {
        for (int i = 0; i < bells.Length; i++)
        {
            bells[i].AddForce(bellForces[i], ForceMode.Impulse);
        }
    }

    public void ResetStamp()
    {
        collider.enabled = true;
        animator.SetTrigger("idle");
        for (int i = 0; i < bells.Length; i++)
        {
            // The bells are frozen again before being moved back, so physics leaves them at the
            // stored pose.
            bells[i].constraints = RigidbodyConstraints.FreezeAll;
            bells[i].transform.position = bellPositions[i];
            bells[i].transform.rotation = bellRotations[i];
        }
        stampBroken = false;
        guarded = false;
    }
    public Vector3 MiddleStampPosition
    {
        get { return middleStamp.position; }
    }
}
