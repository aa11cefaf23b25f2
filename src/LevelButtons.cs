/*
 * Drives one level button on the level-select screen. SelectLevelManager calls UpdateInfos on each
 * button when it opens and whenever the arena changes. The method turns the object's name and the
 * current arena into a level number, reads that level's unlock flag from PlayerPrefs, and sets the
 * button's interactivity, its child image and its text alpha. Awake caches child 0 as the text and
 * child 1 as the image, so the order of the children matters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelButtons : MonoBehaviour
{
    public SelectLevelManager selectLevelManager;
    public int currentLevel;

    #region private variables
    private int isLevelUnlocked;
    private Button currButton;
    private GameObject unLockImage;
    private Text levelText;
    #endregion

    private void Awake()
    {
        currButton = GetComponent<Button>();
        unLockImage = transform.GetChild(1).gameObject;
        levelText = transform.GetChild(0).gameObject.GetComponent<Text>();
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpdateInfos()
    {
        // The sixth character of the name is the digit within the arena, and each arena holds 8
        // levels: digit 3 in arena 2 gives 3 + 16 = 19. A shorter name or a non-digit makes this
        // throw.
        currentLevel = int.Parse(gameObject.name.Substring(5, 1)) + (selectLevelManager.currentArena * 8);
        // A missing key reads as 0, so a level counts as locked until 1 is stored.
        isLevelUnlocked = PlayerPrefs.GetInt("IsLevel" + currentLevel.ToString() + "Unlocked");

        // Levels numbered 1 or lower are always playable, whatever the stored flag.
        if (currentLevel > 1)
        {
            if (isLevelUnlocked == 1)
            {
                currButton.interactable = true;
                unLockImage.SetActive(true);
                levelText.color = new Color(levelText.color.r, levelText.color.g, levelText.color.b, 1f);
            }
            else
            {
                currButton.interactable = false;
                unLockImage.SetActive(false);
                // Locked levels keep the text's colour but drop its alpha to 0.3, and hide the
                // child image.
                levelText.color = new Color(levelText.color.r, levelText.color.g, levelText.color.b, 0.3f);
            }
        }
        else
        {
            currButton.interactable = true;
            unLockImage.SetActive(true);
            levelText.color = new Color(levelText.color.r, levelText.color.g, levelText.color.b, 1f);
        }
       


    }
}
