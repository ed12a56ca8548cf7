using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;
using static Play;

// The jobs of the gameplay scene, each from the start, and the rules under them. With seed 1 the
// pieces come T, S, Z, J, L, I, O, then again.
public class GameplayTests
{
    /// <summary>
    /// World index 0, the first world, shows its level selection within the 1.1 s wait.
    /// </summary>
    private static readonly string[] ToWorld = { ToMenu, "call Code F_SetIndexOfWorldToLoad 0", "wait 1.1" };
    /// <summary>
    /// The countdown shows 2, 1 and GO! at 0.5, 1.5 and 2.5 s, and the first piece is in by 3.1 s,
    /// so 3.2 s starts each arcade test with a piece at the top.
    /// </summary>
    private static readonly string[] Arcade = Commands(ToWorld, "click Level (0)", "wait 3.2");
    /// <summary>
    /// The touch controller is picked in the menu before the world loads. Only 0.1 s is waited
    /// after the click because the tutorial holds the game until CloseTutorial.
    /// </summary>
    private static readonly string[] TouchGame = { ToMenu, "call Code Controler touching", "call Code F_SetIndexOfWorldToLoad 0", "wait 1.1", "click Level (0)", "wait 0.1" };
    /// <summary>
    /// Ten moves reach the left wall from any column, since the wall stops further moves (ten moves
    /// right end at column 9).
    /// </summary>
    private static readonly string[] Left = Enumerable.Repeat("call Code F_MoveLeft", 10).ToArray();
    /// <summary>
    /// A hard drop, then time for the landing and the next piece before the following command.
    /// </summary>
    private static readonly string[] Drop = { "call Code F_MoveDownNow", "wait 0.8" };
    // T, S and Z at the left wall, J and L beside them, I upright in column 9: row 1 is full.
    private static readonly string[] FillRowOne = Commands(Left, Drop, Left, Drop, Left, Drop, Left, Right(3), Drop, Left, Right(6), Drop,
        "call Code F_Rotation", Right(10), Drop);
    // Then ten more pieces, side by side: 1000 points.
    private static readonly string[] ToTarget = Commands(FillRowOne, Enumerable.Range(0, 10).Select(i => Commands(Left, Right(3 + 3 * (i % 2)), Drop)));

    /// <summary>
    /// A part that is a sequence of strings, such as a string[], gives its items. A sequence of
    /// string[] gives all their items in order. Anything else is cast to string, and a lone string
    /// lands there because it is not a sequence of strings; a part of any other type throws. Given
    /// one string[] alone, C# passes it as the params array itself, which yields the same commands.
    /// </summary>
    private static string[] Commands(params object[] parts) =>
        parts.SelectMany(p => p as IEnumerable<string> ?? (p as IEnumerable<string[]>)?.SelectMany(c => c) ?? new[] { (string)p }).ToArray();

    /// <summary>
    /// Each call moves one column, so after Left, Right(3) and Right(6) set the piece three and six
    /// columns from the wall, as FillRowOne does for J and L.
    /// </summary>
    private static string[] Right(int times) => Enumerable.Repeat("call Code F_MoveRight", times).ToArray();

    // Dropped where they come, the pieces reach the top with 750 points.
    private static string[] Drops(int times) => Enumerable.Repeat(Drop, times).SelectMany(d => d).ToArray();

    /// <summary>
    /// Commands in inMenu run on the menu before a mode is picked, so a difficulty or name set
    /// there applies to the game. PLAY glides the camera to the modes within 3.5 s, and 3.2 s
    /// covers the countdown. With no arguments inMenu is empty and adds nothing.
    /// </summary>
    private static string[] Classic(params string[] inMenu) =>
        Commands(ToMenu, inMenu, "call Code F_OpenSenceModeEndless 0", "click Bt_PLAY", "wait 3.5", "click Bt_ModeClass", "wait 3.2");

    // The piece's shape, wherever it is.
    private static string Shape(HashSet<(int x, int y)> cells) =>
        string.Join(" ", cells.Select(c => (c.x - cells.Min(d => d.x), c.y - cells.Min(d => d.y))).OrderBy(c => c));

    /// <summary>
    /// Only '#' cells from row 15 up count, so a landed stack reaching row 15 would be taken as
    /// part of the piece. Shape then drops the position: cells (4, 20), (5, 20), (5, 21), (6, 21)
    /// give "(0, 0) (1, 0) (1, 1) (2, 1)".
    /// </summary>
    private static HashSet<(int x, int y)> Falling(string screen) => Cells(screen, '#').Where(c => c.y >= 15).ToHashSet();

