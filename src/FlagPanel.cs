/*
 * Drives a carousel for picking a country. The flag items under flagHolder are each placed by a
 * weight. A left or right press steps the selected index, updates the label and reports the
 * selection to the controller. It then shifts every weight by a fixed step and eases the items
 * toward those targets over 20 short waits. Country entries must be added through SetCountryName
 * before Start, which reads index 0 and one entry per flag item. Both buttons are disabled during
 * a move and re-enabled by the coroutine when it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlagPanel : MonoBehaviour
{

    /// <summary>
    /// Keyed by country position 0..n-1, as passed to SetCountryName.
    /// </summary>
    private Dictionary<int, CountryInfos> countryInfos;
    public Button leftButton;
    public Button rightButton;
    public Text countryText;

    public GameObject flagHolder;

    private float weightDiff;
    private float totalWeight;
    /// <summary>
    /// Index of the country whose flag goes onto an item that wraps on a right move; it starts two
    /// ahead of selectedCount and moves with it.
    /// </summary>
    private int count;
    private int selectedCount;
    private bool increased;

    private List<FlagItem> animatorList;

    private bool isFinished;

    private PlayerCreationNew controller;

    private IAudioController audioController;
    void Awake()
    {
        countryInfos = new Dictionary<int, CountryInfos>();
        animatorList = new List<FlagItem>();
        GetAnimatorList();
        totalWeight = 1;

        // Division happens before the addition, so with 5 flag items the step is 1/5 + 0.17 =
        // 0.37.
        weightDiff = totalWeight / animatorList.Count + 0.17f;
        Debug.Log(animatorList.Count);

        count = 2;
        selectedCount = 0;
        isFinished = false;

        audioController = AudioController.GetAudioController();
    }

    // Start is called before the first frame update
    void Start()
    {
        SetInitial();
        leftButton.interactable = false;
        // Reads countryInfos[0], so entries must already have been added.
        SetName(countryInfos[selectedCount].countryName);
        controller.GetSelectedCountry(selectedCount);

        leftButton.onClick.AddListener(() =>
        {
            LeftAction();
            // Sets the direction for Arrange; both buttons stay disabled until SmoothArrange
            // finishes.
            increased = false;
            leftButton.interactable = false;
            rightButton.interactable = false;
            Debug.Log(IsChangeLeft());
            if (IsChangeLeft())
            {
                Arrange(increased);

            }
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
        });

        rightButton.onClick.AddListener(() =>
        {
            // RightAction's else branch advances only selectedCount, so count can lag behind; once
            // the end has been reached, count is put back two ahead before stepping.
            if (isFinished)
            {
                count = selectedCount + 2;
            }
            RightAction();
            increased = true;
            rightButton.interactable = false;
            leftButton.interactable = false;
            if (IsChangeRight())
            {
                Arrange(increased);
            }
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
        });
    }

    /// <summary>
    /// Computes a target weight for each flag item: a right move subtracts weightDiff and a left
    /// move adds it. An item that passes an edge (below -0.1 going right, above 1.35 going left)
    /// wraps to 1 or 0, toggles its opacity and gets a new flag. From selectedCount 16 on, right
    /// moves only toggle opacity below -0.2 and do not wrap. E.g. with step 0.37, 0.3 becomes -0.07
    /// and stays, while 0.0 becomes -0.37 and wraps to 1.
    /// </summary>
    private void Arrange(bool increased)
    {
        float currentWeight, updatedWeight;
        float[] updatedArr = new float[animatorList.Count];
        if (increased)
        {
            for (int i = 0; i < animatorList.Count; i++)
            {
                if (selectedCount < 16)
                {
                    currentWeight = animatorList[i].GetWeight();
                    updatedWeight = currentWeight - weightDiff;
                    if (updatedWeight < -0.1)
                    {
                        updatedWeight = 1;
                        animatorList[i].ChangeOpacity();
                        animatorList[i].SetFlag(countryInfos[count].countryFlag);
                    }
                    updatedArr[i] = updatedWeight;
                }
                else
                {
                    currentWeight = animatorList[i].GetWeight();
                    updatedWeight = currentWeight - weightDiff;
                    if (updatedWeight < -0.2f)
                    {
                        animatorList[i].ChangeOpacity();

                    }
                    updatedArr[i] = updatedWeight;

                }
            }
        }
        else
        {
            for (int i = 0; i < animatorList.Count; i++)
            {
                currentWeight = animatorList[i].GetWeight();
                updatedWeight = currentWeight + weightDiff;
                if (updatedWeight > 1.35f)
                {
                    updatedWeight = 0;
                    animatorList[i].ChangeOpacity();
                    // On a left move the wrapping item takes the newly selected country's flag.
                    animatorList[i].SetFlag(countryInfos[selectedCount].countryFlag);
                }
                updatedArr[i] = updatedWeight;
            }

        }
        // The targets are applied gradually by the coroutine, not here.
        StartCoroutine(SmoothArrange(updatedArr, increased));
    }



    /// <summary>
    /// Eases each item toward its target in 20 Lerp steps, 0.01 s apart. Lerp clamps its factor
    /// Time.deltaTime*20 to 1, so a frame of 0.05 s or longer snaps an item straight to its target.
    /// At the end it re-enables the buttons according to position.
    /// </summary>
    private IEnumerator SmoothArrange(float[] updatedArr, bool increased)
    {
        // This local count hides the field of the same name.
        int count = 0;
        while (count < 20)
        {
            yield return new WaitForSeconds(0.01f);
            for (int i = 0; i < animatorList.Count; i++)
            {
                float newWeight = Mathf.Lerp(animatorList[i].GetWeight(), updatedArr[i], Time.deltaTime * 20);
                if (increased)
                    animatorList[i].SetWeight(newWeight);
                else
                    animatorList[i].SetWeightLeft(newWeight);
            }
            count++;
        }
        // At the last country right stays disabled, and isFinished stays set for all later right
        // presses.
        if (selectedCount == countryInfos.Count - 1)
        {
            Debug.Log("dskfjodsjfodsjf");
            rightButton.interactable = false;
            isFinished = true;
        }
        else
        {
            rightButton.interactable = true;
        }
        if (selectedCount == 0)
        {
            leftButton.interactable = false;
        }
        else
            leftButton.interactable = true;
    }

    /// <summary>
    /// Children are added in reverse, so animatorList[0] is the last child of flagHolder.
    /// </summary>
    private void GetAnimatorList()
    {
        for (int i = flagHolder.transform.childCount - 1; i >= 0; i--)
        {
            animatorList.Add(flagHolder.transform.GetChild(i).GetComponent<FlagItem>());
        }
    }

    private void SetInitial()
    {
        for (int i = 0; i < animatorList.Count; i++)
        {
            // Item i gets weight i*weightDiff, country i's flag and transparency i*0.25; e.g. item
            // 2 with a step of 0.37 gets weight 0.74 and transparency 0.5. There must be at least
            // as many countries as flag items.
            float updatedWeight = i * weightDiff;
            animatorList[i].SetWeight(updatedWeight);
            animatorList[i].SetFlag(countryInfos[i].countryFlag);
            animatorList[i].CreateTransperant(i * 0.25f);
        }
    }

    private bool IsChangeRight()
    {
        if (selectedCount <= countryInfos.Count - 1)
            return true;
        return false;
    }

    private bool IsChangeLeft()
    {
        if (count > -1 && selectedCount > -1)
            return true;
        return false;

    }
    /// <summary>
    /// Both indices advance while both are below the last country, and right is disabled once count
    /// reaches it. After that only selectedCount advances. With 10 countries, count reaches 9 when
    /// selectedCount is 7, and the next two presses take selectedCount to 9 alone.
    /// </summary>
    private void RightAction()
    {
        if (count < countryInfos.Count - 1 && selectedCount < countryInfos.Count - 1)
        {
            count++;
            selectedCount++;
            SetFlag(countryInfos[count].countryFlag);

            SetName(countryInfos[selectedCount].countryName);
            controller.GetSelectedCountry(selectedCount);
            leftButton.interactable = true;
            if (count == countryInfos.Count - 1)
            {
                rightButton.interactable = false;
            }

        }
        else
        {
            selectedCount++;
            rightButton.interactable = false;
            SetFlag(countryInfos[selectedCount].countryFlag);
            SetName(countryInfos[selectedCount].countryName);
            controller.GetSelectedCountry(selectedCount);

        }
    }

    /// <summary>
    /// Steps both indices back and reports the new selection; the selectedCount &gt; -1 check
    /// guards the dictionary lookup.
    /// </summary>
    private void LeftAction()
    {
        if (count > 0 && selectedCount >= 0)
        {
            count--;
            selectedCount--;
            rightButton.interactable = true;
            if (selectedCount > -1)
            {

                SetFlag(countryInfos[selectedCount].countryFlag);

                SetName(countryInfos[selectedCount].countryName);
                controller.GetSelectedCountry(selectedCount);

            }
        }
        else
        {
            leftButton.interactable = false;
        }
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so each index can be added only once.
    /// </summary>
    public void SetCountryName(int i, CountryInfos countryInfosData, PlayerCreationNew controller)
    {
        this.controller = controller;
        countryInfos.Add(i, countryInfosData);
    }

    private void SetName(string Name)
    {
        countryText.text = Name;
    }

    private void SetFlag(Sprite flag)
    {

    }
}
