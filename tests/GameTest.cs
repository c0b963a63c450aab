/*
 * Each test runs the game through the host's commands. The constructor sends error output to a log
 * the tests can search, resets OpenIAB's paid answer and store products, and starts the game on a
 * new temporary prefs file. It then steps one frame, after which the helpers issue commands and
 * read objects, prefs and singletons. Parallel runs are off because Game, Engine and PlayerPrefs
 * are shared statics.
 */
using System;
using System.IO;
using OnePF;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the host does, from a clean engine and clean PlayerPrefs, and drives it with
// the host's commands.
public abstract class GameTest : IDisposable
{
    protected readonly string prefs = Path.GetTempFileName();
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Console.SetError(log);
        OpenIAB.answersPaid = false;
        OpenIAB.storeProducts.Clear();
        Game.Start(prefs);
        Do("frames 1");
    }

    public void Dispose() => File.Delete(prefs);

    protected string Do(params string[] commands)
    {
        var output = new StringWriter();
        foreach (var c in commands) Game.Run(c, output);
        return output.ToString();
    }

    protected static GameObject Obj(string name) => Engine.FindAny(name);

    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    /// <summary>
    /// The null check comes first, so a missing object reads as inactive instead of throwing.
    /// </summary>
    protected static bool Active(string name) => Obj(name) != null && Obj(name).activeInHierarchy;

    protected static GameController Gc => GameController.ins_gamecnt;

    protected static player Hero => player.p_ins;

    protected void InLevel() => Do("load lvl1", "frames 1");
}