    /// <summary>
    /// Reads world 1's star file from the save folder. It takes the root's child at the level
    /// index, then that child's second element, whose text is the star count such as "3", "1" or
    /// "0".
    /// </summary>
    private static string SavedStar(Play play, int level) =>
        XDocument.Load(Path.Combine(play.Save, "StarWorld_1.xml")).Root.Elements().ElementAt(level).Elements().ElementAt(1).Value;

    [Fact]
    public void StartCountsDownSpawnsAPieceShowsTheNextOneTargetAndTimer()
    {
        // Shows come right after the click, then at 0.5, 1.5, 2.5 and 3.1 s, so each countdown
        // text and then the first piece can be checked. Three replays follow.
        string output = new Play().Run(Commands(ToWorld, "click Level (0)", "show", "wait 0.5", "show", "wait 1", "show", "wait 1", "show",
            "wait 0.6", "show", "call Code F_ButtonReplay", "wait 0.1", "call Code F_ButtonReplay", "wait 0.1", "call Code F_ButtonReplay", "wait 0.1"));
        string[] screens = output.Split("scene ");
        // No piece falls during the countdown.
        Assert.Empty(Falling(screens[1]));
        Assert.Contains("m_txtTextDelay: text \"2\"", screens[2]);
        Assert.Contains("m_txtTextDelay: text \"1\"", screens[3]);
        Assert.Contains("m_txtTextDelay: text \"GO!\"", screens[4]);
        Assert.DoesNotContain("m_txtTextDelay", screens[5]);
        // The first piece has spawned with all four cells in rows 20 and up.
        Assert.Equal(4, Cells(screens[5], '#').Count(c => c.y >= 20));
        // With seed 1 the first piece is T, so the next one shown is S.
        Assert.Contains("icon/Block: sprite S", screens[5]);
        Assert.Contains("m_txtBest: text \"Target: 1000\"", screens[5]);
        Assert.Contains("m_txtLevel: text \"LEVEL: 1\"", screens[5]);
        Assert.Contains("m_txtTime: text \"0:03\"", screens[5]);
        Assert.Contains("[analytics] sent screen [Gameplay] MODE: ARCADE -- Level:  0", output);
        Assert.Equal(2, Regex.Matches(output, "interstitial").Count);
    }

    [Fact]
    public void ButtonsMoveAndTurnThePieceOverItsShadow()
    {
        // Screen 1 is the start, screen 2 comes after ten moves left, and screen 3 after one turn.
        string[] screens = new Play().Screens(Commands(Arcade, "show", Left, "show", "call Code F_Rotation", "show"));
        HashSet<(int x, int y)> start = Falling(screens[1]), left = Falling(screens[2]), turned = Falling(screens[3]);
        Assert.Equal(0, left.Min(c => c.x));
        Assert.Equal(Shape(start), Shape(left));
        Assert.NotEqual(Shape(left), Shape(turned));
        HashSet<(int x, int y)> shadow = Cells(screens[3], '+');
        // Over an empty board the shadow rests on the floor, row 1.
        Assert.Equal(1, shadow.Min(c => c.y));
        Assert.Equal(Shape(turned), Shape(shadow));
    }

    [Fact]
    public void WallsStopThePieceAndATurnThatSticksOutIsPushedBack()
    {
        string right = new Play().Screens(Commands(Arcade, Right(10), "show"))[1];
        Assert.Equal(9, Falling(right).Max(c => c.x));
        // Seed 4 gives a piece that stands three tall after one turn at the left wall. The second
        // turn lays it flat, and the piece still starts at column 0.
        string[] screens = new Play(seed: 4).Screens(Commands(Arcade, Left, "call Code F_Rotation", Left, "show", "call Code F_Rotation", "show"));
        Assert.Equal("(0, 0) (0, 1) (0, 2) (1, 2)", Shape(Falling(screens[1])));
        Assert.Equal("(0, 1) (1, 1) (2, 0) (2, 1)", Shape(Falling(screens[2])));
        Assert.Equal(0, Falling(screens[2]).Min(c => c.x));
    }

