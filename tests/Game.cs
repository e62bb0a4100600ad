using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's scenes afresh and drives them with the example's own commands.
static class Game
{
    public static StringWriter Start(int level)
    {
        Engine.Reset();
        ileriGit.deger = ileriGit.geriDeger = ileriGit.arabaNereyeGidiyor = 0;
        Scenes.Register();
        Engine.Load(level);
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        return output;
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Execute(line);
    }

    public static T Script<T>(string objectName) where T : Component => (T)GameObject.Find(objectName).GetComponent(typeof(T));

    public static bool Drawn(params string[] what) => Array.TrueForAll(what, w => Engine.drawn.Exists(d => d.what == w));
}
