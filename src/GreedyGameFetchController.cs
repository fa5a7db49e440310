using GreedyGame;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fetches the ad sprite shown on the home screen.
/// </summary>
public class GreedyGameFetchController : MonoBehaviour
{
    public static GreedyGameFetchController greedyGame;

    /// <summary>
    /// The home screen's ad spot.
    /// </summary>
    public Image greedyImage;

    const string GREEDY_GAME_ID = "YOUR_GREEDYGAME_GAME_ID";
    const string HOME_UNIT_ID = "unit-home";

    void Awake()
    {
        greedyGame = this;
        GreedyGameAgent.Instance.Init(GREEDY_GAME_ID, new string[] { HOME_UNIT_ID });
    }

    /// <summary>
    /// Shows the campaign's creative in the ad spot; without a campaign the spot keeps its sprite.
    /// </summary>
    public void GetGreedySprite()
    {
        Texture2D texture = GreedyGameAgent.Instance.GetNativeUnitTexture(HOME_UNIT_ID);
        if (texture != null)
        {
            greedyImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
    }
}
