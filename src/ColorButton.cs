/*
 * Makes a button offer its own image colour as a jersey colour: on click it sends that colour as
 * 0–255 integers to the controller given by SetController, which must be set before the first
 * click, then enlarges the button.
 */
using UnityEngine;
using UnityEngine.UI;


public class ColorButton : MonoBehaviour
{
    JerseyColorSelection controller;
    Button button;
    Color jerseyColor;
	RectTransform rectTransform;
	void Awake()
    {
        button = GetComponent<Button>();
        jerseyColor = GetComponent<Image>().color;
		rectTransform = GetComponent<RectTransform>();
	}

    private void Start()
    {
        button.onClick.AddListener(() =>
        {
            ButtonAction();
        }
        );
    }

    void ButtonAction()
    {
        CoreData.Trio temp = new CoreData.Trio();
        // Rounds up, so a channel of 0.5 gives 127.5 and becomes 128.
        temp.r = Mathf.CeilToInt(jerseyColor.r * 255);
        temp.g = Mathf.CeilToInt(jerseyColor.g * 255);
        temp.b = Mathf.CeilToInt(jerseyColor.b * 255);
        controller.SetColor(temp);
        ZoomButton();
    }

    public void SetController(JerseyColorSelection controller)
    {
        this.controller = controller;
    }

    public void ButtonNormal() {
		rectTransform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void ZoomButton() {
		rectTransform.localScale = new Vector3(1.3f, 1.3f, 1f);
	}
}
