/*
 * Drives the running-between-wickets buttons for the user's batsman and turns their taps into
 * calls on RunningBetweenWicket. runQueue counts the runs still wanted: the button handlers change
 * it, and Update polls rbw each frame to end, chain or lock runs. InitiateUI must be called before
 * Update does anything, and DeactivateUI stops it and empties the queue.
 */
using UnityEngine;
using UnityEngine.UI;

public class RbwUI : MonoBehaviour {
	IAudioController audioController;
	public RunningBetweenWicket rbw;
	public Button startRunBtn;
	public Button cancelRunBtn;
	public Button jumpBtn;
	public Button queueRunBtn;
	public Button cancelQueueBtn;
	public Text runQueueText;
	GameObject queuePanel;
	int runQueue;
	bool uiActive;
	Animator rbwButtonsAnim;
	Animator startBtnAnim;
	Animator cancelBtnAnim;
	Animator jumpBtnAnim;
	Animator queueRunBtnAnim;
	Animator cancelQueueBtnAnim;
	Animator queuePanelAnim;
	/// <summary>
	/// Hashed once so the many SetBool and SetTrigger calls skip string lookups.
	/// </summary>
	static readonly int animActive = Animator.StringToHash ("active");
	static readonly int animShow = Animator.StringToHash ("show");
	static readonly int animHide = Animator.StringToHash ("hide");

	void Awake () {
		rbwButtonsAnim = GetComponent<Animator> ();
		startBtnAnim = startRunBtn.GetComponent<Animator> ();
		cancelBtnAnim = cancelRunBtn.GetComponent<Animator> ();
		jumpBtnAnim = jumpBtn.GetComponent<Animator> ();
		queueRunBtnAnim = queueRunBtn.GetComponent<Animator> ();
		cancelQueueBtnAnim = cancelQueueBtn.GetComponent<Animator> ();

		// add listeners
		startRunBtn.onClick.AddListener(() => {
			// audioController is read at click time, so this relies on Start having already
			// fetched it.
			audioController.PlayMinigameSounds(MinigameSounds.BATSMANFOOTSTEP);
			StartRunBtnClicked();
		});
		cancelRunBtn.onClick.AddListener(() => {
			CancelRunBtnClicked();
		});
		jumpBtn.onClick.AddListener(() => {
			JumpBtnClicked();
		});
		queueRunBtn.onClick.AddListener(() => {
			QueRunBtnClicked();
		});
		cancelQueueBtn.onClick.AddListener(() => {
			CancelQueueBtnClicked();
		});
		queuePanel = cancelQueueBtn.transform.parent.gameObject;
		queuePanelAnim = queuePanel.GetComponent<Animator>();
	}

	void Start() {
		audioController = AudioController.GetAudioController();
	}

	void Update () {
		if (uiActive) {
			if (rbw.IsBatsmenRunning ()) {
				// Past halfway with a run still counted, start and cancel are hidden, so the run
				// can no longer be cancelled.
				if (rbw.IsHalfPitchCovered () && runQueue > 0) {
					RunHalfDoneSetup ();
				} 
				jumpBtnAnim.SetBool (animActive, rbw.IsBatsmenJumpable ());
			} else {
				// Trace: start sets runQueue from 0 to 1, and queue during the run sets it to 2.
				// When the run ends this drops it to 1 and a second run starts by itself; when
				// that ends it drops to 0 and the buttons return to their initial state. A
				// negative count skips this block, and an idle zero count reapplies
				// InitialBtnSetup every frame.
				if (runQueue >= 0) {
					if (runQueue > 0) {
						runQueue--;
					} 

					if (runQueue == 0) {
						InitialBtnSetup ();
					} else {
						runQueueText.text = string.Empty;
						rbw.StartUserRunning ();
						AfterStartingRunSetup ();
					}
				}

			}
		}
	}

	void StartRunBtnClicked() {
		runQueue++;
		rbw.StartUserRunning ();
		AfterStartingRunSetup ();
	}
	void CancelRunBtnClicked() {
		runQueue--;
		rbw.CancelCurrentRun ();
		RunCancellingSetup ();
	}

	void JumpBtnClicked() {
		rbw.BatsmanJump ();
	}

	/// <summary>
	/// Queue and cancel-queue handlers are attached to their buttons in Awake.
	/// </summary>
	void QueRunBtnClicked() {
		// Sets rather than adds, so pressing it any number of times still asks for two runs;
		// cancel-queue likewise sets one.
		runQueue = 2;
		runQueueText.text = "X2";

		queueRunBtnAnim.SetBool (animActive, false);
		cancelQueueBtnAnim.SetBool (animActive, true);
	}

	void CancelQueueBtnClicked() {
		runQueue = 1;
		runQueueText.text = string.Empty;

		queueRunBtnAnim.SetBool (animActive, true);
		cancelQueueBtnAnim.SetBool (animActive, false);
	}

	void InitialBtnSetup() {
		cancelBtnAnim.SetBool (animActive, false);
		startBtnAnim.SetBool (animActive, true);
		queueRunBtnAnim.SetBool (animActive, true);
		cancelQueueBtnAnim.SetBool (animActive, false);
		jumpBtnAnim.SetBool (animActive, false);
		queuePanelAnim.SetBool (animActive, false);
			
	}
	void RunCancellingSetup() {
		startBtnAnim.SetBool (animActive, true);
		cancelBtnAnim.SetBool (animActive, false);
	}
	void AfterStartingRunSetup () {
		cancelBtnAnim.SetBool (animActive, true);
		startBtnAnim.SetBool (animActive, false);
		queueRunBtnAnim.SetBool (animActive, true);
		cancelQueueBtnAnim.SetBool (animActive, false);
	}

	void RunHalfDoneSetup () {
		cancelBtnAnim.SetBool (animActive, false);
		startBtnAnim.SetBool (animActive, false);
	}

	public void InitiateUI() {
		uiActive = true;
		rbwButtonsAnim.SetTrigger (animShow);
		InitialBtnSetup ();

		runQueueText.text = string.Empty;
	}

	public void DeactivateUI() {
		uiActive = false;
		runQueue = 0;
		rbwButtonsAnim.SetTrigger (animHide);
	}
}
