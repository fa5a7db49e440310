/*
 * Plots fielders and coin pickups on a 2D minimap by taking each world transform's x and z,
 * scaling them by multiplier and using the result as a dot's anchored position. Fielder dots move
 * only when ShowFieldSetup is called, while coins are re-placed every fifth frame as long as
 * trackCoins is set, which ActivateMiniMap and DeActivateMiniMap toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class Minimap : MonoBehaviour
{
	public Transform dotsPanel;
	public Transform consumable;
	public Transform coinConsumableUI;
	/// <summary>
	/// World-to-map scale: a fielder at x 10, z -5 lands at (26.4, -13.2).
	/// </summary>
	public float multiplier = 2.64f;
	private Transform[] fielders = new Transform[11];
	private RectTransform[] dots = new RectTransform[11];
	private Transform[] coins = new Transform[5];
	private RectTransform[] rectCoin = new RectTransform[5];
	private Image[] images = new Image[5];
	private bool trackCoins = true;

	private void Awake()
	{
		InitializeDots();
		InitializeRectCoins();
	}

	private void Update()
	{
		if (trackCoins)
		{
			// Refreshing only every fifth frame cuts the work; a coin whose first child is
			// inactive has its map icon hidden instead of moved.
			if (Time.frameCount % 5 == 0)
			{
				int num = rectCoin.Length;
				for (int i = 0; i < num; i++)
				{
					if (coins[i].GetChild(0).gameObject.activeInHierarchy)
					{
						rectCoin[i].anchoredPosition = new Vector2(coins[i].transform.position.x, coins[i].transform.position.z) * multiplier;
						images[i].enabled = true;
					}
					else
					{
						images[i].enabled = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// dots has 11 slots, so dotsPanel may have at most 11 children, and ShowFieldSetup needs all
	/// 11 filled.
	/// </summary>
	private void InitializeDots()
	{
		for (int i = 0; i < dotsPanel.childCount; i++)
		{
			dots[i] = dotsPanel.GetChild(i).GetComponent<RectTransform>();
		}
	}

	/// <summary>
	/// Fielders fill slots from 0, then the bowler and keeper overwrite slots 9 and 10, so only the
	/// first nine fielders get dots.
	/// </summary>
	private void InitiateFieldersData()
	{
		Fielder[] allFielders = RunTimeData.instance.FielderManager.getAllFielders();
		for (int i = 0; i < allFielders.Length; i++)
		{
			this.fielders[i] = allFielders[i].transform;
		}
		this.fielders[9] = RunTimeData.instance.Bowler.transform;
		this.fielders[10] = RunTimeData.instance.WicketKeeper.transform;
	}

	public void ShowFieldSetup()
	{
		// Fielders are looked up lazily on the first call, using an empty slot 0 as the signal.
		if (fielders[0] == null)
		{
			InitiateFieldersData();
		}
		for (int i = 0; i < dots.Length; i++)
		{
			dots[i].anchoredPosition = new Vector2(fielders[i].transform.position.x, fielders[i].transform.position.z) * multiplier;
		}
	}

	private void InitializeRectCoins()
	{
		// consumable and coinConsumableUI each need at least five children, paired by index.
		for (int i = 0; i < 5; i++)
		{
			coins[i] = consumable.GetChild(i);
		}
		int num = coins.Length;
		for (int j = 0; j < num; j++)
		{
			rectCoin[j] = coinConsumableUI.GetChild(j).GetComponent<RectTransform>();
		}
		for (int k = 0; k < num; k++)
		{
			images[k] = rectCoin[k].gameObject.GetComponent<Image>();
		}
		trackCoins = true;
	}

	public void ActivateMiniMap()
	{
		trackCoins = true;
	}

	public void DeActivateMiniMap()
	{
		trackCoins = false;
	}
}
