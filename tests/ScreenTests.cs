/*
 * Tests that drive the title, vehicle, level-choice and Game scenes through the static Engine, and
 * check results through object presence, TextMesh text, Time.timeScale, the loaded level name and
 * PlayerPrefs. Each test loads a scene, advances it with Engine.Step, clicks objects by name with
 * Scenes.Click, then asserts. The Start base constructor resets the engine and the scripts' static
 * fields before every test, and tests run one at a time because the engine and those fields are
 * shared.
 */
using UnityEngine;
using Xunit;

/// <summary>The title, vehicle and level screens, the level run and its menus.</summary>
public class ScreenTests : Start
{
    [Fact]
    public void TitlePlayFadesThenLoadsScreen3()
    {
        Engine.Load("Screen1");
        Engine.Step(60);
        Scenes.Click("play_bt");
        // The fader is fading in right after the click. The scene is still Screen1 20 steps later
        // and Screen3 after 40, so the load waits on the fade.
        Assert.Equal(ScreenFader.FadeState.In, Find<ScreenFader>("fader").fadeState);
        Engine.Step(20);
        Assert.Equal("Screen1", Application.loadedLevelName);
        Engine.Step(20);
        Assert.Equal("Screen3", Application.loadedLevelName);
    }

    [Fact]
    public void VehicleChoiceShowsOneCarLocksTheOthersAndPlays()
    {
        Engine.Load("Screen2");
        // A Music_play object created before the first step is gone after one step, while
        // Music_intro exists.
        new GameObject("Music_play");
        Engine.Step(1);
        Assert.False(Shown("Music_play"));
        Assert.True(Shown("Music_intro"));
        Assert.True(Shown("car1") && !Shown("car2") && !Shown("back") && Shown("Play") && !Shown("lock"));

        // Two next clicks move from car1 to car3. On car3, next and Play are hidden and lock is
        // shown, so car3 cannot be played here.
        Scenes.Click("next");
        Scenes.Click("next");
        Engine.Step(1);
        Assert.True(Shown("car3") && !Shown("car1") && !Shown("car2"));
        Assert.True(!Shown("next") && Shown("back") && !Shown("Play") && Shown("lock"));

        Scenes.Click("back");
        Scenes.Click("back");
        Engine.Step(1);
        Assert.True(Shown("car1") && !Shown("car2") && !Shown("back") && Shown("Play") && !Shown("lock"));
        Scenes.Click("Play");
        Engine.Step(40);
        Assert.Equal("Screen3", Application.loadedLevelName);
    }

    [Fact]
    public void LevelChoiceOpensSavedLevelsAndStartsTheChosenOne()
    {
        // With openedLevel at 3, lock2 and lock3 are removed and lock4 stays.
        PlayerPrefs.SetInt("openedLevel", 3);
        Engine.Load("Screen3");
        Engine.Step(1);
        Assert.True(!Shown("lock2") && !Shown("lock3") && Shown("lock4"));

        // Clicking the locked level4 records lock4 in UI.button and leaves the fader in its Out
        // state, so no load starts.
        Scenes.Click("level4");
        Assert.Equal("lock4", UI.button);
        Assert.Equal(ScreenFader.FadeState.Out, Find<ScreenFader>("fader").fadeState);

        Scenes.Click("level3");
        // For level3 the path is 100, not 3, while currentLevel is 3, and the Game scene then
        // shows 3 prisoners to free.
        Assert.Equal(100, Screen3.path);
        Assert.Equal(3, PlayerPrefs.GetInt("currentLevel"));
        Engine.Step(10);
        Assert.Equal("Game", Application.loadedLevelName);
        Engine.Step(1);
        Assert.Equal("PRISONERS: 0/3", Find<TextMesh>("prisoners_text").text);
    }

    [Fact]
    public void SavedLevelAlsoOpensTheFirstTwoLocks()
    {
        // The Levels and level keys open the same locks as openedLevel at 3 in the previous test.
        // Here the paths equal the level numbers.
        PlayerPrefs.SetInt("Levels", 1);
        PlayerPrefs.SetInt("level", 3);
        Engine.Load("Screen3");
        Engine.Step(1);
        Assert.True(!Shown("lock2") && !Shown("lock3") && Shown("lock4"));
        Scenes.Click("level2");
        Assert.Equal(2, Screen3.path);
        Scenes.Click("level1");
        Assert.Equal(1, Screen3.path);
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
    }

