using System;
using System.IO;
using System.Linq;
using Common.Managers;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game's scene as the host does, on fresh prefs (which the test may set first), and
/// records what it prints. Commands go through the host; Printed is what a player saw or heard
/// since the last Clear. An exception printed by the engine fails the test.
/// </summary>
public class Scene : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    public Scene(Action beforeStart = null)
    {
        Console.SetOut(output);
        Engine.Reset();
        beforeStart?.Invoke();
        GameScene.Build();
        Engine.Step();
    }

    public string Printed { get { return output.ToString(); } }

    public void Clear()
    {
        output.GetStringBuilder().Clear();
    }

    public Scene Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Host.Execute(command);
        }
        return this;
    }

    public static T Get<T>() where T : Manager
    {
        return Manager.Get<T>();
    }

    public static bool Active(string name)
    {
        return Engine.objects.Any(g => g.activeInHierarchy && (g.name == name || g.name == name + "(Clone)"));
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("exception", Printed);
    }
}
