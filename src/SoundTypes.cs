/// <summary>
/// Music choices passed to SoundManager.PlayMusic; the level-select screen plays MainMenu.
/// </summary>
public enum SoundTypes
{
    MainMenu,
    InGame
}
