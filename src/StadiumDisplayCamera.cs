/*
 * Turns this object about its own up axis continuously, at angularSpeed degrees per second.
 */
using UnityEngine;

public class StadiumDisplayCamera : MonoBehaviour
{
	public float angularSpeed;

	private void Update ()
	{
		MoveCirclingStadium ();
	}

	private void MoveCirclingStadium(){
		transform.Rotate (0,Time.deltaTime*angularSpeed,0);
	}
}