    [Fact]
    public void TurnsGoByQuartersBackAndForthOrNotAtAll()
    {
        string turn = "call Code F_Rotation";
        // Five shows with a turn between each: four different shapes, and the fourth turn brings
        // back the first.
        string[] t = new Play().Screens(Commands(Arcade, "show", turn, "show", turn, "show", turn, "show", turn, "show"));
        Assert.Equal(4, t.Skip(1).Take(4).Select(s => Shape(Falling(s))).Distinct().Count());
        Assert.Equal(Shape(Falling(t[1])), Shape(Falling(t[5])));
        // The second piece, S with seed 1, shows the same shape again after two turns.
        string[] s = new Play().Screens(Commands(Arcade, Drop, "show", turn, "show", turn, "show"));
        Assert.NotEqual(Shape(Falling(s[1])), Shape(Falling(s[2])));
        Assert.Equal(Shape(Falling(s[1])), Shape(Falling(s[3])));
        // Seed 14 starts with a piece whose turn leaves every cell where it was.
        string[] o = new Play(seed: 14).Screens(Commands(Arcade, "show", turn, "show"));
        Assert.Equal(Falling(o[1]), Falling(o[2]));
    }

    [Fact]
    public void PieceLandsOnItsShadowScoresAndTheNextOneComes()
    {
        string[] screens = new Play().Screens(Commands(Arcade, Left, "show", "call Code F_MoveDownNow", "wait 0.3", "show", "wait 1", "show"));
        // 0.3 s after the hard drop the whole '#' set matches the earlier shadow, so the piece
        // sits exactly there and no new one is in yet.
        Assert.Equal(Cells(screens[1], '+'), Cells(screens[2], '#'));
        Assert.Contains("EffDrop: particles playing", screens[2]);
        // One landed piece scores 50.
        Assert.Contains("m_txtScore: text \"Score: 50\"", screens[3]);
        Assert.Equal(4, Cells(screens[3], '#').Count(c => c.y >= 20));
    }

    [Fact]
    public void ShadowLandsOnTheStackBelowIt()
    {
        string screen = new Play().Screens(Commands(Arcade, Left, Drop, Left, "show"))[1];
        // T lies at the wall in rows 1 and 2; the next piece, S, moved left, casts its shadow on
        // top of it in rows 3 and 4.
        Assert.Equal(new HashSet<(int, int)> { (0, 3), (1, 3), (1, 4), (2, 4) }, Cells(screen, '+'));
    }

    [Fact]
    public void FullRowExplodesTheRowsAboveDropItScoresAndTheEffectsEnd()
    {
        // After FillRowOne's six pieces the row is cleared and the score reads 500. The 2 s wait
        // lets the message and effects finish.
        string[] screens = new Play().Screens(Commands(Arcade, FillRowOne, "show", "wait 2", "show"));
        Assert.Contains("TextContent: text \"Good!\"", screens[1]);
        Assert.Contains("EffExplosion: particles playing", screens[1]);
        Assert.Contains("EffDrop: particles", screens[1]);
        Assert.DoesNotContain("EffExplosion", screens[2]);
        Assert.DoesNotContain("EffDrop", screens[2]);
        Assert.Contains("m_txtScore: text \"Score: 500\"", screens[2]);
        // Row 1 now holds the blocks that were in row 2 before the clear.
        Assert.Equal(new HashSet<(int, int)> { (1, 1), (3, 1), (8, 1), (9, 1) }, Cells(screens[2], '#').Where(c => c.y == 1).ToHashSet());
    }

    [Fact]
    public void ClassicLevelSpeedsUpByTheDifficulty()
    {
        string easy = new Play().Screens(Commands(Classic(), Drop, "wait 10", "show"))[1];
        string hard = new Play().Screens(Commands(Classic("call Code SetDefficuft hard"), Drop, "wait 10", "show"))[1];
        Assert.Contains("m_txtLevel: text \"Level: 1\"", easy);
        // Both land one piece and wait 10 s. On hard, the highest block is more than one row lower
        // than on easy because pieces fall faster.
        Assert.True(Cells(hard, '#').Max(c => c.y) < Cells(easy, '#').Max(c => c.y) - 1);
    }

