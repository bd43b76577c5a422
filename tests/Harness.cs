using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the main scene as the host does, and drives it with the host's own commands.
/// </summary>
public static class Harness
{
    public static GameCtrl Start()
    {
        Engine.Reset();
        GameCtrl ctrl = Scene.Build();
        Engine.Run(0.1f);
        return ctrl;
    }

    public static void Do(string command)
    {
        Program.Execute(command.Split(' '));
        Engine.Tick(1f / 60f);
    }
}
