// The start: loads "Boot", then reads a user's lines from standard input:
// "click NAME" taps that object, "wait SECONDS" lets the time run. After each line it shows the screen.
using System;
using System.Globalization;
using UnityEngine;

Levels.Register();
Engine.Load("Boot");
Show();
for (string line; (line = Console.ReadLine()) != null; Show()) {
	string[] words = line.Trim().Split(' ', 2);
	float seconds;
	if (words[0] == "click" && words.Length == 2) {
		if (!Levels.Click(words[1]))
			Console.WriteLine(words[1] + " is not on the screen");
	}
	else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		Engine.Run(seconds);
	else
		Console.WriteLine("Lines are: click NAME, wait SECONDS");
}

static void Show()
{
	Console.WriteLine("== " + Application.loadedLevelName);
	foreach (GameObject go in Engine.ActiveObjects) {
		TextMesh text = (TextMesh)go.GetComponent(typeof(TextMesh));
		Console.WriteLine("   " + go.name + (text == null ? "" : ": " + text.text.Replace("\n", " / ")));
	}
}
