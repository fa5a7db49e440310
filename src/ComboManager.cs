/*
 * Tracks recent ball results as a short string and matches it against the combo patterns for the
 * current side. CheckCombo encodes each score as one character and keeps the run while it is still
 * a prefix of some pattern; otherwise it restarts the run from the current ball. An exact match
 * shows the combo title, blinks the balls and arms the panel's own button as a collect prompt.
 * Clicking that button counts the combo, closes the title and swaps the gift box for the collected
 * particle. MoveFromTo coroutines slide the panel between positions derived from its starting
 * position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComboManager : MonoBehaviour {

    private ComboCollection comboCollections;
    private List<char> ballScores;
    private RectTransform comboPanel;
    Text comboTitleText;
    GameObject comboTitlePanel;
    Vector3 position1;
    Vector3 position2;
    Vector3 position3;
    Vector3 position4;
    string lastAnim;

    public int comboCompleted;
    List<GameObject> comboBalls = new List<GameObject>();
    List<Animator> comboBallsAnims = new List<Animator>();
    List<Text> comboBallsTexts = new List<Text>();
    Image ownImage;
     Button button;
    public Sprite collectComboSprite;
    public Sprite normalSprite;
    public bool isComboCollected;
    public GameObject particleCollected;
    public GameObject giftBox;

    void Awake()
    {
        comboCollections = new ComboCollection();
        ballScores = new List<char>();
        comboPanel = transform as RectTransform;
        position1 = comboPanel.position;
        // Each further position sits about 7 units left of the previous one, so position4.x is
        // position1.x minus 21.2.
        position2 = new Vector3(position1.x - 7.1f, position1.y, position1.z);
        position3 = new Vector3(position2.x - 7.1f, position2.y, position2.z);
        position4 = new Vector3(position3.x - 7f, position3.y, position3.z);
        // Child 0 holds the ball slots, each with an Animator and a Text on its own first child;
        // child 1 is the title panel.
        comboTitleText = transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>();
        comboTitlePanel = transform.GetChild(1).gameObject;
        int count = transform.GetChild(0).childCount;
        for (int i = 0; i < count; i++)
        {
            comboBalls.Add(transform.GetChild(0).GetChild(i).transform.gameObject);
            comboBallsAnims.Add(transform.GetChild(0).GetChild(i).transform.gameObject.GetComponent<Animator>());
            comboBallsTexts.Add(transform.GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>());
        }
        ownImage = GetComponent<Image>();
        button = GetComponent<Button>();
        // Starts as collected, so closeComboText shows no gift box before any combo fires.
        isComboCollected = true;
    }

    private void Start()
    {
        button.onClick.AddListener(() =>
        {
            button.interactable = false;
            comboCompleted++;
            ownImage.sprite = normalSprite;
            closeComboText();
            isComboCollected = true;
            // The gift box is hidden after closeComboText runs, which overrides the activation it
            // makes while isComboCollected is still false.
            giftBox.SetActive(false);
            particleCollected.SetActive(true);
        });
    }

    public void CheckCombo(int ballScore, bool isBattingMinigame)
    {
        particleCollected.SetActive(false);
        char score = GetChar(ballScore);
        disableAllRunAnims();
        // Caps the history at six, the slot count that disableAllRunAnims and disableAllRunButtons
        // loop over.
        if (ballScores.Count == 6) ballScores.RemoveAt(0);
        ballScores.Add(score);
        string playerState = new string(ballScores.ToArray());
        List<Combo> combos = comboCollections.GetCombos(isBattingMinigame);
        int count = combos.Count;
        for (int i = 0; i < count; ++i)
        {
            Combo combo = combos[i];
            // On an exact match, ProcessCombo starts the blink coroutine. It runs synchronously up
            // to its first yield, so every ball blinks before the history is cleared.
            if (IsComboMatched(combo, playerState))
            {
                ComboExpanded();
                ProcessCombo(combo);
                ballScores.Clear();
                button.interactable = true;
                ownImage.sprite = collectComboSprite;
                isComboCollected = false;
            }
        }

        // playerState is a local copy, so after a match it still equals the matched pattern,
        // counts as a prefix and returns here. In batting, scores 1 and 2 stay as "12"; a
        // following 4 gives "124", which is no prefix, so the run restarts as "4".
        for (int i = 0; i < count; ++i)
        {
            Combo combo = combos[i];
            if (IsComboSequencePresent(combo, playerState))
            {
                ComboExpanded();
                return;
            }
        }
        ballScores.Clear();
        ballScores.Add(score);
        ComboRestarted();
    }

    public void ComboReady()
    {
    }

    bool IsComboMatched(Combo combo, string playerState)
    {
        if (combo.Pattern == playerState)
        {
            return true;
        }
        return false;
    }

    bool IsComboSequencePresent(Combo combo, string playerState)
    {
        if (playerState.Length > combo.Pattern.Length)
            return false;
        // A state of equal length also counts as a prefix, so an exact match returns true here as
        // well.
        string comboSubstring = combo.Pattern.Substring(0, playerState.Length);
        if (comboSubstring == playerState)
        {
            return true;
        }
        return false;
    }

    void ProcessCombo(Combo combo)
    {
        comboTitleText.text = combo.Title.ToString();
        StartCoroutine(showComboAnimation());
        ballScores.Clear();
    }

    void ComboExpanded()
    {
        if (comboPanel.gameObject.activeInHierarchy)
        {
            showlastballs(ballScores.Count);
            // At three balls, the full pattern length, the panel slides from position1 to
            // position4; an inactive panel is only snapped home.
            if (ballScores.Count == 3)
            {
                StartCoroutine(MoveFromTo(comboPanel, position1, position4, 20));
            }
        }
        else
          comboPanel.position = position1;
    }

    /// <summary>
    /// Slots fill in reverse order. For scores 1, 2, 3, slot 0 shows 3, slot 1 shows 2 and slot 2
    /// shows 1. On the last pass index2 is 0, so slot 0, which shows the newest score, gets its
    /// animator enabled.
    /// </summary>
    void showlastballs(int count)
    {
        int index1 = 0;
        int index2 = count - 1;
        while (index1 < count)
        {
            comboBalls[index1].SetActive(true);
            comboBallsTexts[index1].text = ballScores[index2].ToString();
            if (index1 == count - 1)
            {
                comboBalls[index2].SetActive(true);
                comboBallsAnims[index2].enabled = true;
            }
            index1++;
            index2--;
        }
    }
    void disableAllRunAnims()
    {
        for (int i = 0; i < 6; i++)
        {
            comboBallsAnims[i].enabled = false;
        }
    }
    void disableAllRunButtons()
    {
        for (int i = 0; i < 6; i++)
        {
            comboBalls[i].SetActive(false);
        }
    }
    void ComboRestarted()
    {
        disableAllRunButtons();
        comboPanel.position = position1;
        showlastballs(ballScores.Count);
    }

    IEnumerator MoveFromTo(Transform objectToMove, Vector3 a, Vector3 b, float speed)
    {
        comboTitlePanel.SetActive(false);
        // t advances so the move takes about distance divided by speed seconds. For 21.2 units at
        // speed 20 with a 0.02 s fixed step, step is near 0.019, which gives about 53 frames.
        float step = (speed / (a - b).magnitude) * Time.fixedDeltaTime;
        float t = 0;
        while (t <= 1)
        {
            t += step;
            objectToMove.position = Vector3.Lerp(a, b, t);
            yield return new WaitForFixedUpdate();
        }
        objectToMove.position = b;
        if (a == b)
        {
            StartCoroutine(MoveFromTo(comboPanel, comboPanel.position, position1, 20));
            yield return new WaitForSeconds(0.3f);
            StartCoroutine(MoveFromTo(comboPanel, comboPanel.position, position2, 20));
        }
        yield return new WaitForSeconds(0.2f);
        disableAllRunAnims();
    }

    IEnumerator showComboAnimation()
    {
        for (int k = 0; k < ballScores.Count; k++)
        {
            comboBalls[k].SetActive(true);
            comboBallsAnims[k].enabled = true;
            comboBallsAnims[k].SetTrigger("blink");
        }
        yield return new WaitForSeconds(.7f); //a minimum wait time of length of animations,sfx for final ball
        disableAllRunButtons();
        comboTitlePanel.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // Half a second after the title appears, its text is replaced with the collect prompt.
        comboTitleText.text = "Collect";
        yield return new WaitForSeconds(1f);
    }

    public void enableCombo()
    {
        transform.gameObject.SetActive(true);
    }

    public void disableCombo()
    {
        transform.gameObject.SetActive(false);
    }

    public void closeComboText()
    {
        if (comboTitlePanel.activeInHierarchy)
        {
            // Slides the panel back to position1 at the faster speed of 50, but only while the
            // title is showing.
            StartCoroutine(MoveFromTo(comboPanel, comboPanel.position, position1, 50));
        }
        if (!isComboCollected)
        {
            giftBox.SetActive(true);
        }
        
    }

    char GetChar(int score)
    {
        if (score == 1) return '1';
        if (score == 2) return '2';
        if (score == 3) return '3';
        if (score == 4) return '4';
        if (score == 6) return '6';
        if (score == 0) return '0';
        // Any other score, such as 5, is encoded as 'W', the character the bowling pattern "WWW"
        // uses.
        return 'W';
    }

}
