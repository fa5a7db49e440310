using UnityEngine;

/// <summary>
/// Eases its CanvasGroup's alpha from 0 up to 1 at a rate of duration per second.
/// </summary>
public class FadeIn : MonoBehaviour {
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
			canvasGroup.alpha = Mathf.Lerp(canvasGroup.alpha, 1f, Time.deltaTime*duration);
		if(isOk && 1f - canvasGroup.alpha < 0.001f)
		{
			canvasGroup.alpha = 1f;
			this.enabled = false;
		}
	}

	public void SetInfo()
	{
		canvasGroup.alpha = 0f;
		isOk = true;
	}
}
