using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the example's host, with what it prints kept for the test.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly Host host = new Host();
    readonly StringWriter printed = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Console.SetOut(printed);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string Printed => printed.ToString();

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            host.Do(command);
        }
    }

    // The active object of that name, or null.
    protected static GameObject Obj(string name) => Host.Find(name);

    protected static bool Flashing(string name) => Obj(name).GetComponent<HighlightableObject>().flashing;

    protected static bool Clickable(string name) => Obj(name).GetComponent<Collider>().enabled;

    protected static string Playing(string model)
    {
        var clips = Obj(model).GetComponent<Animation>();
        return clips.Cast<AnimationState>().FirstOrDefault(s => clips.IsPlaying(s.name))?.name;
    }
}
