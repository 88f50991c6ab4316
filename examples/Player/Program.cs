// The host's part of the engine, and no more: creates the object the engine starts, runs the player
// loop for the seconds given on the command line and lets the engine stand-in print the log.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 3f;
        new GameObject("GameInterface").AddComponent<GameInterface>();
        Player.Run(seconds);
        Console.WriteLine("Ran " + Time.frameCount + " frames, " + Player.ErrorCount + " errors logged.");
        return Player.ErrorCount == 0 ? 0 : 1;
    }
}
