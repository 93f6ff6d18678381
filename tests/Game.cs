using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on a new game, as the example does, and reads the log.</summary>
public abstract class Game : IDisposable
{
    protected readonly StringWriter log = new StringWriter();

    protected Game()
    {
        Program.NewGame(1);
        Console.SetError(log);
    }

    // The engine logs a script's exception and goes on; a test fails on it.
    public void Dispose() => Assert.DoesNotContain("Exception", log.ToString());

    protected static DataUI Data => DataUI.Instance;

    /// <summary>Presses Start in Main and runs until the level's guards are out.</summary>
    protected static void Level1()
    {
        Program.Until(() => Program.scene == "Main");
        GameUI.ins.StartGame1();
        Program.Until(() => Program.scene == "Level1");
        Program.Run(0.1f);
    }
}
