using System.IO;
using System.Linq;
using Xunit;
using static Play;

// The jobs of the splash, the menu and the level selection, each from the start.
public class MenuTests
{
    [Fact]
    public void SplashOpensTheMenuAfterThreeSeconds()
    {
        // At 2.9 s the splash is still up; by 3.1 s the menu has replaced it.
        string[] screens = new Play().Screens("wait 2.9", "show", "wait 0.2", "show");
        Assert.StartsWith("Splash", screens[1]);
        Assert.StartsWith("Menu", screens[2]);
    }

    [Fact]
    public void MenuLoadsTheStarterFilesAndShowsWorldsScoresTicksAndFadesTheMusicIn()
    {
        Play play = new Play();
        string[] screens = play.Screens(ToMenu, "show", "wait 3.5", "call Code F_OpenScreen Worlds", "call Code F_OpenScreen HighScores",
            "call Code F_OpenScreen Settings", "call Code F_OpenScreen Player", "wait 0.1", "show");
        // The first menu start writes the star files, the fourth world's among them.
        Assert.True(File.Exists(Path.Combine(play.Save, "StarWorld_4.xml")));
        // The music starts at volume 0 and has faded in to 1 by 3.5 s.
        Assert.Contains("Music: audio volume 0.0", screens[1]);
        Assert.Contains("Music: audio volume 1", screens[2]);
        Assert.Contains("Worlds/World 1: image - RGBA(1, 1, 1, 1)", screens[2]);
        // 0/192 is 64 levels at up to three stars each, none earned yet; a locked world shows -/-
        // instead.
        Assert.Contains("World 1/Text_Star: text \"0/192\" size 28", screens[2]);
        Assert.Contains("Worlds/World 4: image - RGBA(0.5, 0.5, 0.5, 1)", screens[2]);
        Assert.Contains("World 4/Text_Star: text \"-/-\"", screens[2]);
        Assert.Contains("Row 5/Score: text \"Score: 0\" size 32", screens[2]);
        Assert.Contains("Code/m_txtTapToPlay: text \"\" size 65", screens[2]);
        Assert.Contains("Player/Bt_Easy: image tick", screens[2]);
        Assert.Contains("Settings/Bt_Button: image tick", screens[2]);
    }

    [Fact]
    public void MenuHandlersOpenPanelsLinksShareAdsAndTheChosenModesScene()
    {
        // screens[0] is everything printed before the first show, so the interstitial came while
        // reaching the menu.
        string output = new Play().Run(ToMenu, "call Code F_OpenScreen About", "show", "call Code F_CloseScreen About",
            "call Code F_ButtonLikeAndMore http://like", "call Code F_ButtonShare http://share", "call Code QuangCao_Banner",
            "call Code F_OpenSenceModeEndless 0", "call Code F_OpenSence Gameplay", "wait 0.9", "show", "wait 0.2", "show");
        string[] screens = output.Split("scene ");
        Assert.Contains("About: image", screens[1]);
        Assert.DoesNotContain("About: image", screens[2]);
        // 0.9 s after F_OpenSence the transition panel is up; 0.2 s later the gameplay scene is
        // loaded.
        Assert.Contains("TranSceneOut: image", screens[2]);
        Assert.StartsWith("Gameplay", screens[3]);
        Assert.Contains("Best: 1000", screens[3]);
        Assert.Contains("[ads] interstitial shown", screens[0]);
        Assert.Contains("[open url] http://like", output);
        Assert.Contains("[share] Facebook: Play with me! http://share", output);
        Assert.Contains("[ads] banner 1 made at LowerCenter\n[ads] banner 1 shown", output);
    }

    [Fact]
    public void TypedNameIsSavedAndAnEmptyFieldKeepsIt()
    {
        Play play = new Play();
        // The name keeps its space. A second run with an empty field leaves the saved name as it
        // was.
        play.Run(ToMenu, "type Name Ann Lee", "call Code F_GetNamePlayer");
        play.Run(ToMenu, "type Name", "call Code F_GetNamePlayer");
        Assert.Contains("Player/Name: input \"Ann Lee\"", play.Run(ToMenu, "call Code F_OpenScreen Player", "show"));
    }

