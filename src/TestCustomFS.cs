/*
 * Opens the custom field-setup panel from a button and receives the applied positions as its
 * ICustomFSUser.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestCustomFS : MonoBehaviour,ICustomFSUser
{
	public Button customFsButton;
	public CustomFieldSetupController fsController;
	private IFieldSetup fieldSetup;
	public GameObject fieldPosSetUpController;
    // Start is called before the first frame update
    void Start()
    {
        customFsButton.onClick.AddListener(()=>{
        	OpenFs();
        });
        fieldSetup = fieldPosSetUpController.GetComponent<IFieldSetup>();
    }

    void OpenFs(){
    	fsController.gameObject.SetActive(true);
    	// The half-second delay lets the newly activated controller run Start, which fills the
    	// maxX and maxY that the position mapping multiplies by. Invoke finds TryNewFS by name, so
    	// renaming that method breaks this call.
    	Invoke("TryNewFS",0.5f);
    }

    void TryNewFS(){
    	fsController.EnableFieldSetupSelection(this);

    }

    public void ApplyFieldSetup(Vector2[] fielderPositions){
    	Vector2[] onSideFielders = fieldSetup.FindingGapRegions(fielderPositions);
    }
}
