using System.Collections;
using UnityEngine;

/// <summary>
/// Coins flying from where they were won to the coin panel, or back out of it when spent. It is
/// made once with the game's first scene and kept across scenes.
/// </summary>
public class CurrencyEffect : MonoBehaviour
{
    public static CurrencyEffect instance;

    /// <summary>
    /// The coin image each flight copies.
    /// </summary>
    public GameObject coin;
    /// <summary>
    /// Plays the coins leaving the coin panel.
    /// </summary>
    public Animator coinReverse;

    private const float FLIGHT_TIME = 0.5f;
    private static readonly int anim_reverse = Animator.StringToHash("reverse");

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        coin.SetActive(false);
    }

    /// <summary>
    /// One coin flies from the first object's position to the second's, then goes.
    /// </summary>
    public void CoinEffect(GameObject from, GameObject to)
    {
        GameObject flyingCoin = Instantiate(coin, transform);
        flyingCoin.SetActive(true);
        StartCoroutine(Fly(flyingCoin, from.transform.position, to.transform.position));
    }

    IEnumerator Fly(GameObject flyingCoin, Vector3 start, Vector3 end)
    {
        for (float time = 0; time < FLIGHT_TIME; time += Time.deltaTime)
        {
            flyingCoin.transform.position = Vector3.Lerp(start, end, time / FLIGHT_TIME);
            yield return null;
        }
        Destroy(flyingCoin);
    }

    public void CoinReverse()
    {
        coinReverse.SetTrigger(anim_reverse);
    }
}
