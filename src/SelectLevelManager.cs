/*
 * The level-select screen shows one arena at a time from ArenaManager's list, and the next and
 * previous buttons page between arenas. Each LevelButtons reads the public currentArena during
 * UpdateInfos, so the arena index must change before the buttons refresh. PlayButtonPressed stores
 * the level number across all arenas in GameManager and loads that arena's scene. Start preloads
 * an interstitial ad and plays the main menu music.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectLevelManager : MonoBehaviour
{
    #region Public variables
    public List<LevelButtons> levelButtons;
    public ArenaManager levelManager;
    public GameObject nextButton;
    public GameObject prevButton;
    public Text levelName;
    #endregion

    #region Private variables
    private int totalArena;
    /// <summary>
    /// This is an index into arenaAttributes, and it is public because LevelButtons reads it.
    /// </summary>
    public int currentArena;
    private int currentSelectedLevelIndex;
    #endregion

    void Start()
    {
        CustomStanAdsManager.Instance.LoadInterstitial();
        SoundManager.Instance.PlayMusic(SoundTypes.MainMenu);
        totalArena = levelManager.arenaAttributes.Count;
        UpdateLevelButtons();
    }



    // Button Functions
    public void NextButtonPressed()
    {
        prevButton.SetActive(true);
        // The index has no bounds check here; reaching the last arena hides the Next button so
        // that it cannot go past the end.
        currentArena++;
        levelName.text = levelManager.arenaAttributes[currentArena].Name.ToString();
        UpdateLevelButtons(); 
        // With 3 arenas, index 2 gives 3 >= 3 and hides Next.
        if(currentArena+1 >= totalArena)
        {
            nextButton.SetActive(false);
        }
    }



    public void PrevButtonPressed()
    {
        nextButton.SetActive(true);
        currentArena--;
        levelName.text = levelManager.arenaAttributes[currentArena].Name.ToString();
        UpdateLevelButtons(); 
        // At index 0 the Prev button is hidden, so the index cannot go below zero.
        if(currentArena <= 0)
        {
            prevButton.SetActive(false);
        }
    }
    public void HomeButtonPressed()
    {
        SceneManager.LoadScene("CharacterSelection");
    }

    public void PlayButtonPressed(GameObject button)
    {
        // The button's name is read the same way as in LevelButtons, with 8 levels per arena:
        // digit 4 in arena 1 selects level 12.
        currentSelectedLevelIndex = int.Parse(button.name.Substring(5, 1));
        GameManager.Instance.selectedLevel = currentSelectedLevelIndex + (currentArena * 8);
        SceneManager.LoadScene(levelManager.arenaAttributes[currentArena].SceneName.ToString());
    }



    private void UpdateLevelButtons()
    {
        foreach (LevelButtons levelbutton in levelButtons)
        {
            levelbutton.UpdateInfos();
        }
    }
}
