/*
 * Tints the shared batsman and fielder materials from either a Color or a 0-255 CoreData.Trio. The
 * Material itself is changed, so every renderer using it shows the new colour.
 */
using UnityEngine;

public class PaintJersey : MonoBehaviour {

	public Texture2D battingTeamTexture;
	public Texture2D bowlingTeamTexture;
	public Material fielderMaterial;
	public Material batsmanMaterial;

	public void SetBatsmanTexture(Color color) {
        batsmanMaterial.SetColor("_Color", color);
    }

    public void SetBatsmanTexture(CoreData.Trio batsmanColor) {
        // Channels are scaled from 0-255 to 0-1, so (255, 128, 0) becomes (1, about 0.502, 0),
        // with alpha 1.
        Color color = new Color((float)batsmanColor.r / 255, (float)batsmanColor.g / 255, ((float)batsmanColor.b) / 255);
        batsmanMaterial.SetColor("_Color", color);
    }

    public void SetBowlerTexture(Color color) {
        fielderMaterial.SetColor("_Color", color);
    }

     public void SetBowlerTexture(CoreData.Trio bowlerColor) {
        Color color = new Color((float)bowlerColor.r / 255, (float)bowlerColor.g / 255, (float)bowlerColor.b / 255);
        fielderMaterial.SetColor("_Color", color);
    }
		
}
