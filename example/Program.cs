// The start: does the engine's part. Builds the scene named on the command line, runs a few seconds of
// frames, then sends each typed line `Object Method [Argument]` to the object of that name, as a click
// or an editor menu command would, and runs a few more seconds. The argument is the object of that
// name, else the number or the word itself. After each line it shows the scene's objects and texts.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene(args.Length > 0 ? args[0] : "Cover");
Engine.Run(150, 0.02f);
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    GameObject target = words.Length > 1 ? GameObject.Find(words[0]) : null;
    if (target == null)
    {
        Console.WriteLine("Type: Object Method [Argument]; no object " + line);
        continue;
    }
    float number;
    object argument = words.Length < 3 ? null : (object)GameObject.Find(words[2]) ?? (float.TryParse(words[2], out number) ? number : words[2]);
    target.SendMessage(words[1], argument);
    Engine.Run(500, 0.02f);
    Show();
}

static void Show()
{
    Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
    Console.WriteLine("  objects: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.name)));
    foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
    {
        Console.WriteLine("  " + text.name + ": " + text.text);
    }
}
