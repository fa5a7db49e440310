/*
 * Spins its object about the Y axis at speed degrees per second, scaled by frame time.
 */
using UnityEngine;

public class PlayerRotate : MonoBehaviour
{
    public float speed = 35f;
    private void Update()
    {
        transform.Rotate(new Vector3(0, speed * Time.deltaTime    ,0));
    }
}
