/*
 * Runs the post-match reward panel: SetReward fills the stat and coin bonus texts and reveals the
 * rows one by one. The continue button then, on a win, rolls a random pechanium and bronze card
 * bonus before playing the MatchEndBonus animation. The coin total built in SetBonus is credited
 * to the inventory, quest and season earnings only when that animation ends, and then the scene
 * changes. MatchEndBonus and SetWeight read the flags and card lists that SelectBonusReward fills,
 * so the roll must happen before the animation starts.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;
using ScoreCard;
using UnityEngine;
using UnityEngine.UI;

public class RewardController : MonoBehaviour
{
    private RewardUI uiController;
    private GameController controller;

    private int totalBonus;
    private IAudioController audioController;
    private IVipController vipController;

    /// <summary>
    /// Set by the invisible button; once true, ShowItems reveals the remaining rows without
    /// waiting.
    /// </summary>
    private bool isTap;



    /// <summary>
    /// Roll results from SelectBonusReward; MatchEndBonus runs the card reveal only when either is
    /// true.
    /// </summary>
    private bool isBoosterCard;
    private bool isPechanium;

    private List<Card> bronzeCards;
    private CardCollection cardCollection;

    /// <summary>
    /// Snapshots of each bronze card's BoughtAmount before and after the roll, in bronzeCards
    /// order; the difference at each index becomes boughtCards.
    /// </summary>
    private List<int> prevCardNumber;
    private List<int> newCardNumber;
    private List<Card> boughtCards;

    /// <summary>
    /// totalDiff is the number of reveal slots SetWeight lays out; totalChild counts how many of
    /// them the roll fills.
    /// </summary>
    private int totalDiff;
    private int totalChild;


    private MatchReward items;
    void Awake()
    {
        uiController = GetComponent<RewardUI>();
        controller = GameController.Controller();

        // totalBonus starts at zero here, and SetBonus only adds to it.
        totalBonus = 0;

        audioController = AudioController.GetAudioController();
        vipController = GameController.Controller().DataManager.VipController;

        isBoosterCard = false;
        isPechanium = false;

        cardCollection = controller.DataManager.GamePlayer.Inventory.CardCollection;
        // bronzeCards is the pool the card bonus draws from.
        bronzeCards = cardCollection.BroonzeCards;

        prevCardNumber = new List<int>();
        newCardNumber = new List<int>();
        boughtCards = new List<Card>();

        totalDiff = 4;
        totalChild = 0;
    }

    // Use this for initialization
    void Start()
    {
        uiController.continueButton.onClick.AddListener(() =>
        {
            // Disabling the button stops a second click from starting another MatchEndBonus run
            // and crediting the coins again.
            uiController.continueButton.interactable = false;
            audioController.PlayCommonSound(CommonSounds.SceneTransition);
            // The bonus roll happens only on a win, and it must finish before MatchEndBonus reads
            // its flags.
            if (items.isWon)
            {
                SelectBonusReward();
            }
            StartCoroutine(MatchEndBonus());
        });

        uiController.invisibleButton.onClick.AddListener(() =>
        {
            isTap = true;
        });
    }

    /// <summary>
    /// Integer percent of earn from the VIP match earning boost: 230 coins at a 10 percent boost
    /// give 23, with any fraction dropped.
    /// </summary>
    private int VipReduction(int earn)
    {
        return (earn * (vipController.GetMatchEarningBoost()))/ 100;
    }

    public void SetReward(MatchReward items)
    {
        this.items = items;
        uiController.invisibleButton.gameObject.SetActive(true);
        isTap = false;
        // Texts and totalBonus are filled before the rows are hidden and the reveal coroutine
        // starts.
        SetNumber(items);
        SetBonus(items);
        DisableAllGO();
        StartCoroutine(ShowItems());
    }

    private void DisableAllGO()
    {
        // Hides the first nine entries of allGO so ShowItems can reveal them.
        for (int i = 0; i < 9; i++)
        {
            uiController.allGO[i].SetActive(false);
        }
    }

    /// <summary>
    /// Reveals allGO entries in order, one second apart, with the purchase sound for every entry
    /// except the first and the last two; after a tap, the rest appear at once.
    /// </summary>
    IEnumerator ShowItems()
    {
        int allGo = uiController.allGO.Length;
        for (int i = 0; i < allGo; i++)
        {
            if (!isTap)
            {
                uiController.allGO[i].SetActive(true);
                if (i>0 && i<uiController.allGO.Length-2)
                {
                    audioController.PlayCommonSound(CommonSounds.Purchase);
                }
                if (i>=uiController.allGO.Length)
                {
                    yield return new WaitForSeconds(0.05f);
                }
                else
                {
                    yield return new WaitForSeconds(1f);
                }

            }
            else
            {
                uiController.allGO[i].SetActive(true);
            }
        }
    }

    private void SetNumber(MatchReward items)
    {
        // Only the loss branch changes the colour, so on a win the text keeps its own setting.
        if (items.isWon)
        {
            uiController.resultText.text = "W";
        }
        else
        {
            uiController.resultText.text = "L";
            uiController.resultText.color = uiController.loseColor;
        }

        uiController.fourText.text = items.fours.ToString();
        uiController.sixText.text = items.sixes.ToString();
        uiController.fiftiesText.text = items.fifties.ToString();
        uiController.hundredsText.text = items.hundreds.ToString();
        uiController.combosText.text = items.combos.ToString();
        uiController.dotBallText.text = items.dotBall.ToString();
        uiController.wicketText.text = items.wicket.ToString();
    }

    private void SetBonus(MatchReward items)
    {
        // Both league-level bonuses are fetched, but only the one matching the result is added.
        int winReward = controller.DataManager.SeasonEconomy.GetWinBonus(controller.DataManager.GamePlayer.LeagueLevel);
        int lossReward = controller.DataManager.SeasonEconomy.GetLossBonus(controller.DataManager.GamePlayer.LeagueLevel);
        if (items.isWon)
        {
            uiController.resultBonus.text = winReward.ToString();
            totalBonus += winReward;
        }
        else
        {
            uiController.resultBonus.text = lossReward.ToString();
            totalBonus += lossReward;
        }
        // Fixed coin rates per item: 2 per four, 4 per six, 10 per fifty, 15 per hundred, 5 per
        // combo, 1 per dot ball and 5 per wicket; for example, 3 fours and 2 sixes add 6 + 8 = 14.
        uiController.foursBonus.text = (items.fours * 2).ToString();
        totalBonus += items.fours * 2;
        uiController.sixesBonus.text = (items.sixes * 4).ToString();
        totalBonus += items.sixes * 4;
        uiController.fiftiesBonus.text = (items.fifties * 10).ToString();
        totalBonus += items.fifties * 10;
        uiController.hundredsBonus.text = (items.hundreds * 15).ToString();
        totalBonus += items.hundreds * 15;
        uiController.comboBonus.text = (items.combos * 5).ToString();
        totalBonus += items.combos * 5;
        uiController.dotBallBonus.text = (items.dotBall).ToString();
        totalBonus += items.dotBall;
        uiController.wicketBonus.text = (items.wicket * 5).ToString();
        totalBonus += items.wicket * 5;
        // The currency cards picked for the match are consumed; the VIP boost and their earning
        // modifier each add their percent of the match's coins.
        Card[] selectedCards = controller.DataManager.MatchConfig.selectedCards;
        for (int i = 0; i < selectedCards.Length; i++)
        {
            if (selectedCards[i] != null && selectedCards[i].GetCardType() == CardType.CURRENCY_CARD)
            {
                selectedCards[i].Consume();
                selectedCards[i] = null;
            }
        }
        // Both percentages apply to the same pre-boost total: 200 coins with a 10 percent VIP
        // boost and a modifier of 5 give 200 + 20 + 10 = 230.
        totalBonus += VipReduction(totalBonus) + totalBonus * controller.DataManager.MatchConfig.earningModifier / 100;
        uiController.coinText.text = totalBonus.ToString();
    }

    IEnumerator MatchEndBonus()
    {
        // Win and loss share the opening panel sequence; only a win goes on to the reward cards,
        // and its card reveal runs only when the roll gave pechanium or a booster card.
        if (items.isWon)
        {
            yield return new WaitForSeconds(0.4f);
            uiController.cardRewardPanel.SetActive(true);
            yield return new WaitForSeconds(1f);
            uiController.upperPanel.SetActive(true);
            audioController.PlayCommonSound(CommonSounds.Scroll);
            yield return new WaitForSeconds(1f);
            uiController.coinPanel.SetActive(true);
            audioController.PlayCommonSound(CommonSounds.CoinsAdded);
            yield return new WaitForSeconds(2f);
            uiController.coinPanel.SetActive(false);
            uiController.rewardCardPanel.SetActive(true);
            audioController.PlayCommonSound(CommonSounds.Whoosh);

            if (isPechanium || isBoosterCard)
            {
                // Waiting on SetWeight keeps the scene from changing until every slot has been
                // triggered.
                yield return StartCoroutine(SetWeight());
                yield return new WaitForSeconds(3f);
                
            }
            yield return new WaitForSeconds(1f);

        }
        else
        {
            yield return new WaitForSeconds(0.4f);
            uiController.cardRewardPanel.SetActive(true);
            yield return new WaitForSeconds(1f);
            uiController.upperPanel.SetActive(true);
            audioController.PlayCommonSound(CommonSounds.Scroll);
            yield return new WaitForSeconds(1f);
            uiController.coinPanel.SetActive(true);
            audioController.PlayCommonSound(CommonSounds.CoinsAdded);
            yield return new WaitForSeconds(1f);
        }
        // Coins are credited only here, after the animation finishes.
        GotoPublicRelation();
    }
    private void GotoPublicRelation()
    {
        // The same totalBonus goes to the coin balance, the daily quest earning and the season
        // earning report, and the player is saved before the scene changes.
        controller.DataManager.GamePlayer.Inventory.TotalCoin += totalBonus;
        controller.DataManager.QuestCollection.DailyQuestEarning += totalBonus;

        controller.DataManager.GamePlayer.SeasonStat.EarningReport.AddMatchEarning(totalBonus);

        controller.DataManager.MatchConfig.MatchEnded();
        GameController.Controller().DataManager.SaveGamePlayer();
        
        // While the training tutorial is still pending the player goes home; otherwise the player
        // goes to public relations with the free ride flag set.
        if (GameController.Controller().DataManager.TutorialController.trainingTutorialRemaining)
        {
            controller.GoToHomeScene();
        }
        else
        {
            controller.DataManager.MatchConfig.FreePrRide = true;
            controller.GoToPublicRelation();
        }
    }
    private void SelectBonusReward()
    {
        // Resets every roll result so the lists and flags hold only this roll.
        prevCardNumber.Clear();
        newCardNumber.Clear();
        boughtCards.Clear();
        isBoosterCard = false;
        isPechanium = false;
        totalChild = 0;

        int random = GetRandom();

        // GetRandom gives 0 to 99, so each threshold is a percent chance: under 50 gives a booster
        // card (50%), then a separate roll under 10 gives pechanium (10%).
        int totalWeight = GetRandom();

        if (totalWeight <50)
        {
            isBoosterCard = true;
        }

        totalWeight = GetRandom();

        if (totalWeight <10)
        {
            isPechanium = true;
        }

        if (isPechanium)
        {
            //1 to 2 pechanium
            totalWeight = GetRandom();
            // An 80% chance of one pechanium and a 20% chance of two; either way it takes one
            // reveal slot.
            if (totalWeight<80)
            {

                uiController.pechaniumText.text = "+" + 1;
                controller.DataManager.GamePlayer.Inventory.TotalPechanium += 1;
                Debug.Log("get 1 pecha");
                totalChild++;
            }
            else
            {
                uiController.pechaniumText.text = "+" + 2;
                controller.DataManager.GamePlayer.Inventory.TotalPechanium += 2;
                Debug.Log("get 2 pecha");
                totalChild++;
            }
        }

        if (isBoosterCard)
        {
            int cardAmount = GetRandom();
            // Under 50 gives one bronze card, 50 to 89 gives two, and 90 to 99 gives three.
            if (cardAmount<50)
            {
                AddCardNumber();
                // Each draw picks an index with replacement, so the same card can be drawn more
                // than once.
                int rand = Random.Range(0, bronzeCards.Count);
                bronzeCards[rand].BoughtAmount += 1;
                AddNewCardNumber();
                // Comparing the before and after counts turns the draws into boughtCards, one
                // entry per card bought.
                CheckCardNumber();
                totalChild += boughtCards.Count;
                Debug.Log(boughtCards.Count);
                Debug.Log(boughtCards[0].Name);
            }
            else if (cardAmount>=50 && cardAmount<90)
            {
                AddCardNumber();
                for (int i = 0; i < 2; i++)
                {
                    
                    int rand = Random.Range(0, bronzeCards.Count);
                    bronzeCards[rand].BoughtAmount += 1;
                }
                AddNewCardNumber();
                CheckCardNumber();
                totalChild += boughtCards.Count;
                Debug.Log(boughtCards.Count);
                Debug.Log(boughtCards[0].Name);
            }
            else if (cardAmount >= 90 && cardAmount < 100)
            {
                AddCardNumber();
                for (int i = 0; i < 3; i++)
                {

                    int rand = Random.Range(0, bronzeCards.Count);
                    bronzeCards[rand].BoughtAmount += 1;
                }
                AddNewCardNumber();
                CheckCardNumber();
                totalChild += boughtCards.Count;
                Debug.Log(boughtCards.Count);
                Debug.Log(boughtCards[0].Name);
            }
        }
    }
    /// <summary>
    /// Lays out the reveal slots: each of the four slots first gets its index as weight, then slot
    /// 0 holds pechanium and slots 1 onward hold the bought cards, all shifted by half the unused
    /// slots. For example, pechanium and two cards give tempDiv 0.5, so slot 0 gets 0.5; tempDiv
    /// then becomes 1.5, so slot 1 gets 1.5 and slot 2 gets 2.5.
    /// </summary>
    IEnumerator SetWeight()
    {
        Debug.Log(totalChild);
        yield return new WaitForSeconds(0.1f);
        int tempDiff = totalDiff - totalChild;
        float tempDiv = (tempDiff * 1.0f) / (2);

        Debug.Log(tempDiv);

        for (int i = 0; i < totalDiff; i++)
        {
            uiController.cardsInfo[i].SetWeight(i);
        }
        if (isPechanium)
        {
            float tempWeight = uiController.cardsInfo[0].GetWeight();
            uiController.cardsInfo[0].SetWeight((tempDiv) + tempWeight);
            yield return new WaitForSeconds(0.3f);
            uiController.cardsInfo[0].SetTrigger();
            // After the pechanium slot, totalChild counts only the card slots that the loop below
            // fills.
            totalChild--;
            tempDiv++;
        }
        if (isBoosterCard)
        {
            // Card slots start at 1, so boughtCards is read at i - 1.
            for (int i = 1; i <= totalChild; i++)
            {
                float tempWeight = uiController.cardsInfo[i].GetWeight();
                tempWeight--;
                uiController.cardsInfo[i].SetWeight((tempDiv) + tempWeight);
                uiController.cardsInfo[i].SetCard(boughtCards[i - 1], false,true,false);
                yield return new WaitForSeconds(0.3f);
                uiController.cardsInfo[i].SetTrigger();
            }
        }
    }

    /// <summary>
    /// Relies on AddCardNumber and AddNewCardNumber having filled both lists for every bronze card;
    /// each index whose count changed adds its cards.
    /// </summary>
    private void CheckCardNumber()
    {
        for (int i = 0; i < bronzeCards.Count; i++)
        {
            if (prevCardNumber[i]!=newCardNumber[i])
            {
                AddBronzeCards(prevCardNumber[i], newCardNumber[i],i);
            }
        }
    }

    private void AddBronzeCards(int prev,int current,int index)
    {
        // For example, a count that goes from 1 to 3 adds that card twice.
        int bought = current - prev;
        Debug.Log(bought);
        for (int i = 0; i < bought; i++)
        {
            boughtCards.Add(bronzeCards[index]);
        }
    }
    private void AddCardNumber()
    {
        for (int i = 0; i < bronzeCards.Count; i++)
        {
            prevCardNumber.Add(bronzeCards[i].BoughtAmount);
        }
    }
    private void AddNewCardNumber()
    {
        for (int i = 0; i < bronzeCards.Count; i++)
        {
            newCardNumber.Add(bronzeCards[i].BoughtAmount);
        }
    }
    private int GetRandom()
    {
        // Random.Range with int arguments excludes the maximum, so results run from 0 to 99.
        return Random.Range(0, 100);
    }

    /// <summary>
    /// Returns the coin total built by SetBonus, including the VIP and modifier shares.
    /// </summary>
    public int GetTotalBonus()
    {
        return totalBonus;
    }
}