    // A panel as the change leaves it, then after a restart.
    private static string[] ChangedAndRestarted(Play play, string panel, params string[] change) => new[]
    {
        play.Screens(new[] { ToMenu, "call Code F_OpenScreen " + panel }.Concat(change).Append("show").ToArray())[1],
        play.Screens(ToMenu, "call Code F_OpenScreen " + panel, "show")[1],
    };

    [Fact]
    public void DifficultyIsSavedTickedAndShownAfterARestart()
    {
        // The change is saved, so the restarted panel shows the same ticks.
        foreach (string screen in ChangedAndRestarted(new Play(), "Player", "call Code SetDefficuft hard"))
        {
            Assert.Contains("Player/Bt_Hard: image tick", screen);
            Assert.Contains("Player/Bt_Easy: image no tick", screen);
        }
    }

    [Fact]
    public void ControllerIsSavedTickedAndShownAfterARestart()
    {
        foreach (string screen in ChangedAndRestarted(new Play(), "Settings", "call Code Controler touching"))
        {
            Assert.Contains("Settings/Bt_Touching: image tick", screen);
            Assert.Contains("Settings/Bt_Button: image no tick", screen);
        }
    }

    [Fact]
    public void MusicAndSoundButtonsMuteAndTheChoiceLastsToTheNextStart()
    {
        Play play = new Play();
        // Both buttons are pressed once on the same save, so music and sound stay off after the
        // restart.
        foreach (string screen in ChangedAndRestarted(play, "Settings", "call Code SetMusicButton", "call Code SetSoundButton"))
        {
            Assert.Contains("Settings/Bt_Music: image - RGBA(0.5, 0.5, 0.5, 1)", screen);
            Assert.Contains("Settings/m_txtMusic: text \"Music off\"", screen);
            Assert.Contains("Settings/m_txtSound: text \"Sound off\"", screen);
            Assert.Matches("Music: audio volume [0-9.]+ muted", screen);
            Assert.Matches("Sound: audio volume [0-9.]+ muted", screen);
        }
        // Pressing music once more turns it back on, so the button flips the saved choice.
        Assert.Contains("m_txtMusic: text \"Music on\"", play.Run(ToMenu, "call Code F_OpenScreen Settings", "call Code SetMusicButton", "show"));
    }

    [Fact]
    public void PlayGlidesTheCameraToTheModesBackReturnsAndAModeOpensGameplay()
    {
        string[] screens = new Play().Screens(ToMenu, "click Bt_PLAY", "wait 3.5", "show", "click Bt_BACK", "wait 3.5", "show",
            "click Bt_PLAY", "wait 3.5", "click Bt_ModeTime", "wait 0.1", "show");
        // PLAY moves the camera to x 6 within 3.5 s and BACK returns it to 0. A mode button then
        // opens Gameplay within 0.1 s.
        Assert.Contains("Main Camera: camera at 6 0", screens[1]);
        Assert.Contains("Main Camera: camera at 0 0", screens[2]);
        Assert.StartsWith("Gameplay", screens[3]);
    }

    [Fact]
    public void LockedWorldShowsTheStarsItNeedsAndAnOpenOneLoadsItsLevels()
    {
        string[] screens = new Play().Screens(ToMenu, "call Code F_SetIndexOfWorldToLoad 1", "wait 1.1", "show",
            "call Code F_SetIndexOfWorldToLoad 0", "wait 1.1", "show");
        Assert.StartsWith("Menu", screens[1]);
        // World index 1 needs 170 stars in Room 01, so on a fresh save the menu stays and shows
        // that need; index 0 loads the levels.
        Assert.Contains("Image_Board/Text_Conten: text \"This Room requests <i>170</i> stars at Room 01 !\"", screens[1]);
        Assert.StartsWith("LevelSelection", screens[2]);
    }

