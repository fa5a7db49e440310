/*
 * Hooks fourteen child PlayerShadow components to the match's characters. Awake caches the
 * children. Start reads RunTimeData and gives slots 0 to 8 to fielders and slots 9 to 13 to the
 * batsman, non-striker, wicket keeper, bowler and umpire, in that fixed order.
 */
using UnityEngine;

public class PlayerShadowController : MonoBehaviour
{

    FielderManager fielderManager;

    PlayerShadow[] shadows = new PlayerShadow[14];

    void Awake()
    {
        // Requires at least fourteen children, each with a PlayerShadow.
        for (int i = 0; i < 14; i++)
        {
            shadows[i] = transform.GetChild(i).GetComponent<PlayerShadow>();
        }
    }
    void Start()
    {
        fielderManager = RunTimeData.instance.FielderManager;
        // Only the first nine entries of getAllFielders are used, so the list must hold at least
        // nine.
        for (int i = 0; i < 9; i++)
        {
            shadows[i].Initiate(fielderManager.getAllFielders()[i].transform, GetHeadTransform(fielderManager.getAllFielders()[i].transform));
        }
        shadows[9].Initiate(RunTimeData.instance.Batsman.transform, GetHeadTransform(RunTimeData.instance.Batsman.transform));
        shadows[10].Initiate(RunTimeData.instance.NonStriker.transform, GetHeadTransform(RunTimeData.instance.NonStriker.transform));
        shadows[11].Initiate(RunTimeData.instance.WicketKeeper.transform, GetHeadTransform(RunTimeData.instance.WicketKeeper.transform));
        shadows[12].Initiate(RunTimeData.instance.Bowler.transform, GetHeadTransform(RunTimeData.instance.Bowler.transform));
        shadows[13].Initiate(RunTimeData.instance.Umpire.transform, GetHeadTransform(RunTimeData.instance.Umpire.transform));

    }

    /// <summary>
    /// Takes the head to be child index 1 of each character transform.
    /// </summary>
    public Transform GetHeadTransform(Transform target)
    {
        return target.GetChild(1);
    }

}
