using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Compares the training ground's current and next-upgrade training limit and number of players
/// trained at once.
/// </summary>
public class TrainingUpgradeNew : MonoBehaviour
{
    public Text currentLimit;
    public Text nextLimit;
    public Text currentPlayers;
    public Text nextPlayers;

    public void ShowInfo(TrainingFacility training)
    {
        TrainingInfo current = training.GetCurrentTrainingInfo();
        TrainingInfo next = training.GetNextTrainingInfo();
        currentLimit.text = current.trainingLimit.ToString();
        nextLimit.text = next.trainingLimit.ToString();
        currentPlayers.text = current.maxTrainablePlayer.ToString();
        nextPlayers.text = next.maxTrainablePlayer.ToString();
    }
}
