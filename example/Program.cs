// The start: it does the engine's part, building the two scenes in code, loading "Main" and running
// frames from the commands typed on standard input.
using System;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Main");
        Commands.Run(Console.In, Console.Out);
    }
}
