/*
 * Runs the settings panel: the sound and music toggles, four graphics presets, credits and close.
 * Awake reads the saved sound, music and graphics choices from PlayerPrefs and applies the saved
 * preset. It then wires the buttons and sets the toggle sprites and labels to match. Each graphics
 * preset greys out its own button, sets the screen resolution, sets exactly one of the
 * controller's resolution flags and saves its code. The audio toggles call the audio controller
 * and flip a local flag, but they write no PlayerPrefs here. Closing hides the panel, and the back
 * key takes the same path.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsController: MonoBehaviour, IBackButtonSubscriber
{
	public Button sound;
	public Button music;
	public Button credits;
	public Button closeButton;
	public Sprite soundOnSprite;
	public Sprite soundOffSprite;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;
	public Button graphicsToggleAuto;
	public Button graphicsToggleHigh;
	public Button graphicsToggleMid;
	public Button graphicsToggleLow;

	private bool soundOn;
	private bool musicOn;
    /// <summary>
    /// The saved graphics codes are 0 low, 1 mid, 2 high and 3 auto. Any other stored value falls
    /// back to auto.
    /// </summary>
    private const string GRAPHICS = "graphics";
    private const string SOUND = "sound";
    private const string MUSIC = "music";

    private IAudioController audioController;

	private GameController controller;
	void Awake ()
	{
		controller = GameController.Controller ();
		// A stored 1 means on and any other value means off. A missing key defaults to on.
		int i = PlayerPrefs.GetInt (SOUND, 1);
		soundOn = (i == 1) ? true : false;

		int j = PlayerPrefs.GetInt (MUSIC, 1);
		musicOn = (j == 1) ? true : false;

		// This can run before audioController is fetched because the graphics methods only touch
		// the buttons, Screen and controller.
		InitGraphicsSettigs ();
		audioController = AudioController.GetAudioController ();
		InitUI ();
		CheckAudioAndMusicSprite ();
	}

	void Start ()
	{
		audioController.PlayRegularBackground ();
	}

	private void InitUI ()
	{
		sound.onClick.AddListener (() =>
		{
			SoundToggle ();
		});

		music.onClick.AddListener (() =>
		{
			MusicToggle ();
		});

		credits.onClick.AddListener (() =>
		{
			Credits ();
		});

		closeButton.onClick.AddListener (() =>
		{
			CloseButton ();
		});

		graphicsToggleAuto.onClick.AddListener (() =>
		{
			GraphicsAuto ();
		});

		graphicsToggleHigh.onClick.AddListener (() =>
		{
			GraphicsHigh ();
		});

		graphicsToggleMid.onClick.AddListener (() =>
		{
			GraphicsMid ();
		});

		graphicsToggleLow.onClick.AddListener (() =>
		{
			GraphicsLow ();
		});
	}

	private void InitGraphicsSettigs ()
	{
		int graphics = PlayerPrefs.GetInt (GRAPHICS, 3);
		if (graphics == 0)
		{
			graphicsToggleLow.interactable = true;
			GraphicsLow ();
		}
		else if (graphics == 1)
		{
			graphicsToggleMid.interactable = true;
			GraphicsMid ();
		}
		else if (graphics == 2)
		{
			graphicsToggleHigh.interactable = true;
			GraphicsHigh ();
		}
		else
		{
			graphicsToggleAuto.interactable = true;
			GraphicsAuto ();
		}
	}

	private void GraphicsAuto ()
	{
		graphicsToggleAuto.interactable = false;
		graphicsToggleMid.interactable = true;
		graphicsToggleLow.interactable = true;
		graphicsToggleHigh.interactable = true;
		// Auto uses the same 1920x1080 full-screen mode and flags as High. The two differ only in
		// the saved code (3 against 2) and in which button is greyed out.
		Screen.SetResolution (1920, 1080, true);
		controller.isGameResHigh = true;
		controller.isGameResMid = false;
		controller.isGameResLow = false;
		PlayerPrefs.SetInt (GRAPHICS, 3);
	}

	private void GraphicsHigh ()
	{

		graphicsToggleMid.interactable = true;
		graphicsToggleLow.interactable = true;
		graphicsToggleHigh.interactable = false;
		graphicsToggleAuto.interactable = true;
		Screen.SetResolution (1920, 1080, true);
		controller.isGameResHigh = true;
		controller.isGameResMid = false;
		controller.isGameResLow = false;
		PlayerPrefs.SetInt (GRAPHICS, 2);
	}

	private void GraphicsMid ()
	{
		graphicsToggleMid.interactable = false;
		graphicsToggleLow.interactable = true;
		graphicsToggleHigh.interactable = true;
		graphicsToggleAuto.interactable = true;
		// Mid is 1280x720 and Low is 854x480, both full screen, against 1920x1080 for High and
		// Auto.
		Screen.SetResolution (1280, 720, true);
		controller.isGameResHigh = false;
		controller.isGameResMid = true;
		controller.isGameResLow = false;
		PlayerPrefs.SetInt (GRAPHICS, 1);
	}

	private void GraphicsLow ()
	{
		graphicsToggleMid.interactable = true;
		graphicsToggleLow.interactable = false;
		graphicsToggleHigh.interactable = true;
		graphicsToggleAuto.interactable = true;
		Screen.SetResolution (854, 480, true);
		controller.isGameResHigh = false;
		controller.isGameResMid = false;
		controller.isGameResLow = true;
		PlayerPrefs.SetInt (GRAPHICS, 0);
	}

	private void MusicToggle ()
	{
		audioController.PlayCommonSound (CommonSounds.ButtonTap);
		if (musicOn)
		{
			audioController.TurnOffMusic ();
			music.GetComponent<Image> ().overrideSprite = musicOffSprite;
			// The label is the button's first child Text, so the button's children must keep that
			// order.
			music.transform.GetChild (0).GetComponent<Text> ().text = "music off";
			musicOn = false;
		}
		else
		{
			audioController.TurnOnMusic ();
			music.GetComponent<Image> ().overrideSprite = musicOnSprite;
			music.transform.GetChild (0).GetComponent<Text> ().text = "music on";
			musicOn = true;
		}
	}

	private void SoundToggle ()
	{
		// The tap is requested before the sound state changes, including when sound is being
		// switched off.
		audioController.PlayCommonSound (CommonSounds.ButtonTap);
		if (soundOn)
		{
			audioController.TurnOffSound ();
			sound.GetComponent<Image> ().overrideSprite = soundOffSprite;
			sound.transform.GetChild (0).GetComponent<Text> ().text = "sound off";
			soundOn = false;
		}
		else
		{
			audioController.TurnOnSound ();
			sound.GetComponent<Image> ().overrideSprite = soundOnSprite;
			sound.transform.GetChild (0).GetComponent<Text> ().text = "sound on";
			soundOn = true;
		}
	}

	private void Credits ()
	{
		audioController.PlayCommonSound (CommonSounds.ButtonTap);
		GameController.Controller ().GoToCreditScene ();
	}
	private void LanguageChange ()
	{
		audioController.PlayCommonSound (CommonSounds.ButtonTap);
	}

	/// <summary>
	/// The close button and BackPressed both end here, so either way the panel is hidden the same
	/// way.
	/// </summary>
	private void CloseButton ()
	{
		BackButtonController.backController.AddBackSceneSuscriber ();
		audioController.PlayCommonSound (CommonSounds.BackButton);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Sets the sprites and labels from the loaded flags without calling the audio controller, so
	/// opening the panel does not re-apply the audio state.
	/// </summary>
	private void CheckAudioAndMusicSprite ()
	{
		if (musicOn)
		{
			music.GetComponent<Image> ().overrideSprite = musicOnSprite;
			music.transform.GetChild (0).GetComponent<Text> ().text = "music on";
		}
		else
		{
			music.GetComponent<Image> ().overrideSprite = musicOffSprite;
			music.transform.GetChild (0).GetComponent<Text> ().text = "music off";
		}

		if (soundOn)
		{
			sound.GetComponent<Image> ().overrideSprite = soundOnSprite;
			sound.transform.GetChild (0).GetComponent<Text> ().text = "sound on";
		}
		else
		{
			sound.GetComponent<Image> ().overrideSprite = soundOffSprite;
			sound.transform.GetChild (0).GetComponent<Text> ().text = "sound off";
		}
	}

    public void BackPressed()
    {
        CloseButton();
    }
}
