/*
 * Runs the game without a device: it sets the system language, registers the three level builders,
 * loads level 0 and then reads commands from standard input until it ends. Each input command
 * becomes queued input or a message, followed by fixed 1/30 s frames, and show and prefs print
 * what the game holds.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The host's part that Unity plays on a phone: it registers the levels, builds level 0, runs the
// frames and turns typed commands, one a line, into keys, touches, clicks and waits.
public static class Program
{
	/// <summary>
	/// Every simulated frame advances 1/30 s, so one second of waiting is 30 frames.
	/// </summary>
	public const float Step = 1f / 30f;

	public static void Main(string[] args)
	{
		SystemLanguage language;
		// The language name is matched ignoring case. With no argument the default parses, so the
		// message appears only for an unknown name.
		if (!Enum.TryParse(args.Length > 0 ? args[0] : "English", true, out language))
		{
			Console.WriteLine("Unknown language " + args[0] + ": the game starts in English");
			language = SystemLanguage.English;
		}
		Start(language);
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	public static void Start(SystemLanguage language)
	{
		Application.systemLanguage = language;
		Engine.levels[0] = Levels.StartMenu;
		Engine.levels[2] = Levels.Game;
		Engine.levels[3] = Levels.Result;
		Engine.LoadLevel(0);
	}

	public static GameObject Find(string name)
	{
		// Returns the first active object with that name, so hidden popups and their names cannot
		// be targeted.
		return Engine.objects.FirstOrDefault(go => go.name == name && go.active);
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ');
		// Words are split on single spaces, and arg is empty when there is no second word; Find
		// runs for every command, even when the command ignores it.
		string arg = words.Length > 1 ? words[1] : string.Empty;
		GameObject target = Find(arg);
		float seconds;
		switch (words[0]) {
			// A guard that fails, such as an unknown key or a missing target, falls to default and
			// echoes the line after "? ".
			case "key" when arg == "a" || arg == "s" || arg == "escape":
				Input.keys.Add(arg);
				Engine.Frame(Step);
				break;
			case "tap" when target != null:
				Input.touches.Add(new Touch { phase = TouchPhase.Began, position = Camera.main.WorldToScreenPoint(target.transform.position) });
				Engine.Frame(Step);
				break;
			case "click" when target != null && target.GetComponent<UIButton>() != null:
				target.SendMessage("OnClick");
				Engine.Frame(Step);
				break;
			case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
				// The frame count is seconds / Step rounded: 0.5 s gives 15 frames, and 0.01 s
				// gives 0.3, which rounds to no frames.
				for (int i = 0; i < Math.Round(seconds / Step); i++) Engine.Frame(Step);
				break;
			case "pause":
				Engine.Pause();
				break;
			case "show":
				Show();
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.values.OrderBy(p => p.Key)) Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			case "":
				break;
			default:
				Console.WriteLine("? " + line.Trim());
				break;
		}
	}

	static void Show()
	{
		Console.WriteLine("level " + Engine.loadedLevel);
		foreach (GameObject go in Engine.objects.Where(o => o.active)) {
			string line = go.name;
			SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
			// Alpha is printed only when below 1, and scale only when its x differs from 1.
			if (renderer != null) line += " sprite=" + renderer.sprite.name + (renderer.color.a < 1 ? " alpha=" + renderer.color.a.ToString("0.##") : "");
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null) line += " sprite=" + sprite.spriteName;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null) line += " text=\"" + label.text + "\"";
			UIButton button = go.GetComponent<UIButton>();
			if (button != null) line += button.isEnabled ? " enabled" : " disabled";
			Vector3 p = go.transform.position;
			line += string.Format(CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##})", p.x, p.y);
			if (go.transform.localScale.x != 1) line += " scale=" + go.transform.localScale.x.ToString("0.##", CultureInfo.InvariantCulture);
			Console.WriteLine(line);
		}
	}
}
