using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine, cleared PlayerPrefs, no panels and a fixed seed, and
/// drives the scene the host builds with frames and pointer input.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.Folder = Path.Combine(Path.GetTempPath(), "ball-cannon-tests");
        PlayerPrefs.DeleteAll();
        PanelManager.panelDic.Clear();
        UnityEngine.Random.InitState(7);
    }

    protected static GameController Game
    {
        get { return GameController.Instance; }
    }

    protected static GameArchives Archive
    {
        get { return GameArchives.Instance; }
    }

    // The scene as the host starts it: built, then one frame.
    protected static void Start()
    {
        Scene.Build();
        Engine.Step(Program.Frame);
    }

    protected static void StartLevel()
    {
        Start();
        Tap(540, 1000);
    }

    protected static void Wait(float seconds)
    {
        Program.Wait(seconds);
    }

    protected static void Tap(float x, float y)
    {
        Input.Press(new Vector2(x, y));
        Engine.Step(Program.Frame);
        Input.Release();
        Engine.Step(Program.Frame);
    }

    protected static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    // How many objects of the active scene's picture have a line starting with the prefix.
    protected static int Count(string prefix)
    {
        return Engine.Dump().Split('\n').Count(line => line.StartsWith(prefix));
    }

    // Bullets made during the frames: each shows at the muzzle (y -6.1) in the frame it is fired.
    protected static int BulletsFired(int frames)
    {
        int fired = 0;
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(Program.Frame);
            fired += Engine.Dump().Split('\n').Count(line => line.StartsWith("Bullet(Clone) (") && line.Contains(", -6.1)"));
        }
        return fired;
    }

    protected static void SetQuitMinutesAgo(double minutes)
    {
        PlayerPrefs.SetString("quitTime", DateTime.UtcNow.AddMinutes(-minutes).ToString("o"));
    }

    // Holds the pointer down under the lowest ball that can be hit, as a player would, until the
    // condition holds or the time runs out.
    protected static void ShootUntil(Func<bool> done, float seconds)
    {
        Input.Press(new Vector2(540, 300));
        for (int i = 0; i < seconds * 60 && !done(); i++)
        {
            Ball target = Game.allBall.Where(b => b.GetComponent<CircleCollider2D>().enabled)
                .OrderBy(b => b.transform.position.y).FirstOrDefault();
            if (target != null)
            {
                Input.Move(new Vector2(540 + target.transform.position.x * 100, 300));
            }
            Engine.Step(Program.Frame);
        }
        Input.Release();
        Engine.Step(Program.Frame);
    }
}