    [Fact]
    public void ClassicEndSavesTheBestAndTheHighScoreShownInTheMenu()
    {
        Play play = new Play();
        // Ann is named in the menu. ToTarget reaches 1000 without ending the classic game, and six
        // more drops run it to its end at 1250 points, level 2.
        string[] screens = play.Screens(Commands(Classic("type Name Ann", "call Code F_GetNamePlayer"), ToTarget, Drops(6), "wait 5", "show",
            "call Code F_ButtonMenu", "wait 0.1", "call Code F_OpenScreen HighScores", "show"));
        Assert.Contains("Win/m_txtWinScore: text \"Score: 1250\"", screens[1]);
        Assert.Contains("Win/m_txtWinBest: text \"Best: 1250\"", screens[1]);
        Assert.Contains("Win/m_txtWinLevel: text \"Level: 2\"", screens[1]);
        Assert.Contains("Row 1/Name: text \"Ann\"", screens[2]);
        // A second start on the same save: the table keeps the score and today's date, and the
        // game shows that best.
        screens = play.Screens(Commands(Classic("call Code F_OpenScreen HighScores", "show"), "show"));
        Assert.Contains("Row 1/Score: text \"Score: 1250\"", screens[1]);
        Assert.Contains($"Row 1/Date: text \"{DateTime.Now:dd/MM/yyyy}\"", screens[1]);
        Assert.Contains("m_txtBest: text \"Best: 1250\"", screens[2]);
    }

    [Fact]
    public void ArcadeEndSavesTheStarsShownOnTheLevelButtons()
    {
        Play play = new Play();
        // Fifteen drops where they come reach the top at 750 points, under the 1000 target, for
        // two stars. The fireworks are gone 5 s later.
        string[] screens = play.Screens(Commands(Arcade, Drops(15), "show", "wait 5", "show"));
        Assert.Contains("Firework: particles", screens[1]);
        Assert.DoesNotContain("Firework", screens[2]);
        Assert.Contains("WinArcade/Star 2: image - RGBA(1, 1, 1, 1)", screens[2]);
        Assert.Contains("WinArcade/Star 3: image - RGBA(0.5, 0.5, 0.5, 1)", screens[2]);
        Assert.Contains("WinArcade/m_txtWinACScore: text \"Score: 750\"", screens[2]);
        // Level 0 shows its two stars and level 1 is now open.
        string levels = play.Screens(Commands(ToWorld, "show"))[1];
        Assert.Contains("Page 1/Level (0): sprite level 2 stars", levels);
        Assert.Contains("Page 1/Level (1): sprite level open", levels);
    }

    [Fact]
    public void ReachingTheTargetEndsTheLevelWithThreeStars()
    {
        Play play = new Play();
        // ToTarget ends at 1000: FillRowOne leaves 500, and ten more pieces at 50 each add 500.
        string screen = play.Screens(Commands(Arcade, ToTarget, "wait 5", "show"))[1];
        Assert.Contains("WinArcade/Star 3: image - RGBA(1, 1, 1, 1)", screen);
        Assert.Equal("3", SavedStar(play, 0));
        // A replay won with fewer points keeps the better result.
        play.Run(Commands(Arcade, Drops(15), "wait 5"));
        Assert.Equal("3", SavedStar(play, 0));
    }

    [Fact]
    public void StarBandsOfTheScoreBarAndTheLoseScreenBelowTheFirst()
    {
        // Stars(1, 1, 1, 1) gives the first three levels of world 1 one star each, so levels 1 and
        // 3 are open. Fifteen drops (750) leave level 1 at one star but give level 3 none, and
        // only then does the lose screen show.
        foreach ((int level, string star) in new[] { (1, "1"), (3, "0") })
        {
            Play play = new Play();
            play.Stars(1, 1, 1, 1);
            string screen = play.Screens(Commands(ToWorld, $"click Level ({level})", "wait 3.2", Drops(15), "wait 5", "show"))[1];
            Assert.Equal(star, SavedStar(play, level));
            Assert.Equal(star == "0", screen.Contains("Lose: image"));
        }
    }

    [Fact]
    public void GameOverHandlerShowsTheLoseScreen()
    {
        Assert.Contains("Lose: image", new Play().Screens(Commands(Arcade, "call Code F_GAME_OVER", "show"))[1]);
    }

    [Fact]
    public void GameEndsOnlyWhenABlockLandsAboveTheTopRow()
    {
        // Twelve drops put a block at (5, 20), the top row, without ending. Three more put one at
        // row 21, which ends the level.
        string[] screens = new Play().Screens(Commands(Arcade, Drops(12), "wait 4", "show", Drops(3), "wait 4", "show"));
        Assert.Contains((5, 20), Cells(screens[1], '#'));
        Assert.DoesNotContain("WinArcade", screens[1]);
        Assert.Contains(Cells(screens[2], '#'), c => c.y == 21);
        Assert.Contains("WinArcade: image", screens[2]);
    }

