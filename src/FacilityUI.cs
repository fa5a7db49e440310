/*
 * Abstract base for tappable facility tiles. Awake caches the animator, button and game controller
 * and hooks up the button. Initiate must then supply the callback handler and SetData the button
 * panel before any click, because the click handler uses both. A click lets the subclass react
 * first, reports the tile to the handler, fills the details panel for this facility and fires the
 * panel's show trigger.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class FacilityUI : MonoBehaviour
{
    Button facilityButton;
    Animator animator;
    Animator buttonPanelAnimator;

    protected GameController gameController;

    [HideInInspector]
    public string facilityName;

    GameObject buttonPanel;
    protected FacilityStateDetails detailsPanel;
    protected IButtonCallbackHandler controller;

    protected CoreData.Facility facility;

    public List<string> textList;

    /// <summary>
    /// Awake runs before any subclass Start, so gameController is set by the time the entry
    /// coroutines use it.
    /// </summary>
    private void Awake()
    {
        animator = GetComponent<Animator>();
        facilityButton = GetComponent<Button>();

        gameController = GameController.Controller();

        facilityButton.onClick.AddListener(delegate { FacilityButtonClicked(); });
    }

    void FacilityButtonClicked()
    {
        OnClick(controller);
        controller.FacilityClicked(this);
        detailsPanel.ShowInfo(facility,this);
        // The animator runs from a click until the next Refresh, which turns it off again and
        // makes the button tappable.
        animator.enabled = true;
        buttonPanelAnimator.SetTrigger("show");
    }

    public void Initiate(IButtonCallbackHandler controller, CoreData.Facility facility)
    {
        this.controller = controller;
        this.facility = facility;
    }

    public void SetData(GameObject buttonPanel, List<string> textList)
    {
        this.buttonPanel = buttonPanel;
        this.detailsPanel = buttonPanel.GetComponent<FacilityStateDetails>();
        this.textList = textList;
        this.buttonPanelAnimator = buttonPanel.GetComponent<Animator>();

    }

    public void Refresh()
    {
        facilityButton.interactable = true;
        animator.enabled = false;
    }

    public void ButtonOff()
    {
        facilityButton.interactable = false;
    }
    public void ButtonOn()
    {
        facilityButton.interactable = true;
    }

    public abstract void ActionEnter();
    public abstract void ActionUpgrade(IButtonCallbackHandler controller);
    public abstract void OnClick(IButtonCallbackHandler controller);
}
