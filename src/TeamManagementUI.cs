/*
 * Holds the team screen's tab buttons, their images, the team name label and the edit panel. Awake
 * overwrites the four Image fields with the Image on the matching button, replacing any values set
 * in the inspector. TeamManagementController reads these fields in Start, after this Awake has
 * run.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamManagementUI : MonoBehaviour {

	public Button mainTeamButton, substituteButton, bowlingButton,battingButton;
	public Image mainTeamImage,substituteImage,batsmanImage,bowlerImage;
	public Text teamName;
	public Button teamEditButton;
	public GameObject teamEditPanel;
	
	void Awake()
	{
		mainTeamImage = mainTeamButton.gameObject.GetComponent<Image>();
		substituteImage = substituteButton.gameObject.GetComponent<Image>();
		batsmanImage = battingButton.gameObject.GetComponent<Image>();
		bowlerImage = bowlingButton.gameObject.GetComponent<Image>();
	
	}
	
}
