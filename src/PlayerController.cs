/// <summary>
/// Animation states that a character can play.
/// </summary>
public enum Anims
{
    Idle,
    Run,
    Attack,
    Walk,
    GetHit,
    Death,
    Kiss,
    Dance,
    Insult,
    GreatSword,
    PowerUp,
    Spell1,
    Spell2
}
/// <summary>
/// Sound effects that a character can play.
/// </summary>
public enum PlayerSounds
{
    Attack,
    GetHit,
    Death,
    Block,
    StrongAttack,
    Win,
    Taunt
}
