using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a scene the way play/ does, with its own PlayerPrefs file and the game's
// static fields cleared, and drives it with the shell's commands.
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Log = new StringWriter();
    protected readonly Shell Shell;
    private readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    static GameTest() { Scenes.Register(); }

    protected GameTest()
    {
        EngineHost.Reset();
        EngineHost.PrefsPath = prefs;
        foreach (Type t in typeof(StaticVariables).Assembly.GetTypes())
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly && !t.Name.Contains("<")) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        Shell = new Shell(Log);
        UnityEngine.Random.InitState(1);
    }

    protected void Load(string scene) { EngineHost.LoadScene(scene); }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) Assert.True(Shell.Run(line), line + "\n" + Log);
    }

    // Runs frames until the condition holds; false if it never did.
    protected bool Until(Func<bool> condition, int maxFrames = 6000)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (condition()) return true;
            Shell.Frames(1);
        }
        return condition();
    }

    protected static GameObject Find(string path) { return GameObject.Find(path); }
    protected static T Get<T>(string path) where T : Component { return GameObject.Find(path).GetComponent<T>(); }
    protected static GameController Controller { get { return Get<GameController>("MAIN_CONTROLLER"); } }
    protected static GameMaterials Materials { get { return Get<GameMaterials>("MAIN_CONTROLLER"); } }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    protected static Vector3 PlayerPos { get { return Find("Player").transform.position; } }

    // Keeps the ship alive through what spawns: blocks break on hammers, lasers hit the shield.
    protected void Survive(int frames, bool shield = false)
    {
        for (int i = 0; i < frames; i += 30)
        {
            StaticVariables.bonusHammer = 3;
            if (shield && StaticVariables.playerScore < 1e6f) StaticVariables.playerScore = 1e6f;
            Shell.Frames(Math.Min(30, frames - i));
        }
    }

    // Puts the ship in the lane of an object that UpdateBonus carries.
    protected static void SteerInto(GameObject go) { PlayerControl.posX = -go.GetComponent<UpdateBonus>().Vec3.y; }

    // Past the 9 s intro of sceneMain.
    protected void StartRun()
    {
        Load("sceneMain");
        Run("frames 545");
        Assert.False(StaticVariables.startEff);
    }

    // The object GameController spawned last, at Bone15.
    protected static GameObject Newest()
    {
        Transform bone = Find("Bone15").transform;
        return bone.GetChild(bone.childCount - 1).gameObject;
    }

    protected static T[] All<T>() where T : Component
    {
        return EngineHost.Roots.SelectMany(r => Descendants(r)).Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    protected static IEnumerable<GameObject> Descendants(GameObject go)
    {
        yield return go;
        for (int i = 0; i < go.transform.childCount; i++)
            foreach (var d in Descendants(go.transform.GetChild(i).gameObject)) yield return d;
    }

    // Ends the run on a full row of blocks.
    protected void CrashToGameOver()
    {
        StaticVariables.bonusHammer = 0;
        Controller.CreateBarrier(8, 1);
        Assert.True(Until(() => StaticVariables.gameOver, 900));
        Run("frames 1");
    }

    // How often the engine reported the text.
    protected int Count(string text) { return Log.ToString().Split(text).Length - 1; }

    protected bool Drew(string texture)
    {
        foreach (var d in EngineHost.Draws) if (d.texture == texture) return true;
        return false;
    }

    public void Dispose()
    {
        Shell.Dispose();
        EngineHost.Reset();
        File.Delete(prefs);
    }
}
