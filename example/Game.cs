// The example: plays the engine's part for the scripts in src/. It builds each scene from them as
// the scenes would join them, reads one command a line, runs one frame after each and prints what
// the player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using admob;

/// <summary>
/// Static state shared by Build and Status: panels, flags and ball are emptied and refilled each
/// time a scene is built, so Status only ever reports objects of the scene now loaded.
/// </summary>
public static class Game
{
    /// <summary>
    /// Every object made through Panel in the current scene, in creation order; Status lists the
    /// active ones by name in this order, so the main menu gives "Settings,Exit" whichever was
    /// opened first.
    /// </summary>
    static readonly List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// Images made through Flag, reported by Status as their sprite's name or "none".
    /// </summary>
    static readonly List<Image> flags = new List<Image>();
    /// <summary>
    /// Set only while the match scene is built; when it is null, Status leaves out the " pass="
    /// field.
    /// </summary>
    static Sphere ball;

    public static void Main()
    {
        Console.WriteLine(Launch());
        string line;
        // hasQuit is checked before each read, so the status of the frame in which a script quit
        // is still printed, but no further line is read.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>
    /// Starts the game: the pre-loader's first frame, then the main menu's.
    /// </summary>
    public static string Launch()
    {
        // Registers Build as the scene builder, so each later LoadLevel first drops every object
        // not marked by DontDestroyOnLoad and then calls Build with the scene name.
        Engine.Launch(Build);
        Application.LoadLevel(Constants.SCENE_PRE_LOADER);
        // The pre-loader gets one frame of its own, so its scripts run Start before the main menu
        // replaces the scene; the tests expect the AdManager's object to still be among the live
        // objects afterwards.
        Engine.Frame();
        Application.LoadLevel(Constants.SCENE_MAIN_MENU);
        return Run("frame");
    }

    /// <summary>
    /// Clearing first keeps panels, flags and the ball of the scene just unloaded out of Status; a
    /// name matching no case builds nothing.
    /// </summary>
    static void Build(string scene)
    {
        panels.Clear();
        flags.Clear();
        ball = null;
        switch (scene)
        {
            case Constants.SCENE_PRE_LOADER:
                var loader = new GameObject("PreLoader");
                loader.AddComponent<AudioSource>();
                var ads = loader.AddComponent<AdManager>();
                // The tests expect these ids to reach Admob's bannerId and interstitialId once
                // launch is over.
                ads.androidBnnerId = "test-banner-id";
                ads.androidVideoId = "test-interstitial-id";
                loader.AddComponent<MainController>();
                break;
            case Constants.SCENE_MAIN_MENU:
                var menu = new GameObject("MainMenu").AddComponent<MainMenuScript>();
                menu.menuSettings = Panel("Settings").AddComponent<Image>();
                menu.menuExit = Panel("Exit").AddComponent<Image>();
                AddToggle<ToggleMusic>("Music");
                AddToggle<ToggleSound>("Sound");
                break;
            case Constants.SCENE_SELECT_PLAYER:
                new GameObject("TeamPlayer").AddComponent<TeamPlayerScript>().PlayerFlag = Flag("PlayerFlag");
                break;
            case Constants.SCENE_SELECT_OPPONENT:
                var opponent = new GameObject("TeamOpponent").AddComponent<TeamOpponentScript>();
                opponent.playerFlag = Flag("PlayerFlag");
                opponent.opponentFlag = Flag("OpponentFlag");
                break;
            case Constants.SCENE_FOOTBALL_MATCH:
                // The pause panel is hidden before its script is added, so AddComponent does not
                // run that script's Awake or OnEnable until something calls SetActive(true); the
                // win and lose panels are active, so theirs run at once.
                var pause = Panel("PauseMenu");
                pause.SetActive(false);
                pause.AddComponent<PauseMenuScript>();
                Panel("WinMenu").AddComponent<WinMenuScript>();
                Panel("LoseMenu").AddComponent<LoseMenuScript>();
                var button = new GameObject("PassButton");
                var texture = button.AddComponent<GUITexture>();
                // With these corners, a touch at (850, 100) hits the button and one at (10, 10)
                // misses it.
                texture.min = new Vector2(800, 40);
                texture.max = new Vector2(920, 160);
                ball = new GameObject("Sphere").AddComponent<Sphere>();
                button.AddComponent<Pass_Script>().sphere = ball.gameObject;
                break;
        }
    }

    static GameObject Panel(string name)
    {
        var panel = new GameObject(name);
        panels.Add(panel);
        return panel;
    }

    static Image Flag(string name)
    {
        var flag = new GameObject(name).AddComponent<Image>();
        flags.Add(flag);
        return flag;
    }

    /// <summary>
    /// The Toggle is added before T on the same object, so T finds it through GetComponent once it
    /// is awoken; the separate "&lt;name&gt;Off" image is what the tests inspect as the toggle's
    /// graphic.
    /// </summary>
    static void AddToggle<T>(string name) where T : MonoBehaviour, new()
    {
        var toggle = new GameObject(name).AddComponent<Toggle>();
        toggle.targetGraphic = new GameObject(name + "Off").AddComponent<Image>();
        toggle.gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Runs one command, then one frame with the input that the command gave, and tells what shows.
    /// Until then the input of the frame before stays, as in the player.
    /// </summary>
    public static string Run(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless; an empty line leaves no words,
        // and reading words[0] then throws, which the catch reports.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // These defaults mean every command other than key or touch runs its frame with no key and
        // no touches.
        KeyCode? key = null;
        var touches = new Touch[0];
        try
        {
            // The verb is joined with the word count, so "touch ended 850 100" selects "touch 4";
            // a known verb with the wrong number of words falls to default.
            switch (words[0] + " " + words.Length)
            {
                case "click 2":
                case "click 3":
                    // "PauseMenuScript.showPauseMenu" splits into a component type name and a
                    // public method name; a missing dot or an unknown method throws, and the catch
                    // reports it.
                    var name = words[1].Split('.');
                    var script = Script(name[0]);
                    var method = script.GetType().GetMethod(name[1]);
                    // A parameterless method gets null; otherwise one argument is passed, the
                    // third word or "" when there is none, so "click PauseMenuScript.showPauseMenu
                    // abc" passes "abc".
                    method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { words.Length > 2 ? words[2] : "" });
                    break;
                case "toggle 3":
                    // Any word other than "music" picks the sound toggle and any value other than
                    // "on" means off; setting the value the toggle already has raises no event.
                    Script(words[1] == "music" ? "ToggleMusic" : "ToggleSound").GetComponent<Toggle>().isOn = words[2] == "on";
                    break;
                case "key 2":
                    key = Enum.Parse<KeyCode>(words[1]);
                    break;
                case "touch 4":
                    // Any phase word other than "ended" becomes Began.
                    var phase = words[1] == "ended" ? TouchPhase.Ended : TouchPhase.Began;
                    touches = new[] { new Touch { phase = phase, position = new Vector2(float.Parse(words[2]), float.Parse(words[3])) } };
                    break;
                case "frame 1":
                    break;
                default:
                    throw new ArgumentException("unknown command");
            }
        }
        catch (Exception e)
        {
            // A method called by reflection has its exception wrapped, so the inner one's message
            // is printed; the frame below still runs, with no key and no touches.
            Console.WriteLine("cannot run \"" + line + "\": " + (e.InnerException ?? e).Message);
        }
        // Input is set just before the frame, so scripts' Update sees it, and it stays in place
        // until the next Run.
        Input.keyDown = key;
        Input.touches = touches;
        Engine.Frame();
        return Status();
    }

    static Component Script(string type)
    {
        // Picks the first matching component in the order of Engine.objects, matching only the
        // bare class name.
        var script = Engine.objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
        if (script == null) throw new ArgumentException(type + " is not in this scene");
        return script;
    }

    static string Status()
    {
        // Banners and prefs come from sorted dictionaries, so they are listed in key order; music
        // reflects whether the AdManager's audio source is playing.
        return Application.loadedLevelName + " timeScale=" + Time.timeScale
            + " music=" + (AdManager.Instance.getAudioSource().isPlaying ? "on" : "off")
            + " panels=" + string.Join(",", panels.Where(p => p.activeSelf).Select(p => p.name))
            + " flags=" + string.Join(",", flags.Select(f => f.sprite == null ? "none" : f.sprite.name))
            + " banners=" + string.Join(",", Admob.Instance().banners.Select(b => b.Key + "@" + b.Value))
            + (ball == null ? "" : " pass=" + ball.pressiPhonePassButton)
            + " prefs: " + string.Join(" ", PlayerPrefs.All);
    }
}