    [Fact]
    public void LevelOneShowsTheHintThenTheTimerRunsOut()
    {
        PlayerPrefs.SetInt("currentLevel", 1);
        Screen3.path = 1;
        Engine.Load("Game");
        Engine.Step(10);
        // Level 1 shows only prisoner1. The hint appears on the eleventh step and stops time.
        Assert.True(Shown("prisoner1") && !Shown("prisoner2") && !Shown("prisoner6"));
        Assert.Equal("PRISONERS: 0/1", Find<TextMesh>("prisoners_text").text);
        Assert.False(Shown("First_start"));
        Engine.Step(1);
        Assert.True(Shown("First_start"));
        Assert.Equal(0, Time.timeScale);

        Scenes.Click("First_start");
        Assert.False(Shown("First_start"));
        TextMesh timer = Find<TextMesh>("timer_text");
        // The readings are 51 steps apart and differ by one second. A further 69×51 steps cover
        // the remaining 69 seconds, down to 00:00, where the end menu opens.
        Engine.Step(40);
        Assert.Equal("TIME:   1:09", timer.text);
        Engine.Step(51);
        Assert.Equal("TIME:   1:08", timer.text);
        Engine.Step(69 * 51);
        Assert.Equal("TIME:   00:00", timer.text);
        Assert.True(Shown("end_menu"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void MenusPauseResumeReplayAndExit()
    {
        PlayerPrefs.SetInt("currentLevel", 2);
        Screen3.path = 2;
        Engine.Load("Game");
        GameObject intro = new GameObject("Music_intro");
        Engine.Step(60);
        // A Music_intro created in the Game scene is destroyed within 60 steps.
        Assert.True(intro == null);
        Assert.True(Shown("Music_play"));
        Assert.True(Shown("prisoner2") && Shown("prisoner5") && !Shown("prisoner1") && !Shown("prisoner3"));
        Assert.Equal("TIME:   0:59", Find<TextMesh>("timer_text").text);

        Scenes.Click("pause_btn");
        Assert.True(Shown("pause_menu"));
        // While paused, 100 steps leave the timer unchanged.
        Engine.Step(100);
        Assert.Equal("TIME:   0:59", Find<TextMesh>("timer_text").text);
        Scenes.Click("play_btn");
        Assert.False(Shown("pause_menu"));
        Assert.Equal(1, Time.timeScale);

        Control control = Find<Control>("GUI");
        Scenes.Click("pause_btn");
        Scenes.Click("replay_btn");
        Assert.Equal("Game", Application.loadedLevelName);
        // Replay reloads Game and destroys the old Control, which Unity's overloaded == reports as
        // null.
        Assert.True(control == null);
        Engine.Step(1);
        Assert.Equal("PRISONERS: 0/2", Find<TextMesh>("prisoners_text").text);

        Scenes.Click("pause_btn");
        Scenes.Click("exit_btn");
        Assert.Equal("Screen1", Application.loadedLevelName);
    }

    [Fact]
    public void WinMenuNextGoesToTheLevelChoiceWithTheNextLevelOpen()
    {
        Screen3.path = 2;
        Engine.Load("Game");
        Engine.Step(1);
        Control control = Find<Control>("GUI");
        control.Pause = true;
        Time.timeScale = 0;
        // The busted menu is opened by hand, with time stopped. Clicking it hides the menu and
        // sets timeScale back to 1.
        control.busted_menu.SetActive(true);
        Scenes.Click("Busted_menu");
        Assert.False(Shown("Busted_menu"));
        Assert.Equal(1, Time.timeScale);

        control.prisoners = 1;
        // One freed prisoner wins this level within 60 steps, and the win raises openedLevel to 2.
        Engine.Step(60);
        Assert.True(Shown("win_menu"));
        Assert.Equal(2, PlayerPrefs.GetInt("openedLevel"));
        Scenes.Click("next_play_btn");
        Assert.Equal("Screen3", Application.loadedLevelName);
        Engine.Step(1);
        Assert.True(!Shown("lock2") && Shown("lock3"));

        // Winning level 1 again keeps level 3 open.
        PlayerPrefs.SetInt("openedLevel", 3);
        Engine.Load("Game");
        Engine.Step(1);
        Find<Control>("GUI").prisoners = 1;
        Engine.Step(60);
        Assert.True(Shown("win_menu"));
        // openedLevel is not lowered from 3 to 2 by this win.
        Assert.Equal(3, PlayerPrefs.GetInt("openedLevel"));
    }
}
