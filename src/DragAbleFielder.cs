/*
 * Makes a fielder icon on the field-setup panel draggable. Pointer-down starts dragging and
 * pointer-up stops it, and while dragging, Update moves the icon to the mouse.
 * CustomFieldSetupController places the icon through SetPosition and reads it back through
 * GetLocalPosition.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragAbleFielder : MonoBehaviour
{
	private RectTransform rectTransform;
    private EventTrigger eventTrigger;
    private bool dragging;

    void Awake()
    {
        eventTrigger = GetComponent<EventTrigger>();
        rectTransform = GetComponent<RectTransform>();
    }

    void Start()
    {
        // The entries are added in Start, after Awake has looked up the EventTrigger, so the
        // object needs that component.
        EventTrigger.Entry downEvent = new EventTrigger.Entry();
        downEvent.eventID = EventTriggerType.PointerDown;
        downEvent.callback.AddListener((data) => { PointerDown(); });

        EventTrigger.Entry upEvent = new EventTrigger.Entry();
        upEvent.eventID = EventTriggerType.PointerUp;
        upEvent.callback.AddListener((data) => { PointerUp(); });
        eventTrigger.triggers.Add(downEvent);
        eventTrigger.triggers.Add(upEvent);
    }
    void SetRandomPosition(){
    	Vector3 randomPosition = new Vector3(Random.Range(CustomFieldSetupController.instance.minX,CustomFieldSetupController.instance.maxX),Random.Range(CustomFieldSetupController.instance.minY,CustomFieldSetupController.instance.maxY),0);
		rectTransform.localPosition = randomPosition;
    }

    void Update()
    {
        if (dragging)
        {
            // Sets the world position straight from the mouse's screen coordinates, unlike
            // SetPosition, which works in local coordinates.
            transform.position = Input.mousePosition;
        }
    }
    void PointerDown()
    {
        dragging = true;
    }
    void PointerUp()
    {
        dragging = false;
    }

    public Vector3 GetLocalPosition(){
    	return rectTransform.localPosition;
    }

    public void SetPosition(Vector3 position){
    	rectTransform.localPosition = position;
    	
    }
    
}
