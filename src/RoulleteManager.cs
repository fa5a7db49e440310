/*
 * Runs a roulette over the item slots that are this object's children. It fills each slot from the
 * given items, plays the appear animations in shuffled order, picks a winner by weight, sweeps a
 * slowing highlight round the slots, blinks the winner, plays the disappear animations and reports
 * the won item. The coroutines share state through fields: itemInfo holds the slots in child
 * order, matching the items list; itemObjects holds the shuffled slots, used only for animation
 * order; selectedIndex holds the winner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoulleteManager : MonoBehaviour, IRoulleteManager
{
    List<RouleteItemInfo> itemInfo;
    public int selectedIndex = 0;
    public static RoulleteManager instance;
    List<GameObject> itemObjects;
    public bool isAppearComplete;
    public bool isDisappearComplete;
    IAudioController audioController;

    Animator _animator;

    void Awake()
    {
        instance = this;
        audioController = AudioController.GetAudioController();
    }

    /// <summary>
    /// There must be at least items.Count children, since slot i is filled from items[i].
    /// </summary>
    IEnumerator EnableAllItem(List<RoulleteItemNew> items, IRoulleteUser user)
    {
        itemInfo = new List<RouleteItemInfo>();
        for (int i = 0; i < items.Count; i++)
        {
            itemInfo.Add(transform.GetChild(i).GetComponent<RouleteItemInfo>());
            itemInfo[i].SetImage(items[i].Item);
            itemInfo[i].SetQuantity(items[i].Item.Quantity);
            itemInfo[i].DeselectImage();
        }
        // Shuffling changes only the animation order. itemInfo keeps child order, so the winning
        // index still matches the items list.
        ItemSetAndSuffle();
        for (int i = 0; i < transform.childCount; i++)
        {
            itemObjects[i].GetComponent<Animator>().SetTrigger("Appear");
            yield return new WaitForSeconds(0.08f);
        }

        yield return new WaitForSeconds(0.2f);
        isAppearComplete = true;
        if (isAppearComplete)
        {
            // The winner is chosen before the sweep so that CycleRun can stop the highlight on it.
            selectedIndex = SelectedItemIndex(items);
            yield return StartCoroutine(CycleRun(items));
            yield return StartCoroutine(FlushItem(selectedIndex));
            yield return StartCoroutine(DisappearAllItem(items, user));
        }
    }

    IEnumerator DisappearAllItem(List<RoulleteItemNew> items, IRoulleteUser user)
    {
        for (int i = 0; i < itemObjects.Count; i++)
        {
            itemObjects[i].GetComponent<Animator>().ResetTrigger("Appear");
            itemObjects[i].GetComponent<Animator>().SetTrigger("Disappear");
            yield return new WaitForSeconds(0.08f);
        }
        yield return new WaitForSeconds(0.2f);
        isDisappearComplete = true;
        if (isDisappearComplete)
        {
            // The item is reported only after every disappear trigger and a further 0.2 seconds.
            user.RoulleteCompleted(items[selectedIndex].Item);
        }
    }

    void DisableAllItem()
    {
        transform.GetComponent<Image>().enabled = false;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        transform.GetChild(selectedIndex).gameObject.SetActive(true);
    }

    IEnumerator FlushItem(int index)
    {
        var count = 0;
        while (true)
        {
            // Each pass waits 0.2 seconds, turns the highlight off, waits 0.1 seconds and turns it
            // back on. The prize sound plays only on the first pass, and the loop ends after the
            // fourth pass, about 1.2 seconds in all.
            count++;
            yield return new WaitForSeconds(0.2f);
            itemInfo[index].DisableSelectedImage();
            yield return new WaitForSeconds(0.1f);
            itemInfo[index].EnableSelectedImage();
            if (count < 2)
            {
                audioController.PlayMerchandiseSounds(MerchandiseSounds.RoulettePrize);
            }
            if (count > 3)
            {
                break;
            }
        }
    }



    void BoardItemGenerate(List<RoulleteItemNew> item)
    {
        for (int i = 0; i < item.Count; i++)
        {
            itemInfo.Add(transform.GetChild(i).GetComponent<RouleteItemInfo>());
            itemInfo[i].SetImage(item[i].Item);
            itemInfo[i].SetQuantity(item[i].Item.Quantity);
        }
    }

    int SelectedItemIndex(List<RoulleteItemNew> value)
    {
        // This is a weighted pick. For probabilities 10, 20 and 30 the running sums are 10, 30 and
        // 60, and the draw is an int from 0 to 59.
        var probabilitySum = 0;
        var selectedIndex = -1;
        var finalSum = new List<int>();
        for (int i = 0; i < value.Count; i++)
        {
            probabilitySum += value[i].Probability;
            finalSum.Add(probabilitySum);
        }
        var randomSum = Random.Range(0, probabilitySum);

        for (int i = 0; i < value.Count; i++)
        {
            // A draw of 15 matches i = 0 (10 ≤ 15 < 30) and returns 1, while a draw below 10
            // matches nothing and returns 0. On the last item the first test fails because the
            // draw is below the total, so finalSum[i + 1] is never read.
            if (randomSum >= finalSum[i] && randomSum < finalSum[i + 1])
            {
                selectedIndex = i;
            }
        }

        return selectedIndex + 1;
    }


    IEnumerator CycleRun(List<RoulleteItemNew> item)
    {

        // The integer Random.Range excludes its upper bound, so there are 2 or 3 full sweeps.
        var cycle = Random.Range(2, 4);
        var waitTime = 0f;

        for (int i = 1; i <= cycle; i++)
        {
            // Each later sweep is slower. With 3 sweeps the wait per slot is 0.1, 0.2 and then 0.3
            // seconds; with 2 sweeps it is 0.15 and then 0.3.
            waitTime = TimeVariation(cycle, i);
            for (int j = 0; j < item.Count; j++)
            {
                audioController.PlayMerchandiseSounds(MerchandiseSounds.RouletteSelection);
                itemInfo[j].EnableSelectedImage();
                yield return new WaitForSeconds(waitTime);
                itemInfo[j].DisableSelectedImage();
            }
            if (i == cycle)
            {
                // After the last full sweep the wait becomes 0.45 seconds and keeps growing at
                // every step, so the highlight slows down as it nears the winner.
                waitTime *= 1.5f;
                var condition_index = selectedIndex;
                Debug.Log(selectedIndex);
                // For winners at indices 0 to 3 there is one more full lap, adding 0.05 seconds
                // per step, and then a run up to the winner, adding 0.09 per step. Higher indices
                // go straight to a final run that adds 0.1 per step.
                if (condition_index < 4)
                {
                    for (int k = 0; k < 2; k++)
                    {
                        if (k == 1)
                        {
                            for (int j = 0; j < selectedIndex + 1; j++)
                            {

                                waitTime += 0.09f;
                                itemInfo[j].EnableSelectedImage();
                                audioController.PlayMerchandiseSounds(MerchandiseSounds.RouletteSelection);
                                yield return new WaitForSeconds(waitTime);
                                itemInfo[j].DisableSelectedImage();
                                if (j == selectedIndex)
                                {
                                    // This is started rather than awaited, so the prize sound and
                                    // the winner's highlight begin as the sweep ends.
                                    StartCoroutine(BlinkSelectedItem());
                                }
                            }
                        }
                        else
                        {
                            for (int j = 0; j < itemInfo.Count; j++)
                            {
                                waitTime += 0.05f;
                                itemInfo[j].EnableSelectedImage();
                                audioController.PlayMerchandiseSounds(MerchandiseSounds.RouletteSelection);
                                yield return new WaitForSeconds(waitTime);
                                itemInfo[j].DisableSelectedImage();
                            }
                        }

                    }

                }
                else
                {
                    for (int j = 0; j < selectedIndex + 1; j++)
                    {

                        waitTime += 0.1f;
                        itemInfo[j].EnableSelectedImage();
                        audioController.PlayMerchandiseSounds(MerchandiseSounds.RouletteSelection);
                        yield return new WaitForSeconds(waitTime);
                        itemInfo[j].DisableSelectedImage();
                        if (j == selectedIndex)
                        {
                            StartCoroutine(BlinkSelectedItem());
                        }
                    }
                }
            }
        }
    }

    IEnumerator BlinkSelectedItem()
    {
        audioController.PlayMerchandiseSounds(MerchandiseSounds.RoulettePrize);
        itemInfo[selectedIndex].EnableSelectedImage();
        yield return new WaitForSeconds(0.1f);
    }


    float TimeVariation(int totalCycle, int currentCycle)
    {
        var maxTotalTime = 0.6f;
        var minTotalTime = 0.5f;
        var speedMultiplier = 1f;
        // This evaluates left to right as 0.6 / totalCycle × 0.5 × currentCycle. For example, 0.6
        // / 3 × 0.5 × 2 = 0.2.
        float totalTime = maxTotalTime / totalCycle * minTotalTime * (speedMultiplier) * currentCycle;
        return totalTime;
    }

    public IEnumerator RunRoullete(List<RoulleteItemNew> items, IRoulleteUser user)
    {
        // The spin runs as its own coroutine, so a caller waiting on RunRoullete resumes after one
        // frame. The result arrives later through user.RoulleteCompleted.
        StartCoroutine(EnableAllItem(items, user));
        yield return new WaitForEndOfFrame();
    }

    public void ItemSetAndSuffle()
    {
        itemObjects = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++)
        {
            itemObjects.Add(transform.GetChild(i).gameObject);
        }
        Shuffle(itemObjects);
    }

    private void Shuffle(List<GameObject> list)
    {

        // Each position is swapped with a random position from itself to the end of the list,
        // giving a uniform shuffle.
        for (var i = 0; i < list.Count; i++)
        {
            var r = Random.Range(i, list.Count);
            var tmp = list[i];
            list[i] = list[r];
            list[r] = tmp;
        }

    }
}
