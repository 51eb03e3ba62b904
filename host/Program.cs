// The start program: boots the game as the absent main menu would, builds the first scene and runs
// the frame loop in simulated time on typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game from console commands. The static Finished flag is shared by the input loop in
/// Main, by Run and by CheckScene; any of them stops further steps once it is set.
/// </summary>
public static class Program
{
    /// <summary>
    /// Printed after any argument error that Boot reports.
    /// </summary>
    private const string Usage = "usage: dotnet run --project host -- [--data DIR] [--seed N] [--mode VeryEasy|Easy|Medium|Hard|Challenge] [--language English|German] [--time-challenge] [--resume] SCENE";

    /// <summary>
    /// True once the game has left the scenes this source holds, or on quit.
    /// </summary>
    public static bool Finished { get; private set; }

    /// <summary>
    /// The static constructor runs before Main, so the scene table is filled before Boot looks
    /// names up. Each scene load prints its name.
    /// </summary>
    static Program()
    {
        Scenes.Register();
        Engine.SceneLoading += name => Console.WriteLine("scene: " + name);
    }

    /// <summary>
    /// Argument errors from Boot end the program with exit code 2 and the usage text. Otherwise
    /// lines are executed until quit, end of input, or a scene outside the table. PlayerPrefs are
    /// saved before returning 0.
    /// </summary>
    public static int Main(string[] args)
    {
        try
        {
            Boot(args);
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine(e.Message);
            Console.Error.WriteLine(Usage);
            return 2;
        }
        string line;
        while (!Finished && (line = Console.ReadLine()) != null)
            Execute(line);
        PlayerPrefs.Save();
        return 0;
    }

