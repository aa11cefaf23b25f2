/// <summary>
/// Picks the message that ActivateGameOverPanel shows: time ran out, or the player died.
/// </summary>
public enum GameOverSource
{
    Time,
    Death,
}
