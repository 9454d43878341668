// Drives the game's scripts through the example's host as a player would, and keeps what it printed.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is global, as on a device: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    public readonly Host Host;
    readonly StringWriter output = new StringWriter();

    public Play(params string[] commands)
    {
        Console.SetOut(output);
        Host = new Host();
        Do(commands);
    }

    public Play Do(params string[] commands)
    {
        foreach (var command in commands) Host.Do(command);
        return this;
    }

    public string Output { get { return output.ToString(); } }

    public bool Active(string name) { return Host.Find(name).activeSelf; }

    public T Get<T>() where T : MonoBehaviour { return (T)Host.Script(typeof(T).Name); }
}
