// What the tests share: a fresh start of the game for each test (its own save folder, no objects,
// the host's scene table) and the player's actions, through the host's own commands.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string DataDir;
    protected readonly List<string> Log = new List<string>();

    protected GameTest()
    {
        DataDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        Engine.Reset();
        Debug.Output = Log.Add;
        SceneTable.Register();
    }

    /// <summary>Loads a scene as the host's scene command does, and lets it start.</summary>
    protected void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step(5);
    }

    /// <summary>One of the host's typed commands.</summary>
    protected string Do(string command) => Program.Run(command);

    protected string ActiveScene => SceneManager.GetActiveScene().name;

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
    }
}
