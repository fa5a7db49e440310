/*
 * Reports a UI marker's local position from the RectTransform cached in Awake.
 */
using UnityEngine;


public class CornerPoint : MonoBehaviour
{
	private RectTransform rectTransform;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    public Vector3 GetLocalPosition(){
    	return rectTransform.localPosition;
    }
}
