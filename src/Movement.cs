/*
 * Eases this object toward lastGo once SetInfo has stored the endpoints. Each frame it lerps from
 * the current position by a sine ease-out factor that rises from 0 to 1 over lerpTime seconds. The
 * component disables itself when lastGo and startGo are within 0.1 units of each other; this
 * object's own position is not checked.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

	private GameObject startGo, lastGo;
	private bool isOk;
	private float currentLerpTime, t;
	private float lerpTime = 1f;
	
	void Awake()
	{
		isOk = false;
		currentLerpTime = 0f;
	}
	
	
	void Update()
	{
		
		currentLerpTime += Time.deltaTime;
		if (currentLerpTime > lerpTime) {
			currentLerpTime = lerpTime;
		}
		
		// For example, at 0.5 s, t = sin(0.5·π/2) ≈ 0.707, and from 1 s on, t stays at 1.
		t = currentLerpTime / lerpTime;
		t = Mathf.Sin(t * Mathf.PI * 0.5f);
		
		if(isOk)
			this.transform.position = Vector3.Lerp(this.transform.position, lastGo.transform.position, t);
		if(Vector3.Distance(lastGo.transform.position,startGo.transform.position)<0.1f)
		{
			this.enabled = false;
		}
	}

	public void SetInfo(GameObject startGo, GameObject lastGo)
	{
		this.startGo = startGo;
		this.lastGo = lastGo;
		currentLerpTime = 0f;
		isOk = true;
	}
	
}
