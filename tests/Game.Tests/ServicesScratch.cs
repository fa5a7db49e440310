using UnityEngine;
using Xunit;
public class ServicesScratch : GameTest
{
    [Fact]
    public void Board()
    {
        Open("GameFirstScene");
        Open(Scenes.PLAYER_CREATION);
        Do("type enterNameField Alice");
        Do("tap confirmButton");
        Engine.Step(10);
        var dm = GameController.Controller().DataManager;
        dm.BoardOfDirectors.PopulateNewSeasonObjectives(1);
        foreach (var t in new System.Type[]{typeof(BoardOfDirectors), typeof(IEventManager), typeof(CoreData.GamePlayer), typeof(QuestCollection), typeof(DailyRewardTemp), typeof(CoreData.FixtureManager), typeof(TutorialController), typeof(CoreData.DivisionManager), typeof(CoreData.Stadium)}) {
          object o = t == typeof(BoardOfDirectors) ? dm.BoardOfDirectors : t == typeof(IEventManager) ? (object)GetField(dm, "eventManager") : t == typeof(CoreData.GamePlayer) ? dm.GamePlayer : t==typeof(QuestCollection)? dm.QuestCollection : t==typeof(DailyRewardTemp)? dm.DailyReward : t==typeof(CoreData.FixtureManager) ? GetField(dm,"fixtureManager") : t==typeof(TutorialController)? GetField(dm,"tutorialController") : t==typeof(CoreData.Stadium)? dm.Stadium : GetField(dm,"divisionManager");
          string s = StringSerializationAPI.Serialize(t, o);
          object back = StringSerializationAPI.Deserialize(t, s);
          System.Console.WriteLine(t.Name + " " + (StringSerializationAPI.Serialize(t, back) == s) + " " + s.Substring(0, System.Math.Min(300, s.Length)));
        }
    }
    static object GetField(object o, string n) => o.GetType().GetField(n, System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).GetValue(o);
}
