/*
 * Base for every test class: its constructor points Console output at log, gives each instance its
 * own data folder and restarts the program at the title scene. Tests then feed player commands to
 * Host through Do, while Aim remembers the last yaw and pitch so each turn is sent as the
 * difference from the current view.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh start of the example's scenes, driven with the commands a player types.
public abstract class Play
{
    /// <summary>
    /// Absolute (yaw, pitch) aims in degrees from the start view.
    /// </summary>
    protected static readonly (float, float) Potato = (0, 36), Knife = (30, 32), Salt = (-30, 32), Ladle = (60, 32), Oil = (-45, 40),
        Pot = (-80, 28), Bowl = (-120, 28), Dish = (-60, 28), Gas = (70, 16), Toast = (90, 16), Decoct = (110, 16), Pool = (130, 16),
        Trash = (-140, 24), Door = (-90, 0), Drawer = (-160, 24), Pass = (150, 24), Table = (180, 50), Level = (0, 0);
    protected readonly StringWriter log = new StringWriter();
    float yaw, pitch;

    protected Play()
    {
        Console.SetOut(log);
        // A fresh folder per instance keeps saved files from passing between tests; Restart keeps
        // the folder.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "kitchen-tests", Guid.NewGuid().ToString("N"));
        Restart();
    }

    // a new start of the program, with the same saved files
    protected static void Restart()
    {
        Engine.Reset();
        // Configs statics are set back by hand so no test sees another's flags or unlocked
        // recipes.
        Configs.IS_CANMOVE = true;
        Configs.IS_CANMOVEKNIEF = false;
        Configs.UnlockGreens.Clear();
        Kitchen.Register();
        SceneManager.LoadScene("Main");
        Engine.Frame();
    }

    protected static void Do(params string[] commands) { foreach (string c in commands) Host.Run(c); }
    protected void StartGame() => Do("click Canvas/Main/Start", "wait 0.1");

    // turn to (yaw, pitch) from the start view with a drag on the view panel
    protected void Aim((float yaw, float pitch) to)
    {
        // The drag is the change in angle times 2.5, with the pitch sign reversed; from (0, 0),
        // Aim(Knife) sends 75 and -80. The invariant culture keeps the decimal point a period.
        Do(string.Create(CultureInfo.InvariantCulture, $"drag Canvas/ViewPanel {(to.yaw - yaw) * 2.5f} {(pitch - to.pitch) * 2.5f}"));
        (yaw, pitch) = to;
    }
    protected void Take((float, float) at) { Aim(at); Do("key Space", "wait 0.5"); }
    protected static (float, float) Sell(int i) => (140 + i * 10, -20);
    protected static (float, float) WareSwitch(int i) => (70 + i * 20, 28);

    protected static GameObject Find(string path) => Host.Find(path);
    protected static T Get<T>(string path) => Host.Find(path).GetComponent<T>();
    protected static Transform Hand => Find("Player/hand").transform;
    protected static GameObject Held => Hand.childCount > 0 ? Hand.GetChild(0).gameObject : null;
    protected static string Centre
    {
        get
        {
            Transform c = Find("Canvas/Center").transform;
            for (int i = 0; i < c.childCount; i++) if (c.GetChild(i).gameObject.activeSelf) return c.GetChild(i).name;
            return null;
        }
    }
}
