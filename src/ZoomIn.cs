/*
 * Scales the object toward (scale, scale, 0) after SetInfo. Each frame covers a fraction
 * Time.deltaTime·duration of the remaining gap; Awake forces duration to 5, so at 60 fps that is
 * about 8% per frame. The component disables itself within 0.001 of the target.
 */
using UnityEngine;

public class ZoomIn : MonoBehaviour {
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
			this.transform.localScale= Vector3.Lerp(this.transform.localScale,new Vector3(scale,scale,0f),Time.deltaTime*duration);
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
