using System;

// Starts the game as the phone would, then plays the typed lines (see Game.Run) until the input ends.
// The arguments name the packages installed on the phone.
public static class Program
{
    public static void Main(string[] installedApps)
    {
        UnityEngine.Host.InstalledApps.AddRange(installedApps);
        Scenes.RegisterAll();
        UnityEngine.Host.LoadFirstScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A line that doesn't fit is reported and skipped, as Unity logs a failed message call and goes on.
            try { Game.Run(line); }
            catch (Exception e) { Console.WriteLine(line + ": " + (e.InnerException ?? e).Message); }
        }
    }
}
