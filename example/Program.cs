// The start: opens the Splash scene, then reads commands, one a line, until the input ends or the game quits.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        PlayerPrefs.UseFile("PlayerPrefs.txt");
        Host.Init();
        SceneManager.LoadScene("Splash");
        PlayerLoop.Frame(Host.FrameTime);
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Host.Run(line);
        }
        if (Host.quit) Console.WriteLine("the game has quit");
    }
}
