/*
 * Pulses the attached Image's color between white and glowColor, one full swing every two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlowingEffect : MonoBehaviour
{

    Image glowImage;
    public Color glowColor;
    void Awake()
    {
        glowImage = GetComponent<Image>();
    }
    void Update()
    {
        glowImage.color = Color.Lerp(Color.white, glowColor, Mathf.PingPong(Time.time, 1.0f));
    }
}
