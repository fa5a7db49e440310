/*
 * Moves a camera holder after the ball is hit. Each frame, Update runs three separate behaviours
 * that callers switch on and off: chasing a target, turning to face it, and widening the child
 * camera's field of view toward a goal. Following and looking share targetTransform, so whichever
 * of FollowTarget or StartLookingAtTarget was called last sets the target for both. Initiate
 * resets the holder's local pose and turns on the camera, which Deactivate turns off again.
 */
using UnityEngine;

public class AfterShotCamera : MonoBehaviour {

    private Camera afterShotCamera;

    private Transform targetTransform;
    private float targetFOV;

    private bool following;
    private bool lookingAtTarget;
    private bool tryReachDesiredFOV;

    private Vector3 lastTargetPosition;

    public float damp;

    private void Awake () {
        // The Camera and the Animator used by the shake triggers sit on the first child. Shakes
        // therefore move the lens, while Follow and TryLookingAtTarget move this holder.
        afterShotCamera = transform.GetChild (0).GetComponent<Camera> ();
    }

    private void Update () {

        if (following) {
            Follow (targetTransform.position);

            // Following ends on its own once the holder is within 3 units of the target, and it
            // stays off until FollowTarget is called again.
            if (getDistanceFromCamera(targetTransform.position) < 3f) {
                following = false;
            }
        }

        if (lookingAtTarget) {
            // While the tracked ball is kinematic, the aim stays on the last position recorded in
            // the other branch instead of the ball's current position.
            if (RunTimeData.instance.Ball.transform == targetTransform && RunTimeData.instance.Ball.RigidBody.isKinematic) {
                TryLookingAtTarget (lastTargetPosition);
            }
            else {
                lastTargetPosition = targetTransform.position;
                TryLookingAtTarget (targetTransform.position);
            }
        }

        if (tryReachDesiredFOV) {
            // FOV rises at 60 degrees per second, and the last step can overshoot targetFOV by one
            // frame's worth. While looking is also on, TryLookingAtTarget takes 14.4 per second
            // back, so the net climb is 45.6 degrees per second.
            if (afterShotCamera.fieldOfView < targetFOV)
                afterShotCamera.fieldOfView += 60 * Time.deltaTime;
            
            if (afterShotCamera.fieldOfView >= targetFOV)
                tryReachDesiredFOV = false;
        }
    }

    public void Initiate (float fov) {
        transform.localPosition = new Vector3 (0, 0, 0);
        transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));

        afterShotCamera.fieldOfView = fov;
        afterShotCamera.enabled = true;
    }

    public Camera GetCamera () {
        return afterShotCamera;
    }

    public void Deactivate () {
        following = false;
        lookingAtTarget = false;
        tryReachDesiredFOV = false;

        afterShotCamera.enabled = false;
    }

    public void TryReachToFOV (float fov) {
        targetFOV = fov;
        tryReachDesiredFOV = true;
    }

    public void FollowTarget (Transform targetTransform) {
        this.targetTransform = targetTransform;
        following = true;
    }

    public void StopFollowingTarget () {
        following = false;
    }

    public void StartLookingAtTarget (Transform targetTransform) {
        this.targetTransform = targetTransform;
        lookingAtTarget = true;
    }

    public void StopLookingAtTarget () {
        lookingAtTarget = false;
    }

    public void shakeCamera () {
        afterShotCamera.GetComponent<Animator> ().SetTrigger ("shake");
    }

    public void shakeCamera2 () {
        afterShotCamera.GetComponent<Animator> ().SetTrigger ("shake2");
    }

    public void ResetAfterShotCamera () {
        afterShotCamera.GetComponent<Animator> ().SetTrigger ("reset");
    }

    public void returnToDefaultFOV(){
        afterShotCamera.fieldOfView = 60;
    }

    private void Follow(Vector3 target){
		// The holder eases toward a point offset from the target by deltaTime*0.75 of the gap,
		// about 1.25% per frame at 60 fps. Its rotation turns toward the target faster, at
		// deltaTime*2.5.
		transform.position = Vector3.Lerp(transform.position,target + getFollwDistanceVector(target),Time.deltaTime * 0.75f);
		Quaternion wantedRotation = Quaternion.LookRotation(target-transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation,wantedRotation,Time.deltaTime * 2.5f);
    }

    private void TryLookingAtTarget (Vector3 targetPosition) {
        Quaternion wantedRotation = Quaternion.LookRotation(targetPosition - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * damp);

        // This narrows the FOV at 60*0.24 = 14.4 degrees per second, stopping once it is no longer
        // above 45.
        if (afterShotCamera.fieldOfView > 45) {
            afterShotCamera.fieldOfView -= 60 * 0.24f * Time.deltaTime;
        }
    }

    private Vector3 getFollwDistanceVector(Vector3 target){
        Vector3 dir = transform.position-target;
        // The offset keeps the camera on its current side of the target. For a holder at (0,0,10)
        // and a target at the origin, dir normalizes to (0,0,1) and becomes (0,0,4)+(0,1,0) =
        // (0,1,4): 4 units back and 1 up.
        dir = (dir.normalized * 4)+ new Vector3(0,1,0);
        return dir;
    }

    private float getDistanceFromCamera(Vector3 position){
        var dist = Vector3.Distance(transform.position,position);
        return dist;
    }
}
