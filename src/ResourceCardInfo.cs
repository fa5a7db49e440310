/*
 * Shows one reward card: the reward as "+N" and a number text, with Animator control through the
 * "Weight" float and the "start" trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResourceCardInfo : MonoBehaviour {
	
	public Text coinNumber;
	public Text numberText;
	public Animator animator;

	public void SetResourceInfo(ResourceItemProbability probablity){
		coinNumber.text = "+" + probablity.reward.ToString ();
	}

	public void SetNumberText(int number){
		numberText.text = number.ToString ();
	}

	public void SetWeight(float weight){
		animator.SetFloat ("Weight",weight);
	}

	public void SetTrigger(){
		animator.SetTrigger ("start");
	}
}
