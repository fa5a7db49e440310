/*
 * Runs the app's first screen: Start reads three PlayerPrefs flags and takes one of several paths
 * that end by loading "GameFirstScene". When UniAndroidPermission.IsMarshMallow() is true, the
 * user may pass through an agreement panel, a storage info panel, a storage permission request, a
 * location panel and an app-settings panel, with button listeners and permission callbacks each
 * opening the next step. Otherwise only the agreement panel can appear before the scene loads. The
 * flags record which prompts have already been shown, so later launches skip them. CheckInPermit
 * polls storage permission after a request or a settings visit, and the back button quits only
 * after the agreement is accepted in this session.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour,IBackButtonSubscriber {

    public Scrollbar scrollBar;
    public GameObject aggrementPanel;
    public GameObject buttonPanel;
    public GameObject textPanel;
    public Button eulaButton;
    public Button privacyButton;
    public Button termsButton;
    public Button acceptButton;
    public Button backButton;
    public Text allText;
    public GameObject storageInfoPanel;
    public Button storageAcceptButton;
    /// <summary>
    /// Becomes true only when the accept button is pressed in this session, so BackPressed quits
    /// from then on and otherwise shows a toast.
    /// </summary>
    private bool quittingAllowed = false;
    /// <summary>
    /// These three PlayerPrefs keys are set to 1 when the matching prompt is shown or accepted; a
    /// value of 1 tells later launches to skip that step.
    /// </summary>
    public string SHOW_AGGREMENT = "showAggrement";
    private static string SHOW_APP_SETTINGS = "showAppSettting";
    public string SHOW_LOCATION = "showLocation";
    /// <summary>
    /// Copies of the flags read in Start; PlayerPrefs.GetInt returns 0 for a missing key, so on a
    /// first launch all three are 0.
    /// </summary>
    private int isShowAggrement;
    private int isShowAppSettings;
    private int isShowLocation;
    public GameObject goToAppInfo;
    public Button goToApp;
    public Text headerText;
    public GameObject locationInfoPanel;
    public Button locationAcceptButton;

    /// <summary>
    /// Only the first instance to run Awake is stored here; any later instance leaves it unchanged.
    /// </summary>
    public static SplashScreen splashScreen;

	void Awake () {
        if (splashScreen == null) {
            splashScreen = this;
        }
    }

    void Start()
    {
		// Setting Landscape before AutoRotation forces the screen into landscape first, then
		// allows rotation only between the two landscape sides enabled below.
		Screen.orientation = ScreenOrientation.Landscape; 
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
        // Registers this object so BackPressed is called when the back button is pressed.
        BackButtonController.backController.AddSubscriber(this);
		Application.targetFrameRate = 36;
        isShowAggrement = PlayerPrefs.GetInt(SHOW_AGGREMENT);
        isShowAppSettings = PlayerPrefs.GetInt(SHOW_APP_SETTINGS);
        isShowLocation = PlayerPrefs.GetInt(SHOW_LOCATION);
        StartPermission();
    }

    private void StartPermission() {
        if (UniAndroidPermission.IsMarshMallow()) {
            if (UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE)){
                // Storage is already granted: the location panel appears only if it was never
                // shown and location is not granted; otherwise the scene loads after 2 seconds.
                if (isShowLocation == 0)
                {
                    if (!UniAndroidPermission.IsPermitted(AndroidPermission.ACCESS_COARSE_LOCATION))
                    {
                        locationInfoPanel.SetActive(true);
                        // The flag is saved as soon as the panel is shown, not when location is
                        // granted, so the next launch skips the panel either way.
                        PlayerPrefs.SetInt(SHOW_LOCATION, 1);
                        locationAcceptButton.onClick.AddListener(() => StoragePermission());
                    }
                    else
                    {
                        Invoke("GoToGameFirstScene", 2f);
                    }
                }
                else {
                    Invoke("GoToGameFirstScene", 2f);
                }
            }
            else{
                // Storage is not granted: a first run shows the agreement, and a later run goes
                // straight to the storage or app-settings step.
                if (isShowAggrement == 0)
                {
                    aggrementPanel.SetActive(true);
                    // Each document button hides the button list, shows the text panel with the
                    // matching Aggrement text and header, and resets the scrollbar to 1.
                    eulaButton.onClick.AddListener(() => {
						RGAnalyticsController.EulaOrTermsPressed("eula");
                        buttonPanel.SetActive(false);
                        textPanel.SetActive(true);
                        backButton.gameObject.SetActive(true);
                        allText.text = Aggrement.EULA;
                        scrollBar.value = 1f;
                        headerText.text = "Eula";
                    });
                    privacyButton.onClick.AddListener(() => {
						RGAnalyticsController.EulaOrTermsPressed("privacy");
                        buttonPanel.SetActive(false);
                        textPanel.SetActive(true);
                        backButton.gameObject.SetActive(true);
                        allText.text = Aggrement.PRIVACY_POLICY;
                        scrollBar.value = 1f;
                        headerText.text = "Privacy Policy";
                    });
                    termsButton.onClick.AddListener(() => {
						RGAnalyticsController.EulaOrTermsPressed("terms");
                        buttonPanel.SetActive(false);
                        textPanel.SetActive(true);
                        backButton.gameObject.SetActive(true);
                        allText.text = Aggrement.TERMS_CONDITION;
                        scrollBar.value = 1f;
                        headerText.text = "Terms And Conditions";
                    });
                    // Returns from a document's text to the button list and restores the header.
                    backButton.onClick.AddListener(() => {
                        textPanel.SetActive(false);
                        buttonPanel.SetActive(true);
                        backButton.gameObject.SetActive(false);
                        headerText.text = "Legal Aggrements";
                    });
                    // Accepting saves the agreement flag, allows quitting, and replaces the
                    // agreement with the storage panel, whose button is wired by
                    // OpenAndroidPermission.
                    acceptButton.onClick.AddListener(() => {
						RGAnalyticsController.EulaContinuePressed();
                        quittingAllowed = true;
                        PlayerPrefs.SetInt(SHOW_AGGREMENT, 1);
                        aggrementPanel.SetActive(false);
                        storageInfoPanel.SetActive(true);
                        OpenAndroidPermission();
                    });
                }
                else {
                    // A value of 1 means an earlier request ended in the third callback in
                    // OpenAndroidPermission, so the app-settings panel is shown instead of
                    // requesting again.
                    if (isShowAppSettings == 0)
                    {
                        storageInfoPanel.SetActive(true);
                        OpenAndroidPermission();
                    }
                    else {
                        goToAppInfo.SetActive(true);
                        storageInfoPanel.SetActive(false);
                        goToApp.onClick.AddListener(() => {
                            UniAndroidPermission.GoToAppSetting(AndroidPermission.WRITE_EXTERNAL_STORAGE);
                            // Polling begins when the settings page opens, so returning with
                            // storage granted continues the flow without a restart.
                            InvokeRepeating("CheckInPermit", 0.1f, 0.1f);
                        });
                    }
                }
            }
        }
        else {
            // Without runtime permissions, only the agreement step runs, and the scene loads 0.1
            // seconds after acceptance or at once on later launches.
            if (isShowAggrement == 0) {
                aggrementPanel.SetActive(true);
                eulaButton.onClick.AddListener(() => {
					RGAnalyticsController.EulaOrTermsPressed("eula");
                    buttonPanel.SetActive(false);
                    textPanel.SetActive(true);
                    backButton.gameObject.SetActive(true);
                    allText.text = Aggrement.EULA;
                    scrollBar.value = 1f;
                    headerText.text = "Eula";
                });
                privacyButton.onClick.AddListener(() => {
					RGAnalyticsController.EulaOrTermsPressed("privacy");
                    buttonPanel.SetActive(false);
                    textPanel.SetActive(true);
                    backButton.gameObject.SetActive(true);
                    allText.text = Aggrement.PRIVACY_POLICY;
                    scrollBar.value = 1f;
                    headerText.text = "Privacy Policy";
                });
                termsButton.onClick.AddListener(() => {
					RGAnalyticsController.EulaOrTermsPressed("terms");
                    buttonPanel.SetActive(false);
                    textPanel.SetActive(true);
                    backButton.gameObject.SetActive(true);
                    allText.text = Aggrement.TERMS_CONDITION;
                    scrollBar.value = 1f;
                    headerText.text = "Terms And Conditions";
                });
                backButton.onClick.AddListener(() => {
                    textPanel.SetActive(false);
                    buttonPanel.SetActive(true);
                    backButton.gameObject.SetActive(false);
                    headerText.text = "Legal Aggrements";
                });
                acceptButton.onClick.AddListener(() => {
					RGAnalyticsController.EulaContinuePressed();
                    quittingAllowed = true;
                    PlayerPrefs.SetInt(SHOW_AGGREMENT, 1);
                    aggrementPanel.SetActive(false);
                    Invoke("GoToGameFirstScene", 0.1f);
                });
            }
            else {
                Invoke ("GoToGameFirstScene", 0.1f);
            }
        }
    }

    /// <summary>
    /// Requests ACCESS_COARSE_LOCATION; all three callbacks start the same polling, and
    /// CheckInPermit checks only storage, so the location result does not change what happens next.
    /// </summary>
    private void StoragePermission() {
        UniAndroidPermission.RequestPremission(AndroidPermission.ACCESS_COARSE_LOCATION, () =>
        {
            InvokeRepeating("CheckInPermit", 0.1f, 0.1f);
        }, () => { InvokeRepeating("CheckInPermit", 0.1f, 0.1f); }, () => { InvokeRepeating("CheckInPermit", 0.1f, 0.1f); });
    }

    /// <summary>
    /// Runs every 0.1 seconds until storage is granted, then stops polling. It rereads the location
    /// flag because a panel may have set it since Start. If the flag is still 0, it shows the
    /// location panel; otherwise it loads the scene after 0.5 seconds.
    /// </summary>
    private void CheckInPermit() {
        isShowLocation = PlayerPrefs.GetInt(SHOW_LOCATION);
        if (UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
        {
            CancelInvoke("CheckInPermit");
            if (isShowLocation == 0)
            {
                locationInfoPanel.SetActive(true);
                PlayerPrefs.SetInt(SHOW_LOCATION, 1);
                locationAcceptButton.onClick.AddListener(() => StoragePermission());
            }
            else {
                Invoke("GoToGameFirstScene", 0.5f);
            }
        }
    }

    /// <summary>
    /// Only wires the storage panel's button; the permission request is made when that button is
    /// tapped.
    /// </summary>
    private void OpenAndroidPermission() {
        storageAcceptButton.onClick.AddListener(() => {
			RGAnalyticsController.EulaOKPressed();
            AndroidPermission permissionName = AndroidPermission.WRITE_EXTERNAL_STORAGE;
            // The first callback opens the location panel, the second does nothing, and the third
            // switches to the app-settings panel and saves SHOW_APP_SETTINGS as 1, which sends
            // later launches to that panel.
            UniAndroidPermission.RequestPremission(permissionName, () =>
            {
                locationInfoPanel.SetActive(true);
                PlayerPrefs.SetInt(SHOW_LOCATION, 1);
                locationAcceptButton.onClick.AddListener(() => StoragePermission());
            }, () => { }, () =>
            {
                storageInfoPanel.SetActive(false);
                goToAppInfo.SetActive(true);
                PlayerPrefs.SetInt(SHOW_APP_SETTINGS, 1);
                goToApp.onClick.AddListener(() => {
                    UniAndroidPermission.GoToAppSetting(AndroidPermission.WRITE_EXTERNAL_STORAGE);
                    InvokeRepeating("CheckInPermit", 0.1f, 0.1f);
                });
            });

        });
        
    }
    /// <summary>
    /// Loads the scene by name, so a scene with this name must be included in the build.
    /// </summary>
    private void GoToGameFirstScene()
    {
        SceneManager.LoadScene("GameFirstScene");
    }

	public void BackPressed()
	{
		if(quittingAllowed)
			Application.Quit();
		else
			ToastMessageScript.toast.showToastOnUiThread("Back Button is disabled on this screen.");
	}
}
