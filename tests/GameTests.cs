using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static string Scene => SceneManager.GetActiveScene().name;
    static string Timer => Program.inGameUIManager.remainingTimeText.text;
    /// <summary>
    /// The timer text expected after spent whole seconds, such as 59 for one second with the 60
    /// second limit.
    /// </summary>
    static string TimeLeft(int spent) => (GameManager.Instance.levelTimeLimit - spent).ToString();
    static SelectLevelManager Select => Program.selectLevelManager;
    static void Wait(float seconds) => MonoBehaviour.PassTime(seconds);

    static bool[] OpenTiles() => Select.levelButtons.Select(b => b.GetComponent<Button>().interactable).ToArray();

    static InGameUIManager StartLevel1()
    {
        Program.Start();
        Program.Click("Level1");
        return Program.inGameUIManager;
    }

    [Fact]
    public void LevelSelectOpensWithSavedLevelsOpenAndTheRestLocked()
    {
        // Only level 3 is saved as open; level 1 is expected open as well, and the tile of locked
        // level 2 shows a label faded to alpha 0.3 and a hidden unlock image.
        PlayerPrefs.SetInt("IsLevel3Unlocked", 1);
        Program.Start();
        Assert.Equal(new[] { true, false, true, false, false, false, false, false }, OpenTiles());
        var locked = Select.levelButtons[1].transform;
        Assert.Equal(0.3f, locked.GetChild(0).GetComponent<Text>().color.a);
        Assert.False(locked.GetChild(1).gameObject.activeSelf);
        Assert.Equal("MainMenu", SoundManager.Instance.musicSource.clip.name);
        Assert.True(CustomStanAdsManager.Instance.isInterstitialLoaded);
        Assert.Equal(100f, locked.parent.GetComponent<GridLayoutGroup>().cellSize.x);
    }

    [Fact]
    public void NextAndPrevBrowseTheArenasAndHideAtTheEnds()
    {
        // Level 10 is the second tile of the Desert arena, whose tiles count on from 9 to 16.
        PlayerPrefs.SetInt("IsLevel10Unlocked", 1);
        Program.Start();
        Assert.True(Program.Click("Next"));
        Assert.Equal(Program.Arenas[1].Name, Select.levelName.text);
        Assert.Equal(Enumerable.Range(9, 8), Select.levelButtons.Select(b => b.currentLevel));
        Assert.Equal(new[] { false, true, false, false, false, false, false, false }, OpenTiles());
        // Next is hidden on the last arena, so Find no longer sees it and the click fails; Prev
        // likewise on the first.
        Assert.False(Program.Click("Next"));
        Assert.True(Program.Click("Prev"));
        Assert.Equal((Program.Arenas[0].Name, 1), (Select.levelName.text, Select.levelButtons[0].currentLevel));
        Assert.False(Program.Click("Prev"));
    }

    [Fact]
    public void AnOpenTilePlaysItsLevelInItsArenaAndALockedOneDoesNothing()
    {
        PlayerPrefs.SetInt("IsLevel10Unlocked", 1);
        Program.Start();
        Program.Click("Next");
        // Level3 here is level 11, still locked, so the scene does not change.
        Assert.False(Program.Click("Level3"));
        Assert.Equal("SelectLevel", Scene);
        Assert.True(Program.Click("Level2"));
        Assert.Equal((10, Program.Arenas[1].SceneName), (GameManager.Instance.selectedLevel, Scene));
    }

    [Fact]
    public void HomeOnTheLevelSelectLoadsCharacterSelection()
    {
        Program.Start();
        Program.Click("Home");
        Assert.Equal("CharacterSelection", Scene);
    }

    [Fact]
    public void TimerCountsDownAfterItsGraceAndRunningOutLoses()
    {
        var ui = StartLevel1();
        // Seven frames in, the timer has shown nothing yet; after three seconds in all one second
        // has been counted, and a full limit later it stops at 0 with the game-over panel up and
        // time frozen.
        Wait(1.75f);
        Assert.Equal("", Timer);
        Wait(1.25f);
        Assert.Equal(TimeLeft(1), Timer);
        Wait(GameManager.Instance.levelTimeLimit);
        Assert.Equal("0", Timer);
        Assert.True(ui.gameOverPanel.activeSelf);
        Assert.Equal("Time is Up", ui.gameOverText.text);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseFreezesTheTimerContinueResumesItHomeAndReplayLoadScenes()
    {
        var ui = StartLevel1();
        Wait(2.5f);
        Program.Click("Pause");
        // While paused the timer stays at the full limit, and half a second after Continue one
        // second is gone.
        Wait(5);
        Assert.Equal((true, TimeLeft(0)), (ui.pausePanel.activeSelf, Timer));
        Assert.True(Program.Click("Continue"));
        Wait(0.5f);
        Assert.Equal((false, TimeLeft(1)), (ui.pausePanel.activeSelf, Timer));

        Program.Click("Pause");
        // Replay loads the arena afresh, so a new UI manager exists and its timer starts again at
        // the full limit.
        Assert.True(Program.Click("Replay"));
        Assert.NotSame(ui, Program.inGameUIManager);
        Wait(2.75f);
        Assert.Equal((Program.Arenas[0].SceneName, TimeLeft(0)), (Scene, Timer));

        Program.Click("Pause");
        Assert.True(Program.Click("Home"));
        // Home from an arena goes back to level select with time running again.
        Assert.Equal(("SelectLevel", 1f), (Scene, Time.timeScale));
    }

    [Fact]
    public void AttackButtonsReachThePlayerAndChangeCamSwitchesTheCamera()
    {
        var ui = StartLevel1();
        var player = Program.player;
        Program.Click("Attack2");
        // The first Attack2 plays Spell1 and leaves 0.75 of the mana bar.
        Assert.Equal(("Spell1", 0.75f), (player.animator.state, ui.playerManaBar.fillAmount));
        foreach (var button in new[] { "Attack2", "Attack2", "Attack2", "Attack1", "Attack2" })
        {
            Program.Click(button);
        }
        // After five Attack2 clicks in all and one Attack1, the bar is empty and the animator is
        // left on Attack.
        Assert.Equal(("Attack", 0f), (player.animator.state, ui.playerManaBar.fillAmount));
        Program.Click("ChangeCam");
        Assert.Equal(new[] { false, true }, player.cameras.Select(c => c.activeSelf));
        Program.Click("ChangeCam");
        Assert.Equal(new[] { true, false }, player.cameras.Select(c => c.activeSelf));
    }

    [Fact]
    public void WinAndDeathShowTheirPanelsAndTheHudTakesTheGamesValues()
    {
        var ui = StartLevel1();
        Wait(2);
        // The win flag is set and the panel raised directly, as a won match would do.
        GameManager.Instance.isGameWon = true;
        ui.ActivateGameWonPanel();
        Wait(3);
        Assert.Equal((true, TimeLeft(0)), (ui.gameWonPanel.activeSelf, Timer));
        Program.Click("Continue");
        Wait(1);
        // After Continue on the won panel the timer reads 999.
        Assert.Equal((false, "999"), (ui.gameWonPanel.activeSelf, Timer));

        ui.ActivateGameOverPanel(GameOverSource.Death);
        Assert.Equal((true, "You Are Dead", 0f), (ui.gameOverPanel.activeSelf, ui.gameOverText.text, Time.timeScale));
        // Out-of-range values are clamped by Image.fillAmount, here to 1 and 0.
        ui.UpdateStats(1.5f, -0.5f);
        ui.UpdateLevelVars("3", 0.25f);
        ui.UpdateRemainingOpponents(4);
        Assert.Equal((1f, 0f, "3", 0.25f, "4"), (ui.playerHealthBar.fillAmount, ui.playerManaBar.fillAmount,
            ui.playerLevel.text, ui.playerLevelProcess.fillAmount, ui.remainingOpponentText.text));
    }
}
