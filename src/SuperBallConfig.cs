/*
 * Setup for a special delivery: bowler position, normalized delivery time, and a time scale and
 * camera orbit for each of two phases, plus an animator hash, a delivery offset and a particle
 * effect. Its input is a bowler and an OTW flag.
 */
using UnityEngine;

public struct SuperBallConfig
{
    public Vector3 bowlerPosition;
    public float normTimeDeliver;

    public float phaseOneTimeScale;
    public float phaseTwoTimeScale;

    public RotateAroundConfig phaseOneCameraConfig;
    public RotateAroundConfig phaseTwoCameraConfig;

    public int animatorHash;

    public Vector3 deliveryPosOffset;

    public ParticleSystem particle;
}

public struct SuperBallInput
{
    public Minigame.Bowler bowler;
    public bool isOTW;
}
