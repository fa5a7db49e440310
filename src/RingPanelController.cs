/*
 * Plays the agent's phone call as a number wheel draw. TakeDecision fills the labels once, draws a
 * win window and a winning number, starts the wheel animation and plays three rings over six
 * seconds. After the rings it hands control back to PublicRelation through StartAgent on a win or
 * ShowSorryPanel on a loss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RingPanelController : MonoBehaviour, IBackButtonSubscriber
{
	public Text randomRangeText;
	public RectTransform wheel;
	public PublicRelation publicRelationController;
	private Vector2 wheelOriginalPosition;
	private IAudioController audioController;
	private bool isWheelTextInitialize;

	void Awake()
	{
		wheelOriginalPosition = wheel.anchoredPosition;
		audioController = AudioController.GetAudioController();
	}

	/// <summary>
	/// Both branches play the same three rings and wait the same six seconds, so the player cannot
	/// tell the result from the timing; only the callback differs.
	/// </summary>
	public IEnumerator TakeDecision(int chance)
	{
		if (!isWheelTextInitialize)
		{
			fillWheelText();
		}

		if (calculateProbability(chance))
		{
			BackButtonController.backController.AddSubscriber(this);
			audioController.PlayPRSounds(PRSounds.PRRing);
			yield return new WaitForSeconds(1.5f);
			audioController.PlayPRSounds(PRSounds.PRRing);
			yield return new WaitForSeconds(1.5f);
			audioController.PlayPRSounds(PRSounds.PRRing);
			yield return new WaitForSeconds(3f);
			publicRelationController.StartAgent();
		}
		else
		{
			BackButtonController.backController.AddSubscriber(this);
			audioController.PlayPRSounds(PRSounds.PRRing);
			yield return new WaitForSeconds(1.5f);
			audioController.PlayPRSounds(PRSounds.PRRing);
			yield return new WaitForSeconds(1.5f);
			audioController.PlayPRSounds(PRSounds.PRRing);
			yield return new WaitForSeconds(3f);
			publicRelationController.ShowSorryPanel();
			BackButtonController.backController.AddBackSceneSuscriber();
		}
	}

	void fillWheelText()
	{
		// Labels the wheel's first 100 children "00" to "99", so the wheel must have at least 100
		// children in that order.
		for (int i = 0; i < 100; i++)
		{
			if (i < 10)
			{
				wheel.transform.GetChild(i).GetComponent<Text>().text = "0" + i.ToString();
			}
			else
			{
				wheel.transform.GetChild(i).GetComponent<Text>().text = i.ToString();
			}
		}
		isWheelTextInitialize = true;
	}

	bool calculateProbability(int chance)
	{
		// Random.Range with ints excludes the maximum, so the winning number is 1 to 99 and the
		// window start is 1 to 99 minus chance. The window covers chance plus one numbers: with
		// chance 30 and a start of 40 the text reads "40-70", and any winning number from 40 to 70
		// wins.
		int winningNumber = UnityEngine.Random.Range(1, 100);
		int roundMinVal = UnityEngine.Random.Range(1, 100 - chance);
		bool userWon = false;
		if (winningNumber >= roundMinVal && winningNumber <= (roundMinVal + chance))
		{
			userWon = true;
		}
		randomRangeText.text = ConvertToString(roundMinVal) + "-" + ConvertToString(roundMinVal + chance);
		StartCoroutine(WheelToLuckyNumber(winningNumber, userWon));
		return userWon;
	}

	string ConvertToString(int value)
	{
		if (value < 10)
		{
			return "0" + value.ToString();
		}
		return value.ToString();

	}

	/// <summary>
	/// Blinks the wheel child at the winning number, resets the wheel and raises it by number times
	/// 101.058 units. Each frame it closes a fraction elapsed/60 of the remaining gap for five
	/// seconds, then blinks green or red.
	/// </summary>
	IEnumerator WheelToLuckyNumber(int number, bool success)
	{
		yield return new WaitForSeconds(0.1f);
		audioController.PlayPRSounds(PRSounds.PRWheelSpin);
		float time = 5f;
		float elapsedTime = 0;
		wheel.transform.GetChild(number).GetComponent<Animator>().SetTrigger("idle_blink");
		wheel.anchoredPosition = wheelOriginalPosition;
		var original = wheel.anchoredPosition;
		var newPosition = new Vector2(original.x, wheel.anchoredPosition.y + number * 101.058f);
		while (elapsedTime < time)
		{

			wheel.anchoredPosition = Vector2.Lerp(wheel.anchoredPosition, newPosition, (elapsedTime / 60));
			elapsedTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		if (success)
		{
			wheel.transform.GetChild(number).GetComponent<Animator>().SetTrigger("green_blink");
		}
		else
		{
			wheel.transform.GetChild(number).GetComponent<Animator>().SetTrigger("red_blink");
		}

		audioController.PlayPRSounds(PRSounds.PREndResult);

	}

	public void BackPressed()
	{
		ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
	}

}
