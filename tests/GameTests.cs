/*
 * Drives the game along the console host's path. Each test captures console output, resets the
 * static time scale and reloads MainScene with Program.Start, then feeds typed lines to
 * Program.Run. It checks positions, GameController state and sounds, which it finds by counting
 * the "sound: " lines that the stub AudioSource prints. Engine, Input and Time are static and live
 * across tests, so each test starts from the constructor's reset rather than from a fresh engine.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test loads MainScene and runs typed lines through the frame loop, as the example does.
public class GameTests
{
    private readonly StringWriter _output = new StringWriter();

    public GameTests()
    {
        // Count sees everything written after this point, the sounds and printed screens of this
        // test's frames included.
        Console.SetOut(_output);
        // A finished game leaves timeScale at 0, and this static outlives the previous test.
        Time.timeScale = 1;
        Program.Start();
    }

    private static GameObject Find(string aName)
    {
        // Destroyed objects leave Engine.objects, so after a reload this finds only the new
        // scene's object, or null when no name matches.
        return Engine.objects.Find(aObject => aObject.name == aName);
    }

    private int Count(string aPattern)
    {
        return Regex.Matches(_output.ToString(), aPattern).Count;
    }

    // The three game-over texts show in one colour, the bottom one telling how to go on
    private static void AssertTexts(string aTop, string aCenter, Color aColor)
    {
        GameController lController = GameController.instance;
        Text[] lTexts = { lController.gameOverTextTop, lController.gameOverTextCenter, lController.gameOverTextBottom };
        string lBottom = "Press <Enter> / <Start> to start again" + Environment.NewLine + "or <Esc> / <Back> to quit";
        Assert.Equal(new[] { aTop, aCenter, lBottom }, lTexts.Select(aText => aText.text));
        Assert.All(lTexts, aText => Assert.Equal(aColor, aText.color));
        Assert.All(lTexts, aText => Assert.True(aText.gameObject.activeSelf));
    }

    [Fact]
    public void AxesMoveThePot()
    {
        // The last frame's move lands at the next physics step
        Program.Run("right up 11");
        Assert.Equal(1.2, Find("pot").transform.position.x, 3);
        Assert.Equal(1.2, Find("pot").transform.position.y, 3);
    }

    [Fact]
    public void AnIngredientStaysPutUntilBumpedThenFallsWithOneSound()
    {
        GameObject lTomato = Find("tomato");
        Program.Run("10");
        // Ten frames leave the height exactly at its start; in the stub that needs a frozen body
        // or a pending move, since gravity would otherwise pull it down at each step.
        Assert.Equal(2.05f, lTomato.transform.position.y);

        Program.Run("up 13");
        Program.Run("40");
        Assert.True(lTomato.transform.position.y < -0.5f);
        // Bumped again
        lTomato.transform.position = Find("pot").transform.position;
        Program.Run("");
        // The output holds everything since the constructor, so the second bump must add no sound.
        Assert.Equal(1, Count("sound: tomato hit"));
    }

    [Fact]
    public void TheDetectorCountsACaughtIngredientOnce()
    {
        GameObject lTomato = Find("tomato");
        Program.Run("up 16");
        Assert.Same(lTomato, Assert.Single(GameController.instance.GetCollectedObjects()));

        // Each round takes the tomato off the detector for one frame, so the pair leaves the
        // touching set and the return is a fresh enter; two such re-entries still leave a single
        // entry.
        for (int i = 0; i < 2; i++)
        {
            lTomato.transform.position = new Vector2(5, 0);
            Program.Run("");
            lTomato.transform.position = Find("detector").transform.position;
            Program.Run("");
        }
        Assert.Single(GameController.instance.GetCollectedObjects());
    }

    [Fact]
    public void AwwPlaysForATouchedIngredientOnly()
    {
        Find("carrot").transform.position = new Vector2(1.5f, -2);
        Program.Run("up 13");
        // The carrot's box overlaps the aww box from the start (|1.5| * 2 = 3 < 4 + 0.6, at the
        // same height), yet nothing plays.
        Assert.Equal(0, Count("sound: (aww|ooh)"));

        Program.Run("60");
        Assert.Equal(1, Count("sound: (aww|ooh)"));
    }

    [Fact]
    public void TheWinZoneStopsTimeAndShowsTheGreenTextsAndTheCatch()
    {
        Program.Run("up 70");
        GameController lController = GameController.instance;
        Assert.Equal(1, Count("sound: fanfare"));
        Assert.Equal(0, Time.timeScale);
        AssertTexts("Filled with 2 ingridients", "YOU GOT YOUR HOME POT THROUGH!", new Color32(0x1D, 0x63, 0x1D, 0xFF));
        Assert.Equal("tomato", lController.collectableImage1.sprite.name);
        Assert.Equal("carrot", lController.collectableImage2.sprite.name);
        Assert.True(lController.collectableImage2.gameObject.activeSelf);
        // With two ingredients caught, only the first two images are shown.
        Assert.False(lController.collectableImage3.gameObject.activeSelf);
    }

    [Fact]
    public void TheLoseZoneStopsTimeAndShowsTheRedTexts()
    {
        Program.Run("down 30");
        Assert.Equal(0, Time.timeScale);
        AssertTexts("OooH NooooO!", "YOU HAVE LOST YOUR HOME POT!", new Color32(0xCC, 0, 0, 0xFF));
    }

    [Fact]
    public void EnterAfterTheGameIsOverReloadsMainScene()
    {
        Program.Run("down 30");
        GameController lController = GameController.instance;
        // Run clears held inputs on each line, so enter is held for these two frames only.
        Program.Run("enter 2");
        Assert.NotSame(lController, GameController.instance);
        Assert.Equal(1, Time.timeScale);
        // Nothing but the pot's position is printed
        Assert.EndsWith(Environment.NewLine + "pot (0.00, 0.00)" + Environment.NewLine, _output.ToString());
    }

    [Fact]
    public void EscAfterTheGameIsOverQuits()
    {
        Program.Run("down 30");
        // Esc raises Application.quitting, which Program turns into a false result from Run.
        Assert.False(Program.Run("esc"));
    }

    [Fact]
    public void ATileAFullHeightBelowTheOriginMovesUpTwoHeights()
    {
        GameObject lTile = Find("background0");
        lTile.transform.position = new Vector2(0, -10.1f);
        // In one frame physics moves the tile first, by -1 * 0.02 to -10.12, and the lift of two
        // 10-unit heights then brings it to 9.88.
        Program.Run("");
        Assert.Equal(9.88, lTile.transform.position.y, 3);
    }

    [Fact]
    public void EnterAndEscDoNothingWhileTheGameRuns()
    {
        Program.Run("");
        GameController lController = GameController.instance;
        // True means the quit handler never ran.
        Assert.True(Program.Run("enter esc 3"));
        Assert.Same(lController, GameController.instance);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OnlyThePlayerEndsTheGameAndOnlyIngredientsAreCounted()
    {
        // The tiles overlap both zones and the detector from the start, as the pot does its detector
        Find("tomato").transform.position = Find("win zone").transform.position;
        Find("carrot").transform.position = Find("lose zone").transform.position;
        Program.Run("3");
        Assert.False(GameController.instance.IsGameWon());
        Assert.False(GameController.instance.IsGameLost());
        Assert.Empty(GameController.instance.GetCollectedObjects());
    }

    [Fact]
    public void TheLastZoneEnteredDecidesTheResult()
    {
        Program.Run("up 70");
        // As the lose zone would, after the win
        GameController.instance.SetGameLost();
        Assert.True(GameController.instance.IsGameLost());
        Assert.False(GameController.instance.IsGameWon());
        Assert.False(GameController.instance.collectableImage1.gameObject.activeSelf);
    }
}
