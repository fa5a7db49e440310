/*
 * Displays one revealed card: its name, description, sprite, a tier glow and a +count label. The
 * child-1 animator has its controller swapped for the tier glow. The object's own animator
 * receives the Weight value and start trigger that CardOpeningController sets during the reveal.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardOpeningInfo : MonoBehaviour {

    public Text cardName;
    public Text cardDescription;
    public Image selectedImage;
    public Image cardImage;
    public Text numberText;
    public RuntimeAnimatorController goldGlow;
    public RuntimeAnimatorController silverGlow;
    public RuntimeAnimatorController bronzeGlow;
    private Animator _animator;
    private Animator ownAnim;

    private void Awake()
    {
        _animator = transform.GetChild(1).GetComponent<Animator>();
        ownAnim = transform.GetComponent<Animator>();
    }

    public void SetCard(Card card, bool isSilver, bool isBronze, bool isGold)
    {
        CardCommonSetUp(card, isSilver, isBronze, isGold);
    }
	
    private void CardCommonSetUp(Card card, bool isSilver, bool isBronze, bool isGold)
    {
        cardName.text = GetName(card.Name);
        cardDescription.text = GetDescription(card.Description);
        Debug.Log(card.Name);
        cardImage.sprite = CardSpriteRef.instance.GetSprite(card.Name);


        // The checks are independent, so if several flags are true the later one wins, with gold
        // last. If none is true, the current controller is kept.
        if (isSilver)
        {
            _animator.runtimeAnimatorController = silverGlow;
        }
        if (isBronze)
        {
            _animator.runtimeAnimatorController = bronzeGlow;
        }
        if (isGold)
        {
            _animator.runtimeAnimatorController = goldGlow;
        }        
    }

    /// <summary>
    /// Joins the first two space-separated words without a space. Example: "Fire Dragon Card"
    /// becomes "FireDragon". A name with fewer than two words throws.
    /// </summary>
    private string GetName(string str)
    {
        string returnValue = string.Empty;
        string[] strings = str.Split(' ');

        for (int i = 0; i < 2; i++)
        {
            returnValue = returnValue + strings[i];
        }

        return returnValue;
    }

    /// <summary>
    /// Keeps the text before the first "by". The match is case-sensitive and also hits inside
    /// words. Examples: "Boost speed by 10%" becomes "Boost speed " and "Standby" becomes "Stand".
    /// </summary>
    private string GetDescription(string str)
    {
        string returnValue = string.Empty;
        string[] strings = str.Split(new string[] { "by" }, System.StringSplitOptions.None);
        returnValue = strings[0];

        return returnValue;
    }

    public void ClearAllAnim()
    {
        _animator.runtimeAnimatorController = null;
    }

    public void SetNumberText(int str)
    {
        numberText.text = "+"+str.ToString();
    }

    public void DeActiveNumberText()
    {
        numberText.text = string.Empty;
    }

    /// <summary>
    /// The animator controller on this object must define a float named Weight and a trigger named
    /// start.
    /// </summary>
    internal void SetWeight(float p)
    {
        ownAnim.SetFloat("Weight", p);
    }

    public float GetWeight()
    {
        return ownAnim.GetFloat("Weight");
    }

    public void SetTrigger()
    {
        ownAnim.SetTrigger("start");
    }
}
