/*
 * Gives each xunit test a fresh game. The constructor points saving at a new temp folder, reseeds
 * Random with 7, resets GameController's statics, registers the scenes and then captures Console
 * output. Dispose restores the console and deletes the folder. Tests read the game through lookup
 * helpers over the engine's live objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a scene that example/ builds, with its own save folder, random seed and game
/// statics, and plays it through the same input as example/'s commands. Console output is kept.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Kept so Dispose can restore the runner's console after capture.
    /// </summary>
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();
    protected readonly string saveFolder = Directory.CreateTempSubdirectory("chips").FullName;

    protected GameTest()
    {
        Application.persistentDataPath = saveFolder;
        UnityEngine.Random.seed = 7;
        GameController.score = 0;
        GameController.finalScore = 0;
        GameController.moves = 6;
        GameController.moveScore = 0;
        GameController.maxScore = 0;
        GameController.gameOver = false;
        GameController.currentTime = GameController.maxTime = 10;
        Scenes.Register();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        // Recursive, so any save file the test wrote is deleted with the folder.
        Directory.Delete(saveFolder, true);
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static string Text(string name) { return Find(name).guiText.text; }
    protected static string SpriteOf(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }
    protected static ButtonController Chip(string name) { return Find(name).GetComponent<ButtonController>(); }
    protected static int Count(string name) { return Engine.Objects.Count(o => o.name == name); }
    /// <summary>
    /// Counts matching lines, not matches: a line holding the text twice counts once.
    /// </summary>
    protected int Printed(string text) { return output.ToString().Split('\n').Count(l => l.Contains(text)); }

    /// <summary>The board's brick at a place.</summary>
    protected static GameObject Brick(float x, float y)
    {
        // First throws if no brick lies within 0.01 of both coordinates. The tolerance allows for
        // float drift in positions.
        return Engine.Objects.First(o => o.GetComponent<SpotController>() != null
            && Math.Abs(o.transform.position.x - x) < 0.01f && Math.Abs(o.transform.position.y - y) < 0.01f);
    }

    protected string SavePath { get { return Path.Combine(saveFolder, "playerScore.gd"); } }
}
