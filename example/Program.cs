/*
 * Drives the game from standard input. It launches the game at the screen size given by two
 * arguments, or at the default size, then reads one command a line until input ends or a line is
 * "quit". Each command goes to Host or Engine and any reply is written out; quitting comes last.
 */
using System;
using System.Globalization;
using UnityEngine;

// The start: does Unity's part for the game's scripts and reads a user's actions, one a line.
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length == 2)
        {
            Host.Launch(int.Parse(args[0]), int.Parse(args[1]));
        }
        else
        {
            Host.Launch();
        }
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Splitting into at most two parts keeps a name with spaces whole, so "click Main
            // Camera" gives the argument "Main Camera".
            string[] words = line.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "click":
                    Console.Write(Host.Click(argument));
                    break;
                case "wait":
                    Host.Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "background":
                    Engine.Background(double.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Console.Write(Host.Show());
                    break;
                default:
                    Console.WriteLine("Commands: click NAME, wait SECONDS, background SECONDS, show, quit");
                    break;
            }
        }
        Host.Quit();
    }
}
