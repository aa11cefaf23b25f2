// Runs the game: it plays the Unity engine's part. It builds each scene's objects as the editor would hold
// them, runs them through the engine stand-in, and turns typed lines into clicks and passing time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Two arenas, Forest then Desert; each SceneName is the name with no space, such as
    /// ForestArena, and that is the string IsArena and Build match against a loaded scene's name.
    /// </summary>
    public static readonly List<ArenaManager.ArenaAttributes> Arenas = new[] { "Forest", "Desert" }
        .Select(n => new ArenaManager.ArenaAttributes { Name = n + " Arena", SceneName = n + "Arena" }).ToList();

    #region The loaded scene's main objects
    /// <summary>
    /// Each build sets the matching field; Show and the tests read one only while that kind of
    /// scene is active, since after a scene change the field still points at the last build's
    /// objects.
    /// </summary>
    public static SelectLevelManager selectLevelManager;
    public static InGameUIManager inGameUIManager;
    public static PlayerController player;
    #endregion

    public static void Main()
    {
        Start();
        Show();
        // Show runs after every line, whatever the line did; the loop ends when input ends and
        // ReadLine gives null.
        for (string line; (line = Console.ReadLine()) != null; Show())
        {
            // A line such as wait 1.5 passes that many seconds; a wait whose number does not parse
            // is tried as an object name instead and, with no such object, reported.
            if (line.StartsWith("wait ") && float.TryParse(line.Substring(5), out var seconds))
            {
                MonoBehaviour.PassTime(seconds);
            }
            else if (!Click(line))
            {
                Console.WriteLine($"'{line}' can't be clicked here");
            }
        }
    }

    public static void Start()
    {
        // A match that ends can leave timeScale at 0, as the tests show for game over, so it is
        // reset before the first scene starts its routines.
        Time.timeScale = 1;
        // The builder must be set before LoadScene, which calls it between tearing down the old
        // objects and running Awake and Start on the new ones.
        SceneManager.sceneBuilder = Build;
        SceneManager.LoadScene("SelectLevel");
    }

    static bool IsArena(string sceneName) => Arenas.Any(a => a.SceneName == sceneName);

    /// <summary>
    /// Find sees only active objects, so a hidden or missing name, or one without a Button, gives
    /// false, as does a button that is not interactable.
    /// </summary>
    public static bool Click(string name) => GameObject.Find(name)?.GetComponent<Button>()?.Click() ?? false;

    /// <summary>
    /// Other names, such as CharacterSelection, build nothing, so that scene stays empty and Show
    /// prints only its name.
    /// </summary>
    static void Build(string sceneName)
    {
        if (sceneName == "SelectLevel")
        {
            BuildSelectLevel();
        }
        else if (IsArena(sceneName))
        {
            BuildArena();
        }
    }

    static void BuildSelectLevel()
    {
        // The first scene brings the sound manager, which then lives across scenes.
        if (SoundManager.Instance == null)
        {
            var sound = Add<SoundManager>("SoundManager");
            sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
            // Clips are named after the SoundTypes values in their order, which is how PlayMusic's
            // index cast finds them and how the tests read the playing track by name.
            sound.musicClips = Enum.GetNames(typeof(SoundTypes)).Select(n => new AudioClip { name = n }).ToArray();
        }
        var manager = selectLevelManager = Add<SelectLevelManager>("SelectLevelManager");
        manager.levelManager = Add<ArenaManager>("ArenaManager");
        manager.levelManager.arenaAttributes = Arenas;
        manager.levelName = Add<Text>("ArenaName");
        manager.levelName.text = Arenas[0].Name;
        manager.nextButton = AddButton("Next", manager.NextButtonPressed);
        manager.prevButton = AddButton("Prev", manager.PrevButtonPressed);
        // The first arena is shown first, so there is nothing before it to go back to.
        manager.prevButton.SetActive(false);
        AddButton("Home", manager.HomeButtonPressed);
        var fitter = Add<LevelFitter>("Grid");
        fitter.layoutGroup = fitter.gameObject.AddComponent<GridLayoutGroup>();
        fitter.rectTransform = fitter.gameObject.AddComponent<RectTransform>();
        // The tests expect grid cells 100 wide from this 800 by 200 area.
        fitter.rectTransform.rect.size = new Vector2(800, 200);
        manager.levelButtons = new List<LevelButtons>();
        // The eight tiles keep the names Level1 to Level8 whatever arena is shown; LevelButtons
        // gives each its level number, so Level2 stands for level 10 in the second arena.
        for (int i = 1; i <= 8; i++)
        {
            var tile = Add<Button>("Level" + i, fitter.gameObject).gameObject;
            // tile is declared inside the loop body, so each listener captures its own tile.
            tile.GetComponent<Button>().onClick.AddListener(() => manager.PlayButtonPressed(tile));
            // Child order matters: the label is child 0 and UnlockImage child 1, the indexes the
            // tests read.
            Add<Text>("Label", tile).text = i.ToString();
            new GameObject("UnlockImage").transform.SetParent(tile.transform);
            var levelButton = tile.AddComponent<LevelButtons>();
            levelButton.selectLevelManager = manager;
            manager.levelButtons.Add(levelButton);
        }
    }

    static void BuildArena()
    {
        var ui = inGameUIManager = Add<InGameUIManager>("InGameUIManager");
        ui.pausePanel = new GameObject("PausePanel");
        ui.gameOverPanel = new GameObject("GameOverPanel");
        ui.gameWonPanel = new GameObject("GameWonPanel");
        ui.gameOverText = Add<Text>("GameOverText", ui.gameOverPanel);
        ui.attack1Button = Add<Button>("Attack1");
        ui.attack2Button = Add<Button>("Attack2");
        ui.playerHealthBar = Add<Image>("HealthBar");
        ui.playerManaBar = Add<Image>("ManaBar");
        ui.playerLevelProcess = Add<Image>("LevelBar");
        ui.playerLevel = Add<Text>("PlayerLevel");
        ui.remainingTimeText = Add<Text>("RemainingTime");
        ui.remainingOpponentText = Add<Text>("RemainingOpponents");
        AddButton("Pause", ui.PauseButtonPressed);
        AddButton("ChangeCam", ui.ChangeCam);
        // Each panel gets its own Home and Replay, and all but the game-over panel a Continue; as
        // the panels start hidden and Find skips inactive objects, a click reaches only the
        // buttons of the panel that is showing, the pause panel's first if more than one is.
        foreach (var panel in new[] { ui.pausePanel, ui.gameOverPanel, ui.gameWonPanel })
        {
            if (panel != ui.gameOverPanel)
            {
                AddButton("Continue", ui.ContinueButtonPressed, panel);
            }
            AddButton("Home", ui.HomeButtonPressed, panel);
            AddButton("Replay", ui.ReplayButtonPressed, panel);
            panel.SetActive(false);
        }
        player = Add<PlayerController>("Player");
        player.inGameUIManager = ui;
        player.animator = player.gameObject.AddComponent<Animator>();
        player.cameras = new[] { new GameObject("Camera1"), new GameObject("Camera2") };
        // Only the first camera starts active; ChangeCam swaps which one is, and Show names the
        // first active one.
        player.cameras[1].SetActive(false);
    }

    /// <summary>
    /// Makes a named object holding one component of type T; with no parent the object sits at the
    /// root.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform);
        return gameObject.AddComponent<T>();
    }

    static GameObject AddButton(string name, UnityAction onClick, GameObject parent = null)
    {
        var button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button.gameObject;
    }

    static void Show()
    {
        var scene = SceneManager.GetActiveScene().name;
        Console.WriteLine($"[{scene}]");
        if (scene == "SelectLevel")
        {
            var m = selectLevelManager;
            Console.WriteLine($"  {m.levelName.text}  Next shown: {m.nextButton.activeSelf}  Prev shown: {m.prevButton.activeSelf}");
            Console.WriteLine("  " + string.Join(" ", m.levelButtons.Select(b => b.currentLevel + (b.GetComponent<Button>().interactable ? ":open" : ":locked"))));
        }
        else if (IsArena(scene))
        {
            var ui = inGameUIManager;
            // Names the first active panel in the order pause, won, over, or none.
            var panel = new[] { ui.pausePanel, ui.gameWonPanel, ui.gameOverPanel }.FirstOrDefault(p => p.activeSelf)?.name ?? "none";
            Console.WriteLine($"  Time: {ui.remainingTimeText.text}  Panel: {panel} {ui.gameOverText.text}  Opponents: {ui.remainingOpponentText.text}");
            Console.WriteLine($"  Health: {ui.playerHealthBar.fillAmount}  Mana: {ui.playerManaBar.fillAmount}  Level: {ui.playerLevel.text} {ui.playerLevelProcess.fillAmount}");
            Console.WriteLine($"  Camera: {player.cameras.First(c => c.activeSelf).name}  Animation: {player.animator.state}");
        }
    }
}
