/*
 * Coordinates the cameras of one delivery: a pitch camera driven by an Animator, the
 * AfterShotCamera holder that takes over after the shot, a transition camera, and the return to
 * the simulation camera. A delivery goes through ActivatePhaseOne, then the ActivatePhaseThree
 * coroutine, and ends with DeactivateMinigame. In between, callers can forward follow, shake and
 * FOV requests, orbit the holder around a player using CircularMotionRef, or pin it near a target
 * while the FOV eases. All references come from fixed child indices, so the hierarchy order must
 * match.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class CameraAnimationManager : MonoBehaviour
{
    private Transform fieldCameraHolder;

    [HideInInspector]
    public Animator pitchCameraAnimator;
    private Camera pitchCamera;

    private AfterShotCamera afterShotCameraController;
    private CircularMotionRef circularMotionRef;

    private bool willRotateAroundPlayer;

    [HideInInspector]
    public Camera RBWCamera;

    [HideInInspector]
    public Camera simCamera;

    private Transform transitionCamera;

    /// <summary>
    /// These are the trigger names for the three shot camera animations; GetCameraAnimState picks
    /// among them by index.
    /// </summary>
    private string[] shotState = new string[] { "shot", "shotOff", "shotLeg" };
    private List<string> availAbleStates = new List<string> ();

    void Awake () {
        fieldCameraHolder = transform.GetChild(0).transform;
        pitchCamera = fieldCameraHolder.GetChild(0).GetComponent<Camera>();
        pitchCameraAnimator = fieldCameraHolder.GetChild(0).GetComponent<Animator>();

        afterShotCameraController = transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<AfterShotCamera>();
        circularMotionRef = transform.GetChild(1).GetChild(0).GetComponent<CircularMotionRef>();
    }

    void Start () {
        circularMotionRef.enabled = false;
        RBWCamera.enabled = false;

        // The transition camera is cached here rather than in Awake, so the transition methods
        // need Start to have run.
        transitionCamera = transform.GetChild(0).GetChild(1);
    }

    #region Animation Callbacks

    public void PlayBall () {
        pitchCameraAnimator.SetTrigger ("play");
    }

    #endregion Animation Callbacks

    public Camera GetPitchCamera () {
        return pitchCamera;
    }

    #region Shot Animation

    public void StopLookingAtTarget () {
        afterShotCameraController.StopLookingAtTarget ();
    }

    public void FollowTarget (Transform target) {
        afterShotCameraController.FollowTarget (target);
    }

    public void StopFollowingTarget () {
        afterShotCameraController.StopFollowingTarget ();
    }

    public void ReturnToDefaultFOV () {
        afterShotCameraController.returnToDefaultFOV ();
    }

    public void ShakeShotCamera () {
        afterShotCameraController.shakeCamera ();
    }

    public void ShakeShotCamera2 () {
        afterShotCameraController.shakeCamera2 ();
    }

    public void StopShakeShotCamera2 () {
        afterShotCameraController.ResetAfterShotCamera ();
    }

    public void StopRBWCamera () {
        RBWCamera.enabled = false;
    }

    #endregion Shot Animation

    public void SwitchToDynamicCamera () {
        pitchCamera.enabled = false;
        // The after-shot camera starts from the pitch camera's current FOV so the switch shows no
        // jump. It then widens toward 60 while turning toward the ball.
        afterShotCameraController.Initiate(pitchCamera.fieldOfView);
        afterShotCameraController.StartLookingAtTarget (RunTimeData.instance.Ball.transform);
        afterShotCameraController.TryReachToFOV (60);
    }

    #region Transition Camera

    public void StartTransitionCamera (float secondsLater) {
        StartCoroutine (TransitionCamera (secondsLater));
    }

    private IEnumerator TransitionCamera (float secondsLater) {
        yield return new WaitForSeconds (secondsLater);

        transitionCamera.gameObject.SetActive (true);
    }

    public void StartTransitionCamera () {
        transitionCamera.gameObject.SetActive (true);
    }
    
    public void StopTransitionCamera () {
        transitionCamera.gameObject.SetActive (false);
    }

    #endregion Transition Camera

    #region Shot Lifecycle

    /*  Phase One:          Openning Cutscene Camera has been deactivated and the Field Camera has been activated. 
     *                      Field Camera will follow the BowlerMovement to the bowling crease during its run up.
     */
    public void ActivatePhaseOne (bool spinner) {
        StopTransitionCamera ();

        fieldCameraHolder.gameObject.SetActive(true);
        pitchCameraAnimator.enabled = true;
        pitchCameraAnimator.SetBool("isSpinBall", spinner);
        pitchCameraAnimator.SetTrigger ("initiate");
        pitchCamera.enabled = true;
        // Initiate resets the holder, and Deactivate then turns its camera off with all behaviours
        // cleared. This leaves it reset and idle until phase three.
        afterShotCameraController.Initiate(pitchCamera.fieldOfView);
        afterShotCameraController.Deactivate();
    }

    public void ActivateOpenningSceneCam () {
        fieldCameraHolder.gameObject.SetActive(true);
    }

    /*  Phase Three:        Pitch releases the ball. Proper Animation Camera playes according to the angle received from
     *                      Minigame. AfterShotCamera controller starts up and focuses upon the ball and slowly shifts the FOV to 60.
     *                      Camera switching is completed in this phase.
     */
    public IEnumerator ActivatePhaseThree (float angle, float shotForce, Transform targetTransform) {
        pitchCameraAnimator.SetFloat("shotAngle", angle);
        pitchCameraAnimator.SetFloat("shotForce", shotForce);

        yield return Waitings.WAIT_POINT_ONE;

        // The state is picked at random from those GetCameraAnimState allows for this angle.
        pitchCameraAnimator.SetTrigger(GetCameraAnimState(angle));
        RBWCamera.enabled = true;

        //Call to methods that will let the pitchCamera turn off and RBWCamera turns on.
        SwitchToDynamicCamera();
    }

    #endregion Shot Lifecycle

    #region Dismiss Camera

    public void DeactivateMinigame () {
        // The order is: clear the after-shot behaviours, hide the field cameras and the transition
        // camera, then enable the simulation camera.
        afterShotCameraController.Deactivate();
        fieldCameraHolder.gameObject.SetActive(false);
        StopTransitionCamera ();
        BackToSimulation ();
    }

    #endregion Dismiss Camera

    public Transform getDynamicCameraHolder(){
		return afterShotCameraController.transform;
    }

    #region Rotation

    public void RotateAroundPlayer (RotateAroundConfig rotationConfig) {
        afterShotCameraController.StopLookingAtTarget ();

        circularMotionRef.enabled = true;
        circularMotionRef.transform.position = rotationConfig.playerTransform.position;

        // The orbit centre starts at the player. Radius, speed and starting angle go to
        // CircularMotionRef, which then spins on its own in Update.
        circularMotionRef.Initiate (rotationConfig.radius, rotationConfig.angularSpeed, rotationConfig.initialAngle);

        StartCoroutine (RotateAroundPlayerRoutine (rotationConfig.playerTransform, rotationConfig.offset, 
            rotationConfig.positionOffset, rotationConfig.moveSpeed, rotationConfig.yVelocity));
    }

    private IEnumerator RotateAroundPlayerRoutine (Transform player, Vector3 offset, 
        Vector3 positionOffset, float moveSpeed, float yVelocity = 0) {

        willRotateAroundPlayer = true;

        float yOffset = 0;

        while (willRotateAroundPlayer) {
            // yOffset grows by yVelocity per second, so a yVelocity of 2 lifts the orbit centre 2
            // units per second above player plus positionOffset.
            yOffset += (yVelocity * Time.deltaTime);

            Vector3 currentPosition = player.position + positionOffset;
            currentPosition.y += yOffset;

            circularMotionRef.transform.position = currentPosition;

            // The holder eases toward the orbiting anchor by deltaTime*moveSpeed of the gap each
            // frame, and it always faces player plus offset.
            getDynamicCameraHolder().position = Vector3.Lerp (getDynamicCameraHolder().position,
                circularMotionRef.getAnchorPosition(), Time.deltaTime * moveSpeed);

            getDynamicCameraHolder().LookAt(player.position + offset);

            yield return Waitings.END_OF_FRAME;
        }

        yield return 0;
    }

    public void StopRotateAroundPlayer () {
        // The routine sees the cleared flag on its next loop and exits. Resetting
        // CircularMotionRef stops its spin and zeroes its rotation.
        willRotateAroundPlayer = false;
        circularMotionRef.Reset ();
        circularMotionRef.enabled = false;
    }

    #endregion Rotation

    #region FOV Controller

    public void ChangeFOVfocusingTarget (ChangeFOVConfig config) {
        // This ends every coroutine on this component, including an orbit routine or a pending
        // delayed transition. willRotateAroundPlayer and CircularMotionRef are left untouched, so
        // the reference keeps spinning until StopRotateAroundPlayer.
        StopAllCoroutines ();
        afterShotCameraController.StopLookingAtTarget ();

        StartCoroutine (ChangeFOVRoutine (config));
    }

    private IEnumerator ChangeFOVRoutine (ChangeFOVConfig config) {
        yield return 0;

        getDynamicCameraHolder().position = config.targetTransform.position + config.posDirection;
        getDynamicCameraHolder().LookAt (config.targetTransform.position + config.focusOffset);

        Camera camera = afterShotCameraController.GetCamera ();

        // FOV moves toward desiredFOV at changeSpeed degrees per second, and the holder is
        // re-pinned to the target every frame. For example, going from 60 to 40 with a changeSpeed
        // of 20 takes about one second. With a changeSpeed of zero, the loop never ends.
        if (camera.fieldOfView < config.desiredFOV) {
            while (camera.fieldOfView < config.desiredFOV) {
                yield return Waitings.END_OF_FRAME;
                getDynamicCameraHolder().position = config.targetTransform.position + config.posDirection;
                getDynamicCameraHolder().LookAt (config.targetTransform.position + config.focusOffset);

                camera.fieldOfView += (Time.deltaTime * config.changeSpeed);
            }
        }
        else if (camera.fieldOfView > config.desiredFOV) {
            while (camera.fieldOfView > config.desiredFOV) {
                yield return Waitings.END_OF_FRAME;
                getDynamicCameraHolder().position = config.targetTransform.position + config.posDirection;
                getDynamicCameraHolder().LookAt (config.targetTransform.position + config.focusOffset);

                camera.fieldOfView -= (Time.deltaTime * config.changeSpeed);
            }
        }

        // The loops stop one step past the goal, so this line snaps to the exact value. If the FOV
        // already equals desiredFOV, only the placement and this assignment happen.
        camera.fieldOfView = config.desiredFOV;
    }

    #endregion FOV Controller

    private void BackToSimulation () {
        fieldCameraHolder.gameObject.SetActive(false);
        simCamera.enabled = true;
    }

    private string GetCameraAnimState (float angle) {
        availAbleStates.Clear ();

        // Between 87 and 93 degrees, "shot" is excluded. Below 87, "shotOff" is excluded, and
        // above 93, "shotLeg" is excluded. So 90 gives shotOff or shotLeg, 45 gives shot or
        // shotLeg, and 120 gives shot or shotOff.
        if (angle > 87f && angle < 93f) {
            availAbleStates.Add(shotState[1]);
            availAbleStates.Add(shotState[2]);
        }
        else if (angle > 0f && angle < 87f) {
            availAbleStates.Add(shotState[0]);
            availAbleStates.Add(shotState[2]);
        } else if (angle > 93f && angle < 180f) {
            availAbleStates.Add(shotState[0]);
            availAbleStates.Add(shotState[1]);
        }
        else {
            // Exactly 87 or 93, zero or below, and 180 or above keep all three states.
            availAbleStates.Add(shotState[0]);
            availAbleStates.Add(shotState[1]);
            availAbleStates.Add(shotState[2]);
        }

        // Random.Range with integer bounds excludes the maximum, so every listed state can be
        // drawn.
        return availAbleStates[Random.Range(0, availAbleStates.Count)];
    }
}
