using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, played as example/ plays it.</summary>
public class JobTests : GameTest
{
    // The flick that takes Blue between the others onto two blue bricks (x 0, y -1.51 and -0.6).
    static void FlickBlueOntoTwoBricks()
    {
        // Starting on Blue's resting spot, a drag of 1.5 straight up sends Blue between Red and
        // Yellow. Five seconds is long enough for it to come to rest and be scored.
        Program.Drag(0, -4, 0, -2.5f);
        Engine.Run(5);
    }

    [Fact]
    public void MenuRequestsTheBannerAndShowsTheInterstitialOnce()
    {
        Engine.Load(Scenes.Menu);
        Engine.Run(1);
        Assert.Equal(1, Printed("HandleAdLoaded event received."));
        Assert.Equal(1, Printed("interstitial ca-app-pub-0000000000000000/1111111111 shown"));
    }

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        Engine.Load(Scenes.Menu);
        // (2, 3.5) is not on a menu button, so the scene stays.
        Program.Tap(2, 3.5f);
        Assert.Equal(Scenes.Menu, Engine.scene);
        Program.Tap(0, 1);
        Assert.Equal(Scenes.Help, Engine.scene);
        Program.Tap(2, -4.3f);
        Assert.Equal(Scenes.Menu, Engine.scene);
        // These seed the values a finished round leaves behind, so the Play tap can be seen
        // resetting them to 6 moves, not over, and a score of 0.
        GameController.moves = 0;
        GameController.gameOver = true;
        GameController.finalScore = 5;
        Program.Tap(0, 2);
        Assert.Equal(Scenes.Round, Engine.scene);
        Assert.Equal((6, false, 0), (GameController.moves, GameController.gameOver, GameController.finalScore));
    }

    [Fact]
    public void RoundStartsWithTheSavedBestAndTheGameOverUiHidden()
    {
        // The save holds the best score as the 4 bytes of BitConverter's int form, so 7 written
        // here reads back as "BEST: 7".
        File.WriteAllBytes(SavePath, System.BitConverter.GetBytes(7));
        Engine.Load(Scenes.Round);
        Assert.Equal("BEST: 7", Text("MaxScore"));
        Assert.Equal(("0", "6x"), (Text("Score"), Text("Moves")));
        Assert.False(Find("MaxScore").guiText.enabled);
        Assert.False(Find("play").GetComponent<SpriteRenderer>().enabled || Find("help").GetComponent<PolygonCollider2D>().enabled);
        Assert.False(Find("gameover").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Find("Red").GetComponent<SpriteRenderer>().enabled && Find("Red").GetComponent<CircleCollider2D>().enabled);
        // Reads the private field ad by reflection, to show that loading a round already requests
        // an interstitial.
        var ad = typeof(Interstitial).GetField("ad", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        Assert.NotNull(ad.GetValue(Find("GameController").GetComponent<Interstitial>()));
    }

    [Fact]
    public void PressSelectsAChipAndAnotherDeselectsIt()
    {
        Engine.Load(Scenes.Round);
        Program.Tap(0, -4);
        Assert.Equal(ButtonSelectionStateController.buttonSelectionStates.selected, Find("Blue").GetComponent<ButtonSelectionStateController>().currentState);
        Assert.Equal("selected", SpriteOf("Blue"));
        // While Blue is selected, its line starts at Red's position.
        Assert.Equal(Find("Red").transform.position, Find("Blue").GetComponent<LineRenderer>().positions[0]);
        Program.Tap(-1.2f, -2.5f);
        Assert.Equal(ButtonSelectionStateController.buttonSelectionStates.unSelected, Find("Blue").GetComponent<ButtonSelectionStateController>().currentState);
        Assert.Equal("idle", SpriteOf("Blue"));
        Program.Tap(0, 3);
        Assert.Equal("selected", SpriteOf("Yellow"));
    }

    [Fact]
    public void FlickPushesTheSelectedChipSpendsAMoveAndRefillsTheTimer()
    {
        Engine.Load(Scenes.Round);
        // A drag from empty space and a 0.1-long drag from Blue both leave Blue still.
        Program.Drag(0, 0, 0, 1);
        Program.Drag(0, -4, 0, -3.9f);
        Assert.Equal(Vector2.zero, Find("Blue").rigidbody2D.velocity);
        // The timer is run down to 4 first, so the jump back to 10 after a real flick proves the
        // refill. Moves show 5x because the flick spent one of the 6.
        GameController.currentTime = 4;
        Program.Drag(0, -4, 1, -3);
        Engine.Frame();
        Assert.True(Find("Blue").rigidbody2D.velocity.x > 0 && Find("Blue").rigidbody2D.velocity.y > 0);
        Assert.Equal(("5x", 10f), (Text("Moves"), GameController.currentTime));
        // With no moves left, a flick of Yellow no longer pushes it.
        GameController.moves = 0;
        Program.Drag(-1.2f, -2.5f, -1.2f, -1.5f);
        Engine.Frame();
        Assert.Equal(Vector2.zero, Find("Yellow").rigidbody2D.velocity);
    }

    [Fact]
    public void ChipThatPassesBetweenHitsAndOneThatMissesDies()
    {
        Engine.Load(Scenes.Round);
        // This is the same flick as FlickBlueOntoTwoBricks. After 1 s Blue is hitTarget and its
        // first AudioSource has played once; 4 s later it is waiting again.
        Program.Drag(0, -4, 0, -2.5f);
        Engine.Run(1);
        Assert.Equal(ButtonController.buttonStates.hitTarget, Chip("Blue").currentState);
        Assert.Equal((1, 1), (Count("hit(Clone)"), Find("Blue").GetComponents<AudioSource>()[0].plays));
        Engine.Run(4);
        Assert.Equal(ButtonController.buttonStates.waiting, Chip("Blue").currentState);

        // Red's short 0.4 flick does not pass between the others, so Red dies and plays its second
        // AudioSource.
        Program.Drag(1.2f, -2.5f, 1.2f, -2.1f);
        Engine.Run(3);
        Assert.Equal(ButtonController.buttonStates.dead, Chip("Red").currentState);
        Assert.Equal(("dead", 1, 1), (SpriteOf("Red"), Count("miss(Clone)"), Find("Red").GetComponents<AudioSource>()[1].plays));
        Vector3 red = Find("Red").transform.position;
        // Tapping a dead chip does not select it again; its sprite stays dead.
        Program.Tap(red.x, red.y);
        Assert.Equal("dead", SpriteOf("Red"));
    }

    [Fact]
    public void ChipAtRestOnItsColourCollectsAndTwoBricksMakeACombo()
    {
        Engine.Load(Scenes.Round);
        FlickBlueOntoTwoBricks();
        Assert.Equal(("collected", "collected"), (Brick(0, -1.51f).GetComponent<SpriteRenderer>().sprite.name, Brick(0, -0.6f).GetComponent<SpriteRenderer>().sprite.name));
        // The two collected bricks form a combo shown as 2x2, which adds 2 squared = 4 to the
        // score. Moves end at 7: the flick took 6 down to 5, so the two bricks account for the
        // other two.
        Assert.Equal(("4", "7x"), (Text("Score"), Text("Moves")));
        Assert.Equal("2x2", Find("comboText").guiText.text);
        Assert.Equal(2, Count("plusOne(Clone)"));
        // The brick at y -2.42 is not under the resting Blue, so it stays off.
        Assert.Equal("off", Brick(0, -2.42f).GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void TimerRunsWhileChipsRestAndEndsTheRoundAtZero()
    {
        Engine.Load(Scenes.Round);
        Program.Drag(0, -4, 0, -2.5f);
        Engine.Run(2);
        // While a chip is still moving, the timer stays full at 10.
        Assert.Equal(10f, GameController.currentTime);
        Engine.Run(5);
        float left = GameController.currentTime;
        Assert.InRange(left, 5f, 9f);
        // The timer line's end sits at 5.04 × left / 10 - 2.44, within ±0.02. For example, 7 s
        // left puts it near 1.09, and 0 s left puts it at -2.44.
        Assert.InRange(Find("timer").GetComponent<LineRenderer>().positions[1].x, 5.04f * left / 10 - 2.46f, 5.04f * left / 10 - 2.42f);
        Engine.Run(left + 0.1f);
        Assert.True(GameController.gameOver);
        // When time runs out, the round ends with three timeOut effects and one sound from the
        // GameController.
        Assert.Equal((3, 1), (Count("timeOut(Clone)"), Find("GameController").GetComponent<AudioSource>().plays));
        Engine.Load(Scenes.Round);
        Engine.Frame();
        // Loading a new round clears gameOver, even though it is a static field.
        Assert.False(GameController.gameOver);
    }

    [Fact]
    public void RoundOverShowsTheBestAndKeepsANewOneForTheNextRound()
    {
        Engine.Load(Scenes.Round);
        FlickBlueOntoTwoBricks();
        Engine.Run(10);
        // Once the timer ends the round, finalScore and moves read 0 and 6 again, while the best
        // shows the 4 that was scored.
        Assert.Equal((0, 6, true), (GameController.finalScore, GameController.moves, GameController.gameOver));
        Assert.True(Find("MaxScore").guiText.enabled && Find("gameover").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("BEST: 4", Text("MaxScore"));
        Assert.Equal(1, Printed("interstitial ca-app-pub-0000000000000000/1111111111 shown"));
        // The in-memory best is zeroed, yet the reload still shows 4, so the best was read back
        // from the save file.
        GameController.maxScore = 0;
        Engine.Load(Scenes.Round);
        Assert.Equal("BEST: 4", Text("MaxScore"));
    }

    [Fact]
    public void BackKeyEndsTheRoundThenReturnsToTheMenu()
    {
        Engine.Load(Scenes.Round);
        // The first Back ends the round and shows the play button; only the second Back leaves for
        // the menu.
        Program.Back();
        Assert.True(GameController.gameOver && Find("play").GetComponent<SpriteRenderer>().enabled);
        Program.Back();
        Assert.Equal(Scenes.Menu, Engine.scene);
        Engine.Load(Scenes.Help);
        Program.Back();
        Assert.Equal(Scenes.Menu, Engine.scene);
    }

    [Fact]
    public void DemoCyclesSelectionLaunchesTheChipsAndReturnsToTheMenu()
    {
        Engine.Load(Scenes.Help);
        // The Help scene plays a demo by itself. By 3 s Red is selected, by 8.5 s a chip has been
        // launched (5x), and by 12.5 s the score reads 2 with 7x moves.
        Engine.Run(3);
        Assert.Equal("selected", SpriteOf("Red"));
        Engine.Run(5.5f);
        Assert.Equal("5x", Text("Moves"));
        Engine.Run(4);
        Assert.Equal(("2", "7x"), (Text("Score"), Text("Moves")));
        Engine.Run(10);
        // At 22.5 s the demo is still in Help with Red waiting, and within one more second it
        // returns to the menu.
        Assert.Equal(Scenes.Help, Engine.scene);
        Assert.Equal(ButtonController.buttonStates.waiting, Chip("Red").currentState);
        Engine.Run(1);
        Assert.Equal(Scenes.Menu, Engine.scene);
    }

    [Fact]
    public void BoardScrollsUpwardAddingRowsAndCleaningBelow()
    {
        Engine.Load(Scenes.Round);
        float fY = Find("BGlooper").GetComponent<BGlooper>().fY;
        // Two long upward flicks, Blue then Yellow, push play high enough for the camera to rise
        // above 2.
        Program.Drag(0, -4, 0, 0);
        Engine.Run(5);
        Program.Drag(-1.2f, -2.5f, -1.2f, 1.5f);
        Engine.Run(5);
        float cameraY = Camera.main.transform.position.y;
        Assert.True(cameraY > 2);
        // The top wall rides 5 above the camera and the left wall at the camera's height, so both
        // follow the scroll.
        Assert.Equal((cameraY + 5, cameraY), (Find("wallUp").transform.position.y, Find("wallLeft").transform.position.y));
        Assert.True(Find("BGlooper").GetComponent<BGlooper>().fY > fY);
        // The row added at the looper's earlier fY holds three coloured bricks, and fY has moved
        // up past it.
        Assert.Equal(3, Engine.Objects.Count(o => o.name.EndsWith("Brick(Clone)") && System.Math.Abs(o.transform.position.y - fY) < 0.01f));
        Vector3 red = Find("Red").transform.position;
        Program.Drag(red.x, red.y, red.x, red.y + 4.3f);
        Engine.Run(5);
        Assert.True(Camera.main.transform.position.y > 4.3f);
        // A third flick of 4.3 lifts the camera above 4.3, and every brick below y -4 has been
        // removed.
        Assert.DoesNotContain(Engine.Objects, o => o.name.EndsWith("Brick(Clone)") && o.transform.position.y < -4);
    }

    [Fact]
    public void BlackBricksComeWithTheScoreMoveAndAreReplacedAtTheBar()
    {
        Engine.Load(Scenes.Round);
        // A score of 10 makes a black brick appear on the next frame, 0.5 below the top wall. It
        // then drifts sideways by more than 0.2 in half a second.
        GameController.score = 10;
        Engine.Frame();
        GameObject brick = Find("blackBrick(Clone)");
        Assert.Equal(Find("wallUp").transform.position.y - 0.5f, brick.transform.position.y, 1);
        float x = brick.transform.position.x;
        Engine.Run(0.5f);
        Assert.True(System.Math.Abs(brick.transform.position.x - x) > 0.2f);
        // After scores of 40 and 60 and a direct addNewBlackChip call, three black bricks exist.
        GameController.score = 40;
        Engine.Frame();
        GameController.score = 60;
        Engine.Frame();
        Find("MoveableBrickGenerator").GetComponent<MoveableBrickGen>().addNewBlackChip();
        Assert.Equal(3, Count("blackBrick(Clone)"));

        var mover = brick.GetComponent<MoveableBrickBehavior>();
        mover.leftRight = true;
        // Moving the brick to x 2.3 while it heads one way makes it turn back, which flips
        // leftRight to false.
        brick.transform.position = new Vector3(2.3f, 0, 0.1f);
        Engine.Run(0.5f);
        Assert.False(mover.leftRight);
        // Placing the brick just above the strength bar destroys it, and a replacement keeps the
        // count at 3.
        brick.transform.position = new Vector3(0, Find("bar_strength").transform.position.y + 0.2f, 0.1f);
        Engine.Run(0.5f);
        Assert.True(brick == null);
        Assert.Equal(3, Count("blackBrick(Clone)"));
    }

    [Fact]
    public void AimAndForceDisplaysFollowTheDrag()
    {
        Engine.Load(Scenes.Round);
        Program.Drag(0, 0, 1, 1);
        // A drag of length √2 fills the force bar to 14 × 1.4142 = 19.8 out of 100 of its 5.26
        // span from -2.63, so its end is at about -1.589.
        Assert.Equal(5.26f * 1.4142f * 14 / 100 - 2.63f, Find("bar_strength").GetComponent<LineRenderer>().positions[1].x, 2);
        LineRenderer laser = Find("Player").GetComponent<LineRenderer>();
        Assert.Equal(Find("Yellow").transform.position, laser.positions[0]);
        Assert.Equal(2.7f, laser.positions[1].x, 2);
        // Yellow's 0.4 drag downward kills it; after that the aim line is cleared, even when Red
        // is tapped.
        Program.Drag(-1.2f, -2.5f, -1.2f, -2.9f);
        Engine.Run(3);
        Program.Tap(1.2f, -2.5f);
        Assert.Equal(ButtonController.buttonStates.dead, Chip("Yellow").currentState);
        Assert.Empty(laser.positions);

        Engine.Load(Scenes.Menu);
        Program.Drag(0, 0, 1, 1);
        Transform arrow = Find("arrow").transform;
        // On the menu, the arrow stretches to the drag length and points against the drag. A drag
        // toward (1, 1) gives -135°, the angle of (-1, -1), and a drag toward (-0.5, -0.5) gives
        // 45°.
        Assert.Equal(1.4142f, arrow.localScale.x, 3);
        Assert.Equal(-135f, arrow.rotation.eulerAngles.z, 1);
        arrow.position = new Vector3(1, -2, -1);
        Program.Drag(1, -2, 0.5f, -2.5f);
        Assert.Equal(45f, arrow.rotation.eulerAngles.z, 1);
    }

    [Fact]
    public void EffectsFadeRiseAndFollow()
    {
        Engine.Load(Scenes.Round);
        Assert.Equal((24, 100f), (Find("Score").guiText.fontSize, Find("Score").guiText.pixelOffset.y));
        Program.Drag(0, -4, 0, -2.5f);
        Engine.Run(1);
        Assert.Equal(1, Count("hit(Clone)"));
        // The hit effect is gone 4 s after the flick.
        Engine.Run(3);
        Assert.Equal(0, Count("hit(Clone)"));
        GameObject plusOne = Find("plusOne(Clone)");
        float y = plusOne.transform.position.y;
        Engine.Run(0.5f);
        // The plusOne effect rises and fades over half a second.
        Assert.True(plusOne.transform.position.y > y && plusOne.GetComponent<SpriteRenderer>().color.a < 1);
        GameObject combo = Find("combo(Clone)");
        Vector3 viewport = Camera.main.WorldToViewportPoint(combo.transform.position);
        // The combo text child sits at the combo's viewport x minus 0.04, so it follows the combo
        // on screen.
        Assert.Equal(viewport.x - 0.04f, combo.transform.GetChild(0).position.x, 3);
        Assert.True(combo.transform.GetChild(0).GetComponent<GUIText>().material.color.a < 1);
        Engine.Run(3);
        Assert.Equal((0, 0), (Count("plusOne(Clone)"), Count("combo(Clone)")));
    }

    [Fact]
    public void MenuBoardChipsSelectFlickHitDieAndLightTheirBricks()
    {
        Engine.Load(Scenes.Menu);
        // Menu chips use SpotSelect: tapping Blue selects it, and tapping Yellow moves the
        // selection to Yellow.
        Program.Tap(0, -4);
        Assert.True(Find("Blue").GetComponent<SpotSelect>().isSelected);
        Program.Tap(-1.2f, -2.5f);
        Assert.False(Find("Blue").GetComponent<SpotSelect>().isSelected);
        Assert.True(Find("Yellow").GetComponent<SpotSelect>().isSelected);

        // Blue's flick toward the gap spends a move (5x), shows one hit and keeps Blue alive.
        Program.Drag(0, -4, -0.8f, -2.2f);
        Engine.Run(0.3f);
        Assert.Equal(("5x", 1), (Text("Moves"), Count("hit(Clone)")));
        Assert.True(Find("Blue").GetComponent<SpotMove>().isAlive);

        Program.Drag(1.2f, -2.5f, 1.2f, -2.1f);
        Engine.Run(0.5f);
        Assert.False(Find("Red").GetComponent<SpotMove>().isAlive);
        Assert.Equal(("dead", 1), (SpriteOf("Red"), Count("miss(Clone)")));

        Engine.Load(Scenes.Menu);
        // Yellow's flick reaches YellowBrick 2 within 0.8 s. The brick lights as yellowUp, plays
        // its sound once and goes back to yellow within 3 s.
        Program.Drag(-1.2f, -2.5f, 0.3f, -1.55f);
        Engine.Run(0.8f);
        Assert.Equal(("yellowUp", 1), (SpriteOf("YellowBrick 2"), Find("YellowBrick 2").GetComponent<AudioSource>().plays));
        Engine.Run(3);
        Assert.Equal("yellow", SpriteOf("YellowBrick 2"));
    }
}