    /// <summary>
    /// Data folder, seed, what the main menu sets, the persistent SoundManager, then the scene.
    /// </summary>
    public static void Boot(params string[] args)
    {
        // With no --data, the folder "data" is taken relative to the current directory.
        string data = "data", mode = null, language = null, scene = null;
        int? seed = null;
        bool timeChallenge = false, resume = false;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                // Value(args, ++i) moves i onto the value, so the loop's own increment skips past
                // it.
                case "--data": data = Value(args, ++i); break;
                case "--seed": seed = int.Parse(Value(args, ++i), CultureInfo.InvariantCulture); break;
                case "--mode": mode = Value(args, ++i); break;
                case "--language": language = Value(args, ++i); break;
                case "--time-challenge": timeChallenge = true; break;
                case "--resume": resume = true; break;
                default:
                    // Only one bare argument is accepted as the scene. "GameScene Tutorial" fails
                    // on "Tutorial", and an unrecognised "--x" fails as well.
                    if (args[i].StartsWith("--") || scene != null)
                        throw new ArgumentException("unknown argument: " + args[i]);
                    scene = args[i];
                    break;
            }
        }
        if (scene == null || !Engine.Scenes.ContainsKey(scene))
            throw new ArgumentException("scene missing or unknown; scenes: " + string.Join(", ", Engine.Scenes.Keys));

        // Engine.Reset and clearing Finished let Boot start a fresh run even after an earlier one.
        Engine.Reset();
        Finished = false;
        // The data folder is made absolute and created before LoadHighscoreData reads from it.
        Application.persistentDataPath = Path.GetFullPath(data);
        Directory.CreateDirectory(Application.persistentDataPath);
        if (seed.HasValue)
            UnityEngine.Random.InitState(seed.Value);

        GlobalManager.LoadHighscoreData();
        GlobalManager.IsInitialLoadingDone = true;
        // The mode is applied before the resume step. A save that loads replaces it with the
        // save's own difficulty.
        if (mode != null)
            GlobalManager.gameSetting.SetGameSetting(Parse<GlobalManager.GameHardness>(mode));
        if (language != null)
            GlobalManager.ChangeLanguage(Parse<GlobalManager.LanguageSettings>(language));
        GlobalManager.isTimeChallenge = timeChallenge;
        GlobalManager.IsSaveGameUsed = false;
        if (resume)
        {
            // A save is loaded only when the PlayerPrefs key SaveGame is 1. If it is not 1, or
            // loading gives null, a new game starts and IsSaveGameUsed stays false.
            var save = PlayerPrefs.GetInt("SaveGame") == 1 ? GlobalManager.LoadActualGame() : null;
            if (save != null)
            {
                GlobalManager.gameSetting.SetGameSetting(save.Difficulty);
                GlobalManager.IsSaveGameUsed = true;
            }
            else
                Console.WriteLine("no saved game to resume: a new game starts");
        }

        // The sound object is built before the first scene is loaded.
        Engine.Build(Scenes.SoundManager);
        Engine.LoadScene(scene);
    }

    private static string Value(string[] args, int i)
    {
        // When a flag is the last argument, for example a trailing "--seed", the error names that
        // flag.
        if (i >= args.Length)
            throw new ArgumentException(args[i - 1] + " needs a value");
        return args[i];
    }

    private static T Parse<T>(string text) where T : struct
    {
        // Matching is case-insensitive. IsDefined rejects numeric text, such as "42", that
        // TryParse turns into a value that is not a member.
        if (!Enum.TryParse<T>(text, true, out var value) || !Enum.IsDefined(typeof(T), value))
            throw new ArgumentException("unknown value: " + text + "; one of " + string.Join(", ", Enum.GetNames(typeof(T))));
        return value;
    }

    /// <summary>
    /// Carries out one typed command.
    /// </summary>
    public static void Execute(string line)
    {
        // Splitting into at most three parts keeps spaces in the typed text. "type Player1Name Red
        // Team" gives "type", "Player1Name" and "Red Team".
        var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
            return;
        switch (parts[0])
        {
            case "click":
                // "click" with no name presses the mouse around an empty step. A name that Find
                // cannot find stops the command, after Find has printed a message.
                var target = parts.Length == 1 ? null : Find(parts[1]);
                if (parts.Length > 1 && target == null)
                    return;
                // Button 0 is pressed before the step and released after it, so the step sees it
                // held.
                Input.Press(0);
                Engine.Step(target == null ? null : () => Click(target));
                Input.Release(0);
                break;
            case "rightclick":
                Input.Press(1);
                // The right button stays held for 0.2 seconds of frames.
                Run(0.2f);
                Input.Release(1);
                break;
            // Only an interactable InputField accepts text, and the assignment is done inside a
            // step. A found object without such a field gets a message.
            case "type" when parts.Length == 3:
                var typed = Find(parts[1]);
                var field = typed?.GetComponent<InputField>();
                if (field != null && field.interactable)
                    Engine.Step(() => field.text = parts[2]);
                else if (typed != null)
                    Console.WriteLine(parts[1] + " takes no typing");
                break;
            // Seconds are read in the invariant culture. Text that does not parse falls through to
            // the help line.
            case "wait" when parts.Length == 2 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                Run(seconds);
                break;
            case "show":
                ScreenPrinter.Show(Console.Out);
                break;
            case "quit":
                Finished = true;
                break;
            default:
                Console.WriteLine("commands: click [NAME], rightclick, type NAME TEXT, wait SECONDS, show, quit");
                break;
        }
        // Every command, even a help or an ignored one, is followed by the scene check.
        CheckScene();
    }

    private static GameObject Find(string name)
    {
        var target = GameObject.Find(name);
        if (target == null)
            Console.WriteLine("nothing active is named " + name);
        return target;
    }

    /// <summary>
    /// A Button's onClick, a Toggle switched, else the object's OnMouseUp.
    /// </summary>
    private static void Click(GameObject target)
    {
        // When an object has both a Button and a Toggle, the Button is used. Turning a Toggle's
        // isOn to the opposite value raises its onValueChanged. Objects with neither get
        // OnMouseUp.
        var button = target.GetComponent<Button>();
        var toggle = target.GetComponent<Toggle>();
        if (button != null || toggle != null)
        {
            // The cast to Selectable lets ?? choose the button when there is one, and the toggle
            // otherwise.
            if (!((Selectable)button ?? toggle).interactable)
                Console.WriteLine(target.name + " is disabled");
            else if (button != null)
                button.onClick.Invoke();
            else
                toggle.isOn = !toggle.isOn;
            return;
        }
        Engine.Send(target, "OnMouseUp");
    }

    private static void Run(float seconds)
    {
        // The frame count is rounded. At a frame time of 0.02 s, "wait 0.5" runs 25 frames, and
        // any wait under half a frame runs none.
        int frames = (int)Math.Round(seconds / Engine.FrameTime);
        for (int i = 0; i < frames && !Finished; i++)
        {
            Engine.Step();
            CheckScene();
        }
    }

    private static void CheckScene()
    {
        // When the active scene is not one registered here, the program reports it and sets
        // Finished.
        if (Finished || Engine.Scenes.ContainsKey(Engine.ActiveScene))
            return;
        Console.WriteLine(Engine.ActiveScene + " is not part of this source: the program ends");
        Finished = true;
    }
}