    [Fact]
    public void LevelSelectionNumbersSixtyFourLevelsPagesBySwipeAndGoesBack()
    {
        string[] screens = new Play().Screens(ToMenu, "call Code F_SetIndexOfWorldToLoad 0", "wait 1.1", "show",
            "swipe 600 200 300 200", "wait 3.5", "show", "swipe 300 200 600 200", "wait 3.5", "show", "call Code F_OpenScenes Menu", "wait 0.1", "show");
        Assert.Equal(64, Enumerable.Range(1, 64).Count(n => screens[1].Contains($"/Number: text \"{n}\"")));
        // On a fresh save level 0 is open, while level 1 has the "0 stars" sprite and does not
        // open, as the tap test shows.
        Assert.Contains("Page 1/Level (0): sprite level open", screens[1]);
        Assert.Contains("Page 1/Level (1): sprite level 0 stars", screens[1]);
        Assert.Contains("Code/m_txtTotalStar: text \"0/192\"", screens[1]);
        Assert.Contains("Dot 1: sprite dot on", screens[1]);
        // A 300-pixel swipe to the left moves the camera to page 2 at x 6 and lights the second
        // dot; the opposite swipe comes back.
        Assert.Contains("Main Camera: camera at 6 0", screens[2]);
        Assert.Contains("Dot 2: sprite dot on", screens[2]);
        Assert.Contains("Main Camera: camera at 0 0", screens[3]);
        Assert.StartsWith("Menu", screens[4]);
        // Back in the menu there is one music line, with no second music from the earlier visit.
        Assert.Single(screens[4].Split('\n'), line => line.StartsWith("Music:"));
    }

    [Fact]
    public void TapOpensAnOpenLevelButNotALockedOneOrADrag()
    {
        // Neither the click on locked level 1 nor the 30-pixel drag loads anything; a click on
        // open level 0 loads Gameplay.
        string[] screens = new Play().Screens(ToMenu, "call Code F_SetIndexOfWorldToLoad 0", "wait 1.1", "click Level (1)",
            "swipe 130 870 160 870", "wait 0.1", "show", "click Level (0)", "wait 0.1", "show");
        Assert.StartsWith("LevelSelection", screens[1]);
        Assert.StartsWith("Gameplay", screens[2]);
    }

    [Fact]
    public void LevelOpensOnceTheLevelBeforeHasAStar()
    {
        Play play = new Play();
        // Stars(1, 2) gives level 0 two stars, which opens level 1 and leaves level 2 locked, for
        // a total of 2/192.
        play.Stars(1, 2);
        string[] screens = play.Screens(ToMenu, "call Code F_SetIndexOfWorldToLoad 0", "wait 1.1", "show", "click Level (1)", "wait 0.1", "show");
        Assert.Contains("Page 1/Level (0): sprite level 2 stars", screens[1]);
        Assert.Contains("Page 1/Level (1): sprite level open", screens[1]);
        Assert.Contains("Page 1/Level (2): sprite level 0 stars", screens[1]);
        Assert.Contains("Code/m_txtTotalStar: text \"2/192\"", screens[1]);
        Assert.StartsWith("Gameplay", screens[2]);
    }

    [Fact]
    public void WorldOpensAtTheNextStartOnceTheWorldBeforeHasEnoughStars()
    {
        Play play = new Play();
        // 57 levels at three stars make 171, above the 170 world 2 needs, so it opens on this
        // start with its own 0/192, while world 3 stays locked.
        play.Stars(1, Enumerable.Repeat(3, 57).ToArray());
        string[] screens = play.Screens(ToMenu, "call Code F_OpenScreen Worlds", "wait 0.1", "show", "call Code F_SetIndexOfWorldToLoad 1", "wait 1.1", "show");
        Assert.Contains("Worlds/World 2: image - RGBA(1, 1, 1, 1)", screens[1]);
        Assert.Contains("World 2/Text_Star: text \"0/192\"", screens[1]);
        Assert.Contains("World 3/Text_Star: text \"-/-\"", screens[1]);
        Assert.StartsWith("LevelSelection", screens[2]);
    }
}
