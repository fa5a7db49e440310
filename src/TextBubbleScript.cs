/*
 * Writes a headline and body text into the bubble's two Text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextBubbleScript : MonoBehaviour
{
	public Text title;
	public Text des;

	public void showBubble(string title, string des)
	{
		this.title.text = title.ToString();
		this.des.text = des.ToString();
	}
}
