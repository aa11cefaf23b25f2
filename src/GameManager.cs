/// <summary>
/// Holds the match state across scenes: the level chosen on the level-select screen, the time left
/// and the player. InGameUIManager starts each match with Init.
/// </summary>
public class GameManager
{
    public static readonly GameManager Instance = new GameManager();

    #region Variables
    public int selectedLevel;
    public int selectedLevelTime;
    public bool isGameWon;
    public PlayerController playerController;
    public int levelTimeLimit = 60; // seconds, the same for every level
    #endregion

    public void Init()
    {
        selectedLevelTime = levelTimeLimit;
        isGameWon = false;
    }
}
