/*
 * Builds one end-of-frame wait and sixteen timed waits once, when the class is first used, so that
 * coroutines yield these in place of new instances.
 */
using UnityEngine;

/// <summary>
/// Yield instructions made once and shared by every coroutine, so that waiting allocates nothing.
/// </summary>
public static class Waitings {
	/// <summary>
	/// Resumes a coroutine after the frame has been rendered, not after a set time.
	/// </summary>
	public static readonly WaitForEndOfFrame END_OF_FRAME = new WaitForEndOfFrame();
	/// <summary>
	/// Each timed wait's name spells its seconds: WAIT_POINT_ONE is 0.1 s and WAIT_ONE_POINT_EIGHT
	/// is 1.8 s; being WaitForSeconds, each counts scaled time, so it stretches or halts with
	/// Time.timeScale.
	/// </summary>
	public static readonly WaitForSeconds WAIT_POINT_ONE = new WaitForSeconds(0.1f);
	public static readonly WaitForSeconds WAIT_POINT_TWO = new WaitForSeconds(0.2f);
	public static readonly WaitForSeconds WAIT_POINT_THREE = new WaitForSeconds(0.3f);
	public static readonly WaitForSeconds WAIT_POINT_FOUR = new WaitForSeconds(0.4f);
	public static readonly WaitForSeconds WAIT_POINT_FIVE = new WaitForSeconds(0.5f);
	public static readonly WaitForSeconds WAIT_POINT_SIX = new WaitForSeconds(0.6f);
	public static readonly WaitForSeconds WAIT_POINT_SEVEN = new WaitForSeconds(0.7f);
	public static readonly WaitForSeconds WAIT_ONE = new WaitForSeconds(1f);
	public static readonly WaitForSeconds WAIT_ONE_POINT_FIVE = new WaitForSeconds(1.5f);
	public static readonly WaitForSeconds WAIT_ONE_POINT_SIX = new WaitForSeconds(1.6f);
	public static readonly WaitForSeconds WAIT_ONE_POINT_EIGHT = new WaitForSeconds(1.8f);
	public static readonly WaitForSeconds WAIT_TWO = new WaitForSeconds(2f);
	public static readonly WaitForSeconds WAIT_TWO_POINT_FIVE = new WaitForSeconds(2.5f);
	public static readonly WaitForSeconds WAIT_THREE = new WaitForSeconds(3f);
	public static readonly WaitForSeconds WAIT_THREE_POINT_FIVE = new WaitForSeconds(3.5f);
	public static readonly WaitForSeconds WAIT_SIX = new WaitForSeconds(6f);
}
