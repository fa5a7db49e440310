using System.Linq;
using CoreData;
using UnityEngine;
using Xunit;

/// <summary>
/// The club's screens: training, merchandise, public relations, team management, buying and selling
/// players, the shop and the booster cards before a match.
/// </summary>
public class ClubTests : GameTest
{
    GameController Controller => GameController.Controller();
    Inventory Wallet => Controller.GetPlayerInventory();
    ITeam Team => Controller.DataManager.TeamManager.getTeam(Controller.DataManager.GamePlayer.TeamId);

    /// <summary>A new career on the home screen.</summary>
    void NewCareer()
    {
        Open("GameFirstScene");
        CountryInfos country = Controller.DataManager.countryData.countryInfos[0];
        Controller.InitGamePlayer(new PlayerInfoTemp { playerName = "Alice", countryName = country.countryName, teamName = country.teams[0].fullName });
        Open(Scenes.DATA_LOAD_SCENE);
        Engine.Step(10);
    }

    void Run(params string[] commands)
    {
        foreach (var c in commands)
        {
            string r = Do(c);
            System.Console.WriteLine("> " + c + (r.Length > 0 ? "\n" + r : ""));
        }
        foreach (var e in Engine.Errors) System.Console.WriteLine(e);
        Engine.Errors.Clear();
    }

    [Fact]
    public void Probe()
    {
        NewCareer();
        Engine.Errors.Clear();
        Open(Scenes.SHOP_SCENE);
        Run("show", "tap coinBtn", "tap BuyCoinButton", "show", "tap confirmButton", "show");
        System.Console.WriteLine(Wallet.TotalCoin + " " + Wallet.TotalPechanium);
        Controller.GetPlayerEnergy().CurrentEnergy = 10;
        Run("tap energyBtn", "tap BuyEnergyButton", "tap confirmButton");
        System.Console.WriteLine(Wallet.TotalCoin + " " + Controller.GetPlayerEnergy().CurrentEnergy);
        Run("tap cardBtn", "tap BuyPackButton", "tap confirmButton", "step 400", "show", "tap CollectButton", "step 10", "show");
        System.Console.WriteLine(Wallet.TotalCoin + " " + Controller.DataManager.GamePlayer.Inventory.CardCollection.BroonzeCards.Sum(c => c.BoughtAmount));
    }
}
