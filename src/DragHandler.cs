/*
 * Scrolls a Scrollbar slowly on its own and lets the user push it by dragging. The on-screen back
 * button and the device back key both return to home settings.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragHandler : MonoBehaviour , IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler, IBackButtonSubscriber {

    Vector2 startPos;
    Vector2 endPos;
    Vector2 pos;
    public Scrollbar scroll;
    bool isDrag;
    public Button backButton;

    private void Start()
    {
        scroll.value = 1f;
        backButton.onClick.AddListener(() => {
            GameController.Controller().GoToHomeSceneSettings();
        });
        BackButtonController.backController.AddSubscriber(this);
    }

    private void Update()
    {
        // While no pointer is down or dragging, the value drops by 0.0005 every frame, so the
        // auto-scroll speed depends on frame rate.
        if(!isDrag)
            scroll.value  -= 0.0005f;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        startPos = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        pos = eventData.position;
        isDrag = true;
        Calculate(pos);
    }

    private void Calculate(Vector2 pos)
    {
        // The offset is measured from where the drag started, not from the last event, so each
        // drag event moves the bar further the farther the pointer has travelled: 400 units up
        // gives 0.01 per event.
        float diff = pos.y - startPos.y;
        float factor = diff/40000f;
        scroll.value -= factor;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        endPos = eventData.position;
        isDrag = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isDrag = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isDrag = false;
    }

    public void BackPressed()
    {
        GameController.Controller().GoToHomeSceneSettings();
    }
}
