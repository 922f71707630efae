using System;

// Starts the game as the phone would, then plays the typed lines (see Game.Run) until the input ends.
public static class Program
{
    public static void Main()
    {
        Scenes.RegisterAll();
        UnityEngine.Host.LoadFirstScene();
        string line;
        while ((line = Console.ReadLine()) != null)
            Game.Run(line);
    }
}
