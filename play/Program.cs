// Stand-in for the Unity player (not Unity itself): loads a scene, then runs the game from
// commands typed on standard input. Usage: play [sceneMenu|sceneMain] [--prefs FILE] [--screen WxH]
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        string scene = "sceneMenu";
        EngineHost.PrefsPath = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs" && i + 1 < args.Length) EngineHost.PrefsPath = args[++i];
            else if (args[i] == "--screen" && i + 1 < args.Length)
            {
                string[] size = args[++i].Split('x');
                EngineHost.SetScreen(int.Parse(size[0]), int.Parse(size[1]));
            }
            else scene = args[i];
        }
        var shell = new Shell(Console.Out);
        Scenes.Register();
        EngineHost.LoadScene(scene);
        string line;
        while (!shell.Quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            shell.Run(line);
        }
        return 0;
    }
}
