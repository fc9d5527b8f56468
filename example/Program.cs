// The start: loads the title scene, then runs the typed commands, one a line, until the input ends.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Kitchen.Register();
SceneManager.LoadScene("Main");
Engine.Frame();
for (string line; (line = Console.ReadLine()) != null;)
{
    if (Console.IsInputRedirected) Console.WriteLine("> " + line);
    try
    {
        Host.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}
