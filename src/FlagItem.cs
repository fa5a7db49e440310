/*
 * Drives one flag in an animated UI list. An Animator float, whose parameter hash is computed once
 * into a static, holds the flag's weight. Both SetWeight methods also reorder the flag among its
 * siblings and make it opaque near the ends of the weight range. The other methods fade or restore
 * the root Image's alpha and switch the child Image on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlagItem : MonoBehaviour
{
    private static int appearWeight = Animator.StringToHash("weight");
    Animator animator;
    Image image;
    Image animImage;
    void Awake()
    {
        animator = GetComponent<Animator>();
        image = GetComponent<Image>();
        animImage = transform.GetChild(0).GetComponent<Image>();
    }
    public void ChangeOpacity()
    {
        image.color = new Color(image.color.r, image.color.g, image.color.b, 0);

    }
    public void SetWeight(float weight)
    {
        animator.SetFloat(appearWeight, weight);
        // Above 0.95 or below -0.1 the flag moves to the first sibling slot, so it draws behind
        // the others, and becomes fully opaque.
        if (weight > 0.95f || weight < -0.1f)
        {
            transform.SetAsFirstSibling();
            image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
        }

    }

    public void SetWeightLeft(float weight)
    {
        animator.SetFloat(appearWeight, weight);
        // Any weight below 0.1, negatives included, brings the flag to the front and makes it
        // opaque; from 0.1 up only the parameter changes.
        if (weight >= 0 && weight < 0.1f)
        {
            transform.SetAsLastSibling();
            image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
        }
        else if (weight < 0)
        {
            transform.SetAsLastSibling();
            image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
        }



    }

    public float GetWeight() {
       return  animator.GetFloat(appearWeight);
    }

    internal void SetFlag(Sprite flag)
    {
        image.sprite = flag;
        
    }

    public void ResetTransperant()
    {
        image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
    }

    public void CreateTransperant(float val)
    {
        // Lowers only alpha, so two calls with 0.3 on an opaque flag leave alpha at 0.4.
        image.color = image.color - new Color(0, 0, 0, val);

    }

    internal void ActivateFlagAnim()
    {
        animImage.enabled = true;
    }

    public void DeactiveFlagAnim()
    {
        animImage.enabled = false;
    }

    public int GetSiblingIndex()
    {
        return transform.GetSiblingIndex();
    }
}
