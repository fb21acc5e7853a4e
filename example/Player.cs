// The start: does the engine's part for the game's scripts. It builds "GameScene", then takes a player's lines from standard input:
// "tap NAME" taps the active object of that name, "wait SECONDS" runs the frames of that many seconds; after each it prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player {
	public static void Main(){
		GameScene.Start();
		Console.WriteLine(Show());
		string line;
		while (Engine.running && (line = Console.ReadLine()) != null) {
			Console.WriteLine(Do(line));
		}
		Engine.Quit();
	}
	public static string Do(string line){
		var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "tap") {
			var target = GameObject.Find(words[1]);
			if (target == null) return "no active object named " + words[1];
			target.GetComponent<Button>()?.OnPointerClick();
		} else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) {
			Engine.Run(seconds);
		} else {
			return "unknown line: " + line;
		}
		return Show();
	}
	// Each active object by name with its position, and its text where it has one.
	public static string Show(){
		return string.Join("\n", Engine.objects.Where(o => o.activeInHierarchy).Select(o =>
			string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.#}, {2:0.#})", o.name, o.transform.position.x, o.transform.position.y)
			+ (o.GetComponent<Text>() is Text label ? $" \"{label.text}\" {label.color}" : "")));
	}
}
