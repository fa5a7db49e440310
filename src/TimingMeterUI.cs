/*
 * Shows a timing bar whose zone widths are the given fractions of a fixed 431.5 total width, plus
 * an animated indicator driven by the ball's position percentile from the zone controller.
 * Initiate resets and shows the meter, DisplayCurrentTiming moves the indicator, and SetTimingText
 * labels the result. waitToBeDisappeared starts a two-second countdown in Update that then hides
 * the meter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TimingMeterUI : MonoBehaviour
{
	public LayoutElement tooEarlyZone;
	public LayoutElement earlyZone;
	public LayoutElement goodZone;
	public LayoutElement perfectZone;
	public LayoutElement lateZone;
	public RectTransform indicator;
	public Text timingText;
	private float totalPreferredWidth = 431.5f;
	private Animator animator;
	private Animator indicatorAnim;
	private bool waitingToBeDisappeared;
	private float accumTime;

	private void Awake()
	{
		animator = GetComponent<Animator>();
		indicatorAnim = indicator.GetComponent<Animator>();
	}

	/// <summary>
	/// timingRanges needs four entries in the order perfect, good, early, too early, while late is
	/// fixed at 10%; for example, 0.2 makes the perfect zone 86.3 wide.
	/// </summary>
	public void Initiate(float[] timingRanges)
	{
		timingText.text = string.Empty;
		lateZone.preferredWidth = 0.1f * totalPreferredWidth;
		perfectZone.preferredWidth = timingRanges[0] * totalPreferredWidth;
		goodZone.preferredWidth = timingRanges[1] * totalPreferredWidth;
		earlyZone.preferredWidth = timingRanges[2] * totalPreferredWidth;
		tooEarlyZone.preferredWidth = timingRanges[3] * totalPreferredWidth;
		indicatorAnim.SetFloat("ballPos", 0f);
		waitingToBeDisappeared = false;
		animator.SetTrigger("show");
	}

	private void Update()
	{
		if (waitingToBeDisappeared)
		{
			accumTime += Time.deltaTime;
			// Uses scaled time, so the countdown stops while the time scale is zero.
			if (accumTime > 2f)
			{
				waitingToBeDisappeared = false;
				DisappearMeter();
			}
		}
	}

	public void DisplayCurrentTiming(BallTimingState timingState)
	{
		indicatorAnim.gameObject.SetActive(true);
		float ballPosPercentile = RunTimeData.instance.ZoneController.getBallPosPercentile(RunTimeData.instance.Ball.transform.position);
		indicatorAnim.SetFloat("ballPos", ballPosPercentile);
		timingText.text = string.Empty;
	}

	public void SetTimingText(BallTimingState timing)
	{
		// Turns an enum name into a label, so a name like TOO_EARLY reads "too early".
		timingText.text = timing.ToString().Replace("_", " ").ToLower();
	}

	public void DisappearMeter()
	{
		animator.SetTrigger("hide");
	}

	public void waitToBeDisappeared()
	{
		waitingToBeDisappeared = true;
		accumTime = 0f;
	}

	public void ActivateIndicator()
	{
		indicatorAnim.gameObject.SetActive(true);
	}

	public void DeactivateIndicator()
	{
		indicatorAnim.gameObject.SetActive(false);
	}
}
