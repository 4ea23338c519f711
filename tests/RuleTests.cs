/*
 * Checks the scoring, round-end, save-file, row-generation and on-target rules in isolation,
 * mostly by setting GameController statics directly and then running a scene briefly.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void MoveScoreIsSquaredOnlyOnceEveryChipRests()
    {
        Engine.Load(Scenes.Round);
        Program.Drag(0, -4, 0, -3.2f);
        // moveScore is seeded while Blue is still moving. It stays at 3 until every chip rests,
        // then 3 squared = 9 is added to finalScore and moveScore returns to 0.
        GameController.moveScore = 3;
        Engine.Run(1);
        Assert.Equal((0, 3), (GameController.finalScore, GameController.moveScore));
        Engine.Run(3);
        Assert.Equal((9, 0, "9"), (GameController.finalScore, GameController.moveScore, Text("Score")));
    }

    [Fact]
    public void RoundEndsWithoutMovesOnlyWhenEveryChipRests()
    {
        Engine.Load(Scenes.Round);
        // The flick uses the last move, yet the round stays open until Blue, still moving, comes
        // to rest dead.
        GameController.moves = 1;
        Program.Drag(0, -4, 0, -3.5f);
        Engine.Run(0.5f);
        Assert.False(GameController.gameOver);
        Engine.Run(3);
        Assert.Equal(ButtonController.buttonStates.dead, Chip("Blue").currentState);
        Assert.True(GameController.gameOver);
    }

    [Fact]
    public void RoundEndsWhenAllChipsAreDeadAndKeepsAnUnbeatenBest()
    {
        // A saved best of 10 beats the score of 5, so both the display and the file keep 10.
        File.WriteAllBytes(SavePath, System.BitConverter.GetBytes(10));
        Engine.Load(Scenes.Round);
        GameController.finalScore = 5;
        foreach (string name in new[] { "Blue", "Red", "Yellow" }) Chip(name).changeState(ButtonController.buttonStates.dead);
        Engine.Frame();
        Assert.True(GameController.gameOver);
        Assert.Equal("BEST: 10", Text("MaxScore"));
        Assert.Equal(10, System.BitConverter.ToInt32(File.ReadAllBytes(SavePath)));
    }

    [Fact]
    public void BackKeyEndsTheRoundWithoutSavingTheBest()
    {
        Engine.Load(Scenes.Round);
        GameController.finalScore = 5;
        Program.Back();
        Assert.True(GameController.gameOver);
        Assert.Equal((0, "BEST: 0"), (GameController.maxScore, Text("MaxScore")));
        // Ending by Back leaves no save file at all.
        Assert.False(File.Exists(SavePath));
    }

    [Theory]
    [InlineData(null)]
    [InlineData(new byte[] { 9, 0 })]
    public void MissingOrShortSaveFileLeavesTheBestAsItWas(byte[] file)
    {
        // Null stands for no file; two bytes are too few for the 4-byte int.
        if (file != null) File.WriteAllBytes(SavePath, file);
        GameController.maxScore = 3;
        SaveLoad.Load();
        Assert.Equal(3, GameController.maxScore);
    }

    [Fact]
    public void SavedBestIsReadBack()
    {
        GameController.maxScore = 42;
        SaveLoad.Save();
        GameController.maxScore = 0;
        SaveLoad.Load();
        Assert.Equal(42, GameController.maxScore);
    }

    [Theory]
    [InlineData(39, 3, 1)]
    [InlineData(40, 2, 3)]
    [InlineData(80, 1, 2)]
    public void NewRowHasFewerColoursAsTheScoreGrows(int score, int coloured, int exits)
    {
        // Scores below 40 give 3 coloured bricks, 40 gives 2 and 80 gives 1, with empties filling
        // the row's three slots. Each new row moves fY up by 0.91.
        Engine.Load(Scenes.Round);
        var looper = Find("BGlooper").GetComponent<BGlooper>();
        float fY = looper.fY;
        GameController.score = score;
        looper.brickCounter = exits;
        Engine.Frame();
        var row = Engine.Objects.Where(o => System.Math.Abs(o.transform.position.y - fY) < 0.01f).Select(o => o.name).ToList();
        Assert.Equal(coloured, row.Count(n => n.EndsWith("Brick(Clone)")));
        Assert.Equal(3 - coloured, row.Count(n => n == "empty(Clone)"));
        Assert.Equal(fY + 0.91f, looper.fY, 3);
    }

    [Fact]
    public void ChipIsOnTargetOnlyBetweenTheOtherTwo()
    {
        Engine.Load(Scenes.Round);
        GameObject blue = Find("Blue");
        Assert.False(SpotTarget.IsOnTarget(blue));
        // (0, -2.3) lies between Red and Yellow, but x 1.6 is beyond them. An object that is not a
        // chip is never on target.
        blue.transform.position = new Vector3(0, -2.3f, 0);
        Assert.True(SpotTarget.IsOnTarget(blue));
        blue.transform.position = new Vector3(1.6f, -2.5f, 0);
        Assert.False(SpotTarget.IsOnTarget(blue));
        Assert.False(SpotTarget.IsOnTarget(Find("BGlooper")));
    }
}