    [Fact]
    public void PauseStopsTimeAndResumeGoesOn()
    {
        string[] screens = new Play().Screens(Commands(Arcade, "call Code F_ButtonPause", "show", "wait 2", "show", "call Code F_ButtonResume", "wait 2", "show"));
        Assert.Contains("Pause: image", screens[1]);
        // Two paused seconds change nothing on screen, while two after resuming move the piece.
        Assert.Equal(screens[1], screens[2]);
        Assert.DoesNotContain("Pause: image", screens[3]);
        Assert.NotEqual(Falling(screens[2]), Falling(screens[3]));
    }

    [Fact]
    public void ButtonsContinueReplayOpenTheMenuLinksAndShare()
    {
        // F_ButtonLikeUs opens an empty address, as its printed line shows. Continue goes to level
        // 2 with its 2000 target, and Replay restarts that level with the timer at 0:00.
        string output = new Play().Run(Commands(Arcade, "call Code F_ButtonLikeUs", "call Code F_ButtonLikeAndMore http://more",
            "call Code F_ButtonShare http://share", "call Code F_ButtonContinue", "wait 0.1", "show", "wait 5", "call Code F_ButtonReplay", "wait 0.1",
            "show", "call Code F_ButtonMenu", "wait 0.1", "show"));
        string[] screens = output.Split("scene ");
        Assert.Contains("m_txtBest: text \"Target: 2000\"", screens[1]);
        Assert.Contains("m_txtLevel: text \"LEVEL: 2\"", screens[1]);
        Assert.Contains("m_txtTime: text \"0:00\"", screens[2]);
        Assert.Contains("m_txtLevel: text \"LEVEL: 2\"", screens[2]);
        Assert.StartsWith("Menu", screens[3]);
        // The printed lines appear in call order, joined by newlines.
        Assert.Contains("[open url] \n[open url] http://more\n[share] Facebook: Play with me! http://share", output);
    }

    [Fact]
    public void ContinueAfterTheLastLevelGoesToTheMenu()
    {
        Play play = new Play();
        // Sixty-three levels with a star open level 64. Three left swipes reach the last page, and
        // a swipe that starts and ends at (590, 410) acts as a tap that opens that level.
        play.Stars(1, Enumerable.Repeat(1, 63).ToArray());
        string swipe = "swipe 600 200 300 200";
        string[] screens = play.Screens(Commands(ToWorld, swipe, "wait 3.5", swipe, "wait 3.5", swipe, "wait 3.5", "swipe 590 410 590 410", "wait 0.1",
            "show", "call Code F_ButtonContinue", "wait 0.1", "show"));
        Assert.Contains("m_txtLevel: text \"LEVEL: 64\"", screens[1]);
        Assert.StartsWith("Menu", screens[2]);
    }

    [Fact]
    public void TouchControllerHidesTheButtonsAndHoldsTimeForTheTutorial()
    {
        // With the touch controller the move buttons are gone and the tutorial holds time: after 2
        // s there is no piece and the timer reads 0:00. Closing the tutorial starts the countdown.
        string[] screens = new Play().Screens(Commands(TouchGame, "wait 2", "show", "call Code CloseTutorial", "wait 3.2", "show"));
        Assert.DoesNotContain("Bt_Left", screens[1]);
        Assert.Contains("Tutorial: image", screens[1]);
        Assert.Empty(Falling(screens[1]));
        Assert.Contains("m_txtTime: text \"0:00\"", screens[1]);
        Assert.DoesNotContain("Tutorial", screens[2]);
        Assert.Equal(4, Falling(screens[2]).Count);
    }

    [Fact]
    public void TouchSwipeMovesThePieceAfterTheTutorial()
    {
        string[] screens = new Play().Screens(Commands(TouchGame, "call Code CloseTutorial", "wait 3.2", "show", "swipe 500 600 200 600", "show"));
        Assert.Equal(4, Falling(screens[1]).Count);
        // A 300-pixel swipe to the left moves every cell one column left in the same rows.
        Assert.Equal(Falling(screens[1]).Select(c => (c.x - 1, c.y)).ToHashSet(), Falling(screens[2]));
    }
}
