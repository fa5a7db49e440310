/*
 * Uses the same easing as ZoomIn, but lerps all three axes toward scale, while the stop check
 * compares against (scale, scale, 0). Awake forces duration to 5, and nothing moves until SetInfo
 * is called.
 */
using UnityEngine;

public class ZoomOut : MonoBehaviour {
	private bool isOk;
	public float duration;
	public float scale;
	
	
	void Awake()
	{
		isOk = false;
		duration = 5f;
	}
	
	
	void Update()
	{
		if(isOk)
			this.transform.localScale= Vector3.Lerp(this.transform.localScale,new Vector3(scale,scale,scale),Time.deltaTime*duration);
		if(Vector3.Distance(new Vector3(scale,scale,0),this.transform.localScale)<0.001f)
		{	
			this.enabled = false;
		}
	}
	
	public void SetInfo(float scale)
	{
		this.scale = scale;
		isOk = true;
	}
}
