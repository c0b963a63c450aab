// The start: does the engine's part. It builds the scenes, begins at Main and reads the user's actions from
// standard input, one command a line, until `quit` or the end of input.
using System;
using System.IO;
using UnityEngine;

static class Program
{
    static void Main()
    {
        var prefs = Environment.GetEnvironmentVariable("GAME_PREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "platformer", "prefs.txt");
        Game.Start(prefs);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Game.Run(line, Console.Out);
        Application.Quit();
    }
}
