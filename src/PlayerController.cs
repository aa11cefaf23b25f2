/*
 * Start stores this controller in GameManager and then has the HUD wire its buttons and bars to
 * it. Attack1 plays its animation with no cost. Attack2 spends mana and updates the mana bar.
 * ChangeCamera cycles through the camera objects.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's character: attacks from the HUD buttons and switches between its cameras.
/// </summary>
public class PlayerController : MonoBehaviour
{
    #region Variables
    public InGameUIManager inGameUIManager;
    public Animator animator;
    /// <summary>
    /// The camera objects; one is active at a time.
    /// </summary>
    public GameObject[] cameras;
    public Image playerHealthBar;
    public Image playerManaBar;
    public float mana = 100;
    public float maxMana = 100;
    public float spell1ManaCost = 25;
    #endregion

    #region Private variables
    private int activeCamera;
    #endregion

    void Start()
    {
        GameManager.Instance.playerController = this;
        inGameUIManager.InitUIElements();
    }

    public void Attack1()
    {
        // Animator.Play looks up the state by the enum member's text, here "Attack".
        animator.Play(Anims.Attack.ToString());
    }

    public void Attack2()
    {
        // With mana 25 and a cost of 25 the spell still casts and leaves 0; with less mana the
        // call does nothing.
        if (mana < spell1ManaCost)
        {
            return;
        }
        mana -= spell1ManaCost;
        // The bar shows mana as a fraction: 75 / 100 gives 0.75.
        playerManaBar.fillAmount = mana / maxMana;
        animator.Play(Anims.Spell1.ToString());
    }

    public void ChangeCamera()
    {
        cameras[activeCamera].SetActive(false);
        // The index wraps around: with three cameras, 2 goes to 0. activeCamera starts at 0, so
        // the first switch turns off cameras[0].
        activeCamera = (activeCamera + 1) % cameras.Length;
        cameras[activeCamera].SetActive(true);
    }
}
/// <summary>
/// Each member's text is passed to Animator.Play, so it must match an Animator state name.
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
