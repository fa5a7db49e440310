/*
 * Holds the merch screen's scene references and has no logic of its own; other code reads these
 * fields to fill texts, play animators and toggle panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class MerchUI : MonoBehaviour
{
    public Text headerText;
    public Text timerText;

    //collecting info
    public Text textItemNameCollecting;
    public Text textRewardAmountCollecting;
    public Image imageItemCollecting;

    //collection info
    public Text textItemNameCollection;
    public Text textRewardAmountCollection;
    public Image imageItemCollection;


    public Text boostAmountText;

    public Button buttonCollect;
    public Button buttonBoost;
    public Button buttonLucky;

    public Button mainMenuButton;

    public GameObject collectingPanel;
    public GameObject collectionPanel;
    public GameObject boostingPanel;

    public GameObject rouleteHolder;
    public GameObject rouleteWonPanel;
    public Text wonItemName;
    public Text wonItemValue;
    public Image wonItemImage;

    public GameObject failurePanel;
    public Text failureText;

    /// <summary>
    /// The collect, boost and lucky actions each have a matching animator, image, button image and
    /// active GameObject; the main menu button has a button image and an active GameObject too.
    /// </summary>
    public Animator collectAnimator;
    public Animator boostAnimator;
    public Animator luckyAnimator;

    public Image collectImage;
    public Image boostImage;
    public Image luckyImage;

    public Image collectButtonImage;
    public Image mainMenuButtonImage;
    public Image boostButtonImage;
    public Image luckyDrawButtonImage;


    public GameObject collectActiveGO;
    public GameObject mainMenuActiveGO;
    public GameObject boostActiveGO;
    public GameObject luckyDrawActiveGO;

    public Animator coinAdded;
}
