// The host: loads the scene, then until q runs a frame, prints the screen and reads a line: a
// number clicks that button, an empty line runs another frame. GAME_PREFS names the saved
// preferences file and GAME_VERSION_URL the version file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

PlayerPrefs.UseFile(Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt");
GameScene.Load(Environment.GetEnvironmentVariable("GAME_VERSION_URL") ?? Path.Combine(AppContext.BaseDirectory, "version.json"));
while (true)
{
    Scene.RunFrame();
    var buttons = new List<Button>();
    Console.WriteLine("----");
    foreach (var root in Scene.roots.ToList()) Print(root, 0, buttons);
    Console.Write("> ");
    var line = Console.ReadLine();
    if (line == null || line.Trim() == "q") break;
    if (int.TryParse(line, out var number) && number >= 1 && number <= buttons.Count) buttons[number - 1].onClick.Invoke();
}

// An active object a line, indented by depth: its name, a Text's text, and a button's number.
static void Print(GameObject gameObject, int depth, List<Button> buttons)
{
    if (!gameObject.activeSelf) return;
    var line = new string(' ', depth * 2) + gameObject.name;
    var text = gameObject.GetComponent<Text>();
    if (text != null) line += ": " + text.text;
    var button = gameObject.GetComponent<Button>();
    if (button != null)
    {
        buttons.Add(button);
        line += "  [" + buttons.Count + "]";
    }
    Console.WriteLine(line);
    foreach (Transform child in gameObject.transform) Print(child.gameObject, depth + 1, buttons);
}
