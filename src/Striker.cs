using UnityEngine;

/// <summary>
/// The batsman on strike: he plays the shot the player chose, and runs like the non-striker.
/// </summary>
public class Striker : NewBatsman
{
    public bool isLeftHanded;
    public Transform ballHitPosition;

    public void PlayShot(PlayShotData playShotData) { throw new System.NotImplementedException(); }
    public Vector3 PlaySuperShot(float angle, int shotIndex) { throw new System.NotImplementedException(); }
    public void BallHitMoment() { throw new System.NotImplementedException(); }
    public void ResetAfterMiss() { throw new System.NotImplementedException(); }
    public bool ShotOutOfRange() { throw new System.NotImplementedException(); }
    public float GetLastShotHitX() { throw new System.NotImplementedException(); }
    public void setAnimSpeed(float speed) { throw new System.NotImplementedException(); }
    public void UpdateAnimSpeedWithBall(Vector3 ballPosition, float ballVelocityX) { throw new System.NotImplementedException(); }
    public float getAnimNormalizedTime() { throw new System.NotImplementedException(); }
    public float getCurrentAnimationLength() { throw new System.NotImplementedException(); }
    public void DeactivateSureSixParticle() { throw new System.NotImplementedException(); }
    public void Celebrate() { throw new System.NotImplementedException(); }
    public void PlayAfterOutShock() { throw new System.NotImplementedException(); }
    public Animator GetAnimator() { throw new System.NotImplementedException(); }
    public void resetAnim() { throw new System.NotImplementedException(); }
    public void SetToLeftHand() { throw new System.NotImplementedException(); }
    public void SetToRightHand() { throw new System.NotImplementedException(); }
    public void ActivatePadCollider() { throw new System.NotImplementedException(); }
}
