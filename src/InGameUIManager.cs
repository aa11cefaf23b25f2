/*
 * Runs the in-match HUD: the pause, game-over and win panels, the two attack buttons, the health,
 * mana and level bars, the timer and the opponent count. Awake initializes GameManager and starts
 * the countdown. PlayerController.Start registers itself in GameManager and then calls
 * InitUIElements, which wires the buttons and bars to that controller. Opening a panel freezes
 * play by setting Time.timeScale to 0, and the Home, Replay and Continue handlers set it back to
 * 1. Every panel and navigation handler except ChangeCam shows an interstitial ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InGameUIManager : MonoBehaviour
{
    #region Game Panels
    public GameObject pausePanel;
    public GameObject gameOverPanel;
    public Text gameOverText;
    public GameObject gameWonPanel;
    #endregion

    #region UI Elements For Player
    public Button attack1Button;
    public Button attack2Button;
    public Image playerHealthBar;
    public Image playerManaBar;
    public Image playerLevelProcess;
    public Text playerLevel;
    #endregion

    #region Remaining Stuffs
    public Text remainingTimeText;
    public Text remainingOpponentText;
    #endregion

    #region MonoBehavior Functions
    private void Awake()
    {
        // GameManager is initialized before the countdown coroutine first reads selectedLevelTime.
        GameManager.Instance.Init();
        StartCoroutine(Startcountdown());
    }
    #endregion

    #region Buttons
    public void ChangeCam()
    {
        if (GameManager.Instance.playerController != null)
        {
            GameManager.Instance.playerController.ChangeCamera();
        }
    }
    /// <summary>
    /// PlayerController.Start calls this after storing itself in GameManager, so the listeners and
    /// bar images go to the current player; any earlier call would read a playerController not yet
    /// registered.
    /// </summary>
    public void InitUIElements()
    {
        attack1Button.onClick.AddListener(GameManager.Instance.playerController.Attack1);
        attack2Button.onClick.AddListener(GameManager.Instance.playerController.Attack2);

        GameManager.Instance.playerController.playerHealthBar = playerHealthBar;
        GameManager.Instance.playerController.playerManaBar = playerManaBar;
    }
    public void ActivateGameWonPanel()
    {
        Time.timeScale = 0;
        CustomStanAdsManager.Instance.ShowInterstitial();
        gameWonPanel.SetActive(true);
    }
    public void ActivateGameOverPanel(GameOverSource gameoverSource)
    {
        CustomStanAdsManager.Instance.ShowInterstitial();
        Time.timeScale = 0;
        // Each GameOverSource member sets its own text; any other value leaves gameOverText
        // unchanged.
        switch (gameoverSource)
        {
            case GameOverSource.Death:
                gameOverText.text = "You Are Dead";
                break;
            case GameOverSource.Time:
                gameOverText.text = "Time is Up";
                break;
        }
        gameOverPanel.SetActive(true);
    }
    public void PauseButtonPressed()
    {
        CustomStanAdsManager.Instance.ShowInterstitial();
        pausePanel.SetActive(true);
        Time.timeScale = 0;
    }
    public void HomeButtonPressed()
    {
        CustomStanAdsManager.Instance.ShowInterstitial();
        // Time.timeScale carries across scene loads, so it must return to 1 or the next scene
        // would start frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene("SelectLevel");
    }
    public void ReplayButtonPressed()
    {
        CustomStanAdsManager.Instance.ShowInterstitial();
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void ContinueButtonPressed()
    {
        CustomStanAdsManager.Instance.ShowInterstitial();
        Time.timeScale = 1;
        pausePanel.SetActive(false);
        // Both the pause and win panels are hidden, so one handler resumes from either; the
        // game-over panel stays open.
        gameWonPanel.SetActive(false);
    }
    #endregion

    #region Mutator Functions
    /// <summary>
    /// fillAmount is a fraction from 0 to 1, so a levelUpPercentage of 0.5 fills half the bar.
    /// </summary>
    public void UpdateLevelVars(string Level, float levelUpPercentage)
    {
        playerLevel.text = Level;
        playerLevelProcess.fillAmount = levelUpPercentage;
    }

    public void UpdateStats(float lifePercentage, float manaPercentage)
    {
        playerHealthBar.fillAmount = lifePercentage;
        playerManaBar.fillAmount = manaPercentage;
    }

    public void UpdateRemainingOpponents(int remOpp)
    {
        remainingOpponentText.text = remOpp.ToString();
    }
    #endregion

    #region Coroutine functions
    /// <summary>
    /// After 2 seconds the timer shows the starting time, then drops by one each second. With
    /// selectedLevelTime 3 it shows 3, 2, 1, 0, and at 0 it opens the game-over panel with the Time
    /// source. WaitForSeconds uses scaled time, so a paused game (timeScale 0) stops the countdown.
    /// A win also ends the loop.
    /// </summary>
    public IEnumerator Startcountdown()
    {
        yield return new WaitForSeconds(2);
        remainingTimeText.text = GameManager.Instance.selectedLevelTime.ToString();
        while(GameManager.Instance.selectedLevelTime > 0 && !GameManager.Instance.isGameWon)
        {
            yield return new WaitForSeconds(1);
            // With no timer text set, the time is not decremented and the loop just keeps waiting.
            if(remainingTimeText != null)
            {
                GameManager.Instance.selectedLevelTime--;
                remainingTimeText.text = GameManager.Instance.selectedLevelTime.ToString();
                if (GameManager.Instance.selectedLevelTime <= 0)
                {
                    ActivateGameOverPanel(GameOverSource.Time);
                }
            }
        }
        // After a win the timer shows 999 in place of the remaining time.
        if (GameManager.Instance.isGameWon)
        {
            remainingTimeText.text = 999.ToString();
        }
    }
    #endregion
}
