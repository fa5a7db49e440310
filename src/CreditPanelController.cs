using UnityEngine;


/// <summary>
/// Empty component with no behaviour; adding it to an object changes nothing.
/// </summary>
public class CreditPanelController : MonoBehaviour {
					
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
}
