// Plays the part of the Unity player: builds the scene, then runs frames of 1/60 s driven by
// commands read from standard input, one a line (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Every command advances the game in whole steps of this length; none steps a partial frame.
    /// </summary>
    public const float Frame = 1f / 60f;

    public static int Main(string[] args)
    {
        // Only a "--data" with a value after it counts, so a trailing "--data" is ignored; when it
        // is given twice the later folder wins.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--data")
            {
                PlayerPrefs.Folder = args[i + 1];
            }
        }
        Scene.Build();
        // One frame runs before the first command is read, so the first command acts on a scene
        // that has already been stepped once.
        Engine.Step(Frame);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines whose first word starts with # are skipped with no echo and no
            // frame.
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            // The echo comes before the command runs, so any output or error it prints follows its
            // own line.
            Console.WriteLine("> " + line.Trim());
            try
            {
                if (!Run(words))
                {
                    return 0;
                }
            }
            catch (Exception e)
            {
                // The exception is printed and reading goes on, so a bad line keeps what earlier
                // commands did and the run continues.
                Console.WriteLine("error: " + e);
            }
        }
        // End of input quits the engine here; the quit command quits inside Run and makes Main
        // return before reaching this line.
        Engine.Quit();
        return 0;
    }

    // Runs one command; false once the player quits.
    private static bool Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                Wait(Number(words, 1));
                break;
            // A tap takes two frames: one with the press held, then one after the release.
            case "tap":
                Input.Press(Point(words));
                Engine.Step(Frame);
                Input.Release();
                Engine.Step(Frame);
                break;
            case "down":
                Input.Press(Point(words));
                Engine.Step(Frame);
                break;
            case "move":
                Input.Move(Point(words));
                Engine.Step(Frame);
                break;
            case "up":
                Input.Release();
                Engine.Step(Frame);
                break;
            case "key":
                if (words.Length < 2 || words[1] != "escape")
                {
                    throw new ArgumentException("only 'key escape' is known");
                }
                Input.PressKey(KeyCode.Escape);
                Engine.Step(Frame);
                break;
            // Prints the engine dump and the state line without stepping a frame.
            case "show":
                Console.Write(Engine.Dump());
                Console.WriteLine(State());
                break;
            case "quit":
                Engine.Quit();
                return false;
            default:
                throw new ArgumentException("unknown command " + words[0] + " (wait, tap, down, move, up, key escape, show, quit)");
        }
        return true;
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds over Frame, rounded: wait 0.5 gives 30 steps, wait 0.01 gives
        // 1 (0.6 rounded), and zero or negative seconds give none.
        for (int i = (int)Math.Round(seconds / Frame); i > 0; i--)
        {
            Engine.Step(Frame);
        }
    }

    public static string State()
    {
        GameController game = GameController.Instance;
        GameArchives archive = GameArchives.Instance;
        return "gameState=" + game.gameState + " level=" + archive.CurrentLevelID + " score=" + archive.CurrentScore
            + " best=" + archive.BestScore + " diamonds=" + archive.CornNum
            + " progress=" + game.CurrentProgress + "/" + game.currentLevelAllProgress;
    }

    private static float Number(string[] words, int index)
    {
        if (words.Length <= index)
        {
            throw new ArgumentException(words[0] + " needs a number");
        }
        // Invariant culture makes "0.5" parse the same under any system locale; text that is not a
        // number throws FormatException, which Main prints.
        return float.Parse(words[index], CultureInfo.InvariantCulture);
    }

    private static Vector2 Point(string[] words)
    {
        // The two numbers after the command word are x then y; a missing one throws before any
        // input is given or any frame is stepped.
        return new Vector2(Number(words, 1), Number(words, 2));
    }
}
