using UnityEngine;

using UnityEngine.UI;
using CoreData;

/// <summary>
/// Empty component with no behaviour.
/// </summary>
public class TrainingDetailsUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
