/*
 * Runs a horizontal snapping carousel over the active children of panel. SetTheElements collects
 * the active children, and alignElements lays them out anchoredDistance apart while seeding one
 * distance entry per element. Once startAnimFinished is true, each Update measures every element's
 * distance to the center marker, enlarges the closest and, unless a drag is in progress, eases the
 * panel so that element lines up. SnapToItem overrides this with a one-off move to a chosen item,
 * and StartDragging and EndDragging pause and resume the easing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScrollMenu : MonoBehaviour {
	private List<RectTransform> scrollElements;
	public RectTransform center;
	public RectTransform panel;
	public float anchoredDistance;
	public float snapSpeed;

	public float defaultScale = 1f;
	public float zoomScale = 1.4f;

	private int closestElementIndex;
	private List<float> distanceFromCenter = new List<float> ();
	private bool dragging;
	/// <summary>
	/// Update does nothing until this is set, either by SetStartAnimFinished or at the end of
	/// startAnim.
	/// </summary>
	private bool startAnimFinished;
	private Vector3 snapVector = new Vector3 ();
	private bool snappingToItem;


	void Awake ()
	{
		scrollElements = new List<RectTransform> ();
		SetTheElements ();
		
	}

    public void SetStartAnimFinished()
    {
        startAnimFinished = true;
    }

	public void SetTheElements ()
	{
		scrollElements.Clear ();
		for (int i = 0; i < panel.childCount; i++) {
			if (panel.GetChild (i).gameObject.activeInHierarchy) {
				scrollElements.Add (panel.GetChild (i) as RectTransform);
			}
		}
	}

	public System.Collections.IEnumerator startAnim ()
	{
		// Puts the panel at x = 200, waits 0.2 seconds, then eases it each frame toward a spot 300
		// units left of where it started, stopping early if a drag begins; only an undragged run
		// is pinned exactly to that spot.
		float xDiff = 200f;
		Vector3 initialPosition = panel.transform.position - new Vector3 (300, 0, 0);
		panel.transform.position = new Vector3 (xDiff, initialPosition.y, initialPosition.z);

		yield return new WaitForSeconds (0.2f);

		while (Vector3.Distance (panel.transform.position, initialPosition) > 0.5f) {
			panel.transform.position = Vector3.Lerp (panel.transform.position, initialPosition, Time.deltaTime * 3f);
			if (dragging) {
				break;
			}
			yield return new WaitForEndOfFrame ();
		}
		if (!dragging) {
			panel.transform.position = initialPosition;
		}
		startAnimFinished = true;
		yield return 0;

	}

	public void alignElements ()
	{
		for (int i = 0; i < scrollElements.Count; i++) {
			scrollElements [i].anchoredPosition = new Vector2 (i * anchoredDistance, 0);
			// Gives each element a distance entry by index, which updateDistanceFromCenter
			// overwrites every frame.
			distanceFromCenter.Add (i * anchoredDistance);
		}
	}

	public void alignActiveElements ()
	{
		int j = 0;
		// Like alignElements but drops inactive elements and rebuilds the distance list to match,
		// so both lists stay the same length.
		List<RectTransform> activeElements = new List<RectTransform> ();
		distanceFromCenter.Clear ();
		for (int i = 0; i < scrollElements.Count; i++) {
			if (scrollElements [i].gameObject.activeInHierarchy) {
				scrollElements [i].anchoredPosition = new Vector2 (j * anchoredDistance, 0);
				activeElements.Add (scrollElements [i]);
				distanceFromCenter.Add (j * anchoredDistance);
				j++;
			}
		}
		scrollElements = activeElements;
	}

	void Update ()
	{
		if (!startAnimFinished) {
			return;
		}
		if (scrollElements == null) {
			return;
		}

		updateDistanceFromCenter ();
		setClosestElementIndex ();

		// While a snap is underway the panel eases toward snapVector and the closest-element
		// easing is skipped; within 0.5 units the snap ends and normal easing resumes in the same
		// frame.
		if (snappingToItem) {
            panel.transform.position = Vector3.Lerp (panel.transform.position, snapVector, Time.deltaTime * 5f);
            if (Vector3.Distance (panel.transform.position, snapVector) < 0.5f) {
				snappingToItem = false;
			} else {
				return;
			}
		}
		if (!dragging) {
			LerpToClosestElement ();
		}
	}

	void LerpToClosestElement ()
	{
		// Target x puts the closest element at the panel's origin, e.g. index 3 with
		// anchoredDistance 300 gives -900.
		float newX = (float)(closestElementIndex * -anchoredDistance);
		float newY = Mathf.Lerp (panel.anchoredPosition.x, newX, Time.deltaTime * snapSpeed);
		panel.anchoredPosition = new Vector2 (newY, panel.anchoredPosition.y);
	}

	public void StartDragging ()
	{
		dragging = true;
	}

	public void EndDragging ()
	{
		dragging = false;
	}

	void updateDistanceFromCenter ()
	{
		for (int i = 0; i < scrollElements.Count; i++) {
			distanceFromCenter [i] = Mathf.Abs (center.transform.position.x - scrollElements [i].transform.position.x);
		}
	}

	void setClosestElementIndex ()
	{
		// Every element within 0.00001 of the minimum is enlarged, and on a tie the last such
		// index becomes closestElementIndex.
		float MinimumDistance = Mathf.Min (distanceFromCenter.ToArray ());

		for (int i = 0; i < distanceFromCenter.Count; i++) {
			if (Mathf.Abs (distanceFromCenter [i] - MinimumDistance) < 0.00001f) {
				closestElementIndex = i;
				scrollElements [closestElementIndex].transform.localScale = new Vector3 (zoomScale, zoomScale, zoomScale);
			} else {
				scrollElements [i].transform.localScale = new Vector3 (defaultScale, defaultScale, defaultScale);
			}
		}

	}

	public void SnapToItem (int index)
	{
		float distance = 0;

		// Signs the item's distance by direction, e.g. if item 2 is 600 units from center while
		// item 0 is closest, distance is -600 and the panel target moves 600 units left; if the
		// item is already closest, distance stays 0.
		if (closestElementIndex > index) {
			distance = distanceFromCenter [index];
		} else if (closestElementIndex < index) {
			distance = -distanceFromCenter [index];
		}

		snappingToItem = true;
		snapVector = panel.transform.position + new Vector3 (distance, 0, 0);

	}

	int getMinimumDistanceItem ()
	{
		int index = 0;
		float min = 5000;
		for (int i = 0; i < distanceFromCenter.Count; i++) {
			Debug.Log ("Distance " + distanceFromCenter [i] + ", minimum " + min);
			if (min > distanceFromCenter [i]) {
				index = i;
				min = distanceFromCenter [i];
				Debug.LogError ("selecting index");
			}
		}
		return index;
	}
}
