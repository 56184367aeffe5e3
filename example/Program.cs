// The start: loads a scene (Screen1 by default) and plays it with typed commands, one a line:
// click NAME, joy X Y, wait N (frames, 50 a second). After each it prints what a player sees.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
string scene = args.Length > 0 ? args[0] : "Screen1";
if (!Engine.scenes.ContainsKey(scene))
{
    Console.WriteLine("scenes: " + string.Join(", ", Engine.scenes.Keys));
    return;
}
Engine.Reset();
Engine.Load(scene);
Console.WriteLine(Scenes.Show());
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 2 && words[0] == "click") Scenes.Click(words[1]);
    else if (words.Length == 3 && words[0] == "joy") Scenes.Joy(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
    else if (words.Length == 2 && words[0] == "wait") Engine.Step(int.Parse(words[1]));
    else
    {
        Console.WriteLine("commands: click NAME, joy X Y, wait N");
        continue;
    }
    Console.WriteLine(Scenes.Show());
}
