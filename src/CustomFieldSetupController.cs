/*
 * Runs the custom field-setup panel. Twelve preset buttons, four each for aggressive, defensive
 * and ordinary, load positions from an IFieldSetup component and place nine draggable fielder
 * icons on a field image. Corner markers give the image's bounds in Start, and world coordinates
 * are scaled so that 40 world units reach the edge. A caller registers through
 * EnableFieldSetupSelection, and Apply records the choice in RunTimeData, hands the positions to
 * that caller and hides the panel through an Animator trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomFieldSetupController : MonoBehaviour, IBackButtonSubscriber
{
	public CornerPoint upperLeft;
    public CornerPoint lowerLeft;
    public CornerPoint upperRight;
    public CornerPoint lowerRight;
    /// <summary>
    /// Filled from the corner markers in Start and read by the coordinate mapping and by
    /// DragAbleFielder; these stay zero until Start runs.
    /// </summary>
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

   	/// <summary>
   	/// Set in Awake, so the last instance to wake is the one reachable here.
   	/// </summary>
   	public static CustomFieldSetupController instance;

   	private Animator fsController;
   	private DragAbleFielder[] fielders;

   	public Button applyBtn,closeBtn;

   	[Header("Aggressive")]
    public Button aggressive1;
    public Button aggressive2;
    public Button aggressive3;
    public Button aggressive4;
    private Image aggressive1Sprite;
    private Image aggressive2Sprite;
    private Image aggressive3Sprite;
    private Image aggressive4Sprite;

    [Header("Defensive")]
    public Button defensive1;
    public Button defensive2;
    public Button defensive3;
    public Button defensive4;
    private Image defensive1Sprite;
    private Image defensive2Sprite;
    private Image defensive3Sprite;
    private Image defensive4Sprite;

    [Header("Ordinary")]
    public Button ordinary1;
    public Button ordinary2;
    public Button ordinary3;
    public Button ordinary4;
    private Image ordinary1Sprite;
    private Image ordinary2Sprite;
    private Image ordinary3Sprite;
    private Image ordinary4Sprite;

	public GameObject fsetupController;
    public Sprite normal;
    public Sprite highlighted;

    public Button crossButton;

    /// <summary>
    /// The trigger hash is computed once and reused by every hide.
    /// </summary>
    private static readonly int hidden = Animator.StringToHash("hidden");
    private IFieldSetup fieldSetup;
    private ICustomFSUser user;
    private Vector2[] fieldingPositions;

    /// <summary>
    /// fsType is 0, 1 or 2 for aggressive, defensive or ordinary; it is recorded on apply together
    /// with lastSelectedIndex.
    /// </summary>
    private int fsType;
    private int lastSelectedIndex;

    /// <summary>
    /// A flat index from 0 to 11 (category times 4 plus button), used to re-highlight the chosen
    /// button.
    /// </summary>
    private int lastSelectedSetup;


    void Awake()
    {
        instance = this;
        fielders = new DragAbleFielder[9];
        fsController = GetComponent<Animator>();

        // Expects nine DragAbleFielder objects under the first child of the second child; this
        // order is the order in which positions are assigned.
        for (int i = 0; i < 9; i++)
        {
            fielders[i] = transform.GetChild(1).GetChild(0).GetChild(i).GetComponent<DragAbleFielder>();
        }

        // The images must be cached before any listener or ToggleButtons runs, since they are used
        // unguarded.
        InitButtonSprites();


        aggressive1.onClick.AddListener(() =>
        {
            SetAgressive(0);
            ToggleButtons(aggressive1Sprite);
        });
        aggressive2.onClick.AddListener(() =>
        {
            SetAgressive(1);
            ToggleButtons(aggressive2Sprite);
        });
        aggressive3.onClick.AddListener(() =>
        {
            SetAgressive(2);
            ToggleButtons(aggressive3Sprite);
        });
        aggressive4.onClick.AddListener(() =>
        {
            SetAgressive(3);
            ToggleButtons(aggressive4Sprite);
        });

        defensive1.onClick.AddListener(() =>
        {
            SetDefensive(0);
            ToggleButtons(defensive1Sprite);
        });
        defensive2.onClick.AddListener(() =>
        {
            SetDefensive(1);
            ToggleButtons(defensive2Sprite);
        });
        defensive3.onClick.AddListener(() =>
        {
            SetDefensive(2);
            ToggleButtons(defensive3Sprite);
        });
        defensive4.onClick.AddListener(() =>
        {
            SetDefensive(3);
            ToggleButtons(defensive4Sprite);
        });

        ordinary1.onClick.AddListener(() =>
        {
            SetOrdinary(0);
            ToggleButtons(ordinary1Sprite);
        });
        ordinary2.onClick.AddListener(() =>
        {
            SetOrdinary(1);
            ToggleButtons(ordinary2Sprite);
        });
        ordinary3.onClick.AddListener(() =>
        {
            SetOrdinary(2);
            ToggleButtons(ordinary3Sprite);
        });
        ordinary4.onClick.AddListener(() =>
        {
            SetOrdinary(3);
            ToggleButtons(ordinary4Sprite);
        });

        // After apply or close, the highlight returns to the last preset chosen, which is also the
        // one that was applied.
        applyBtn.onClick.AddListener(() =>{
            ApplyFieldSetup();
            ToggleButtons(lastSelectedImage());
        });
        closeBtn.onClick.AddListener(() =>{
            CloseFSSelection();
            ToggleButtons(lastSelectedImage());
        });

        // The cross button only hides the panel and leaves the highlight as it is.
        crossButton.onClick.AddListener(()=>{
            CloseFSSelection();
        });

        fieldSetup = fsetupController.GetComponent<IFieldSetup>();
    }
    void Start()
    {
        // minX comes from the upper-left x and minY from the lower-left y, while maxX and maxY
        // both come from the upper-right marker.
        minX = upperLeft.GetLocalPosition().x;
        maxX = upperRight.GetLocalPosition().x;

        minY = lowerLeft.GetLocalPosition().y;
        maxY = upperRight.GetLocalPosition().y;

        ToggleButtons(aggressive1Sprite);
    }

    /// <summary>
    /// Stores the caller that ApplyFieldSetup will notify, so this must run before Apply is
    /// pressed; it then previews the first aggressive setup.
    /// </summary>
    public void EnableFieldSetupSelection(ICustomFSUser user){
    	this.user = user;
    	SetAgressive(0);
    }

    public void PrintFielderPos(){
    	// Converts each icon back to world units with the inverse of the Map methods and logs the
    	// result at error level.
    	for(int i = 0;i<fielders.Length;i++){
    		Vector3 pos = fielders[i].GetLocalPosition();
    		Debug.LogError("X: "+(pos.x/maxX*40) + " -- Z: "+ (pos.y/maxY*40));
    	}
    }

    /// <summary>
    /// Scales world units so that 40 lands on maxX; with maxX 200, world 20 maps to 100.
    /// </summary>
    public float MapXCoordinate(float worldCoordinate){
        return (worldCoordinate/40)*maxX;
    }

    public float MapYCoordinate(float worldCoordinate){
        return (worldCoordinate/40)*maxY;
    }

    /// <summary>
    /// Reads one position per fielder, so the array needs at least nine entries. World y becomes
    /// the negated UI x and world x becomes UI y, so world (10, 20) with maxX 200 and maxY 300
    /// lands at (-100, 75).
    /// </summary>
    public void SetFieldingPosition(Vector2[] fielderPositions){
        for(int i = 0 ; i < fielders.Length ;i++)
        {
            Vector2 fielder = fielderPositions[i];
            fielders[i].SetPosition(new Vector3(-MapXCoordinate(fielder.y),MapYCoordinate(fielder.x),0));
        }
    }

    private void SetAgressive(int index){
        fsType = 0;
        lastSelectedIndex = index;
        lastSelectedSetup = index;
        // The returned array is kept, and ApplyFieldSetup sends these preset positions; dragging
        // the icons does not change them.
        fieldingPositions = fieldSetup.GetAggresiveSetup(index);
        SetFieldingPosition(fieldingPositions);
    }

    private void SetDefensive(int index){
        fsType = 1;
        lastSelectedIndex = index;
         // Defensive buttons use flat indices 4 to 7.
         lastSelectedSetup = index+4;
        fieldingPositions = fieldSetup.GetDefensiveSetup(index);
        SetFieldingPosition(fieldingPositions);
    }


    private void SetOrdinary(int index){
        fsType = 2;
        lastSelectedIndex = index;
        // Ordinary buttons use flat indices 8 to 11.
        lastSelectedSetup = index+8;
        fieldingPositions = fieldSetup.GetNormalSetup(index);
        SetFieldingPosition(fieldingPositions);
    }

    private void ApplyFieldSetup(){
        BowlerFielding field = new BowlerFielding();
        field.type = fsType;
        field.index = lastSelectedIndex;
        // The type and index go to RunTimeData before the caller receives the positions.
        RunTimeData.instance.AddBowlerFielding(field);
    	user.ApplyFieldSetup(fieldingPositions);
        fsController.SetTrigger(hidden);
    }

    private void CloseFSSelection(){
    	fsController.SetTrigger(hidden);
    }

    /// <summary>
    /// Resets all twelve preset images to the normal sprite, then marks the given one;
    /// overrideSprite leaves each Image's own sprite unchanged.
    /// </summary>
    void ToggleButtons(Image toggledOn){
        aggressive1Sprite.overrideSprite = normal;
        aggressive2Sprite.overrideSprite = normal;
        aggressive3Sprite.overrideSprite = normal;
        aggressive4Sprite.overrideSprite = normal;

        defensive1Sprite.overrideSprite = normal;
        defensive2Sprite.overrideSprite = normal;
        defensive3Sprite.overrideSprite = normal;
        defensive4Sprite.overrideSprite = normal;
 
        ordinary1Sprite.overrideSprite = normal;
        ordinary2Sprite.overrideSprite = normal;
        ordinary3Sprite.overrideSprite = normal;
        ordinary4Sprite.overrideSprite = normal;
        toggledOn.overrideSprite = highlighted;
    }

    void InitButtonSprites(){
        aggressive1Sprite = aggressive1.GetComponent<Image>();
        aggressive2Sprite = aggressive2.GetComponent<Image>();
        aggressive3Sprite = aggressive3.GetComponent<Image>();
        aggressive4Sprite = aggressive4.GetComponent<Image>();

        defensive1Sprite = defensive1.GetComponent<Image>();
        defensive2Sprite = defensive2.GetComponent<Image>();
        defensive3Sprite = defensive3.GetComponent<Image>();
        defensive4Sprite = defensive4.GetComponent<Image>();

        ordinary1Sprite = ordinary1.GetComponent<Image>();
        ordinary2Sprite = ordinary2.GetComponent<Image>();
        ordinary3Sprite = ordinary3.GetComponent<Image>();
        ordinary4Sprite = ordinary4.GetComponent<Image>();
    }

    /// <summary>
    /// Maps the flat index back to its button image; any value outside 0 to 11 falls back to the
    /// first aggressive button.
    /// </summary>
    private Image lastSelectedImage(){
        if(lastSelectedSetup==0)
            return aggressive1Sprite;
        else if(lastSelectedSetup==1)
            return aggressive2Sprite;
        else if(lastSelectedSetup==2)
            return aggressive3Sprite;
        else if(lastSelectedSetup==3)
            return aggressive4Sprite;
        else if(lastSelectedSetup==4)
            return defensive1Sprite;
        else if(lastSelectedSetup==5)
            return defensive2Sprite;
        else if(lastSelectedSetup==6)
            return defensive3Sprite;
        else if(lastSelectedSetup==7)
            return defensive4Sprite;
        else if(lastSelectedSetup==8)
            return ordinary1Sprite;
        else if(lastSelectedSetup==9)
            return ordinary2Sprite;
        else if(lastSelectedSetup==10)
            return ordinary3Sprite;                      
        else if(lastSelectedSetup==11)
            return ordinary4Sprite; 

        return aggressive1Sprite;                              

    }
    /// <summary>
    /// Back-button handler from IBackButtonSubscriber; it hides the panel like the close buttons
    /// but does not re-highlight.
    /// </summary>
    public void BackPressed()
    {
        CloseFSSelection();
        BackButtonController.backController.AddBackSceneSuscriber();
    }
}
