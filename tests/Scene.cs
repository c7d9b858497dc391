using System;
using System.IO;
using Common.Managers;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game's scene as the host does, with fresh prefs, and records what it prints. Commands
/// go through the host; Printed tells what a player saw or heard since the last Clear.
/// </summary>
public class Scene : IDisposable
{
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    public Scene(Action<Scene> beforeStart = null)
    {
        Console.SetOut(output);
        Engine.Reset();
        beforeStart?.Invoke(this);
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

    public static bool Shown(string name)
    {
        return Host.Find(name) != null;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("exception", Printed);
    }
}
