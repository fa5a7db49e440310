using UnityEngine;

/// <summary>
/// Like FadeIn, but eases the alpha from where it is down to 0.
/// </summary>
public class FadeOut : MonoBehaviour {
	private bool isOk;
	public float duration;
	private CanvasGroup canvasGroup;


	void Awake()
	{
		isOk = false;
		duration = 5f;
		canvasGroup = GetComponent<CanvasGroup>();
	}


	void Update()
	{
		if(isOk)
			canvasGroup.alpha = Mathf.Lerp(canvasGroup.alpha, 0f, Time.deltaTime*duration);
		if(isOk && canvasGroup.alpha < 0.001f)
		{
			canvasGroup.alpha = 0f;
			this.enabled = false;
		}
	}

	public void SetInfo()
	{
		isOk = true;
	}
}
