/*
 * Base for the end-to-end tests. Each test instance wipes and recreates one per-process data
 * folder and points the engine's persistent data path at it. It then boots the program with fixed
 * arguments and drives it through typed commands whose console output is captured. Tests run one
 * at a time because they share that folder and the program's static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as a user would, on one data folder that each test empties first.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// The process id keeps separate test runs from sharing a folder.
    /// </summary>
    protected static readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

    protected GameTest()
    {
        if (Directory.Exists(DataDir))
            Directory.Delete(DataDir, true);
        Directory.CreateDirectory(DataDir);
        Application.persistentDataPath = DataDir;
    }

    protected static void Start(params string[] args)
    {
        // A test's own arguments go after these defaults; the German test relies on its later
        // --language taking effect.
        Program.Boot(new[] { "--data", DataDir, "--seed", "3", "--language", "English" }.Concat(args).ToArray());
    }

    /// <summary>
    /// Carries out typed commands and gives back what the program printed.
    /// </summary>
    protected static string Do(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var command in commands)
                Program.Execute(command);
        }
        finally
        {
            // Restored in finally, so a throwing command doesn't leave the console redirected for
            // later tests.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static T Find<T>(string name)
    {
        var go = GameObject.Find(name);
        Assert.True(go != null, name + " is not active");
        return go.GetComponent<T>();
    }

    protected static string TextOf(string name)
    {
        return Find<Text>(name).text;
    }

    protected static bool IsShown(string name)
    {
        return GameObject.Find(name) != null;
    }
}
