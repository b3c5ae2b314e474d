/*
 * Base for the test classes. Its constructor resets the static state they share: console output,
 * stored prefs, engine objects, time scale and the Facebook login. It then starts the program in
 * the chosen language, English by default. Tests drive play with Do, which passes each command
 * string to the program, and read results through the finder helpers and Printed. Because that
 * state is static, the assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using Facebook;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program afresh as the example does and plays it through the example's commands.
public abstract class Play
{
	protected StringWriter output = new StringWriter();

	protected Play() : this(SystemLanguage.English) { }

	protected Play(SystemLanguage language)
	{
		Console.SetOut(output);
		PlayerPrefs.values.Clear();
		Engine.objects.Clear();
		Time.timeScale = 1;
		FB.IsLoggedIn = false;
		// Start runs only after the reset, so the menu sees empty prefs and no objects.
		Program.Start(language);
	}

	protected void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	protected string Printed()
	{
		string printed = output.ToString();
		// Clearing the buffer makes each call return only the output since the previous one.
		output.GetStringBuilder().Clear();
		return printed;
	}

	protected static GameObject Find(string name) { return Program.Find(name); }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static string SpriteOf(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }
	protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	protected static bool Enabled(string name) { return Find(name).GetComponent<UIButton>().isEnabled; }
	protected static float Gauge() { return Find("gaugeBar").transform.localScale.x; }

	// The number a NumberFont shows, read from its digit sprites.
	protected static int Number(string name)
	{
		// Joins the names of the active digit sprites in child order, so digits 3, 0, 0 read as
		// 300; inactive digits are skipped.
		return int.Parse(string.Concat(Find(name).transform.children.Where(d => d.gameObject.active).Select(d => d.GetComponent<SpriteRenderer>().sprite.name)));
	}

	protected void StartGame()
	{
		PlayerPrefs.SetInt("IsFirstExecute", 1);
		// 0.5 s lets the menu load, and 3.2 s lets the start countdown finish before play.
		Do("wait 0.5", "click startButton", "wait 3.2");
	}

	protected static SpriteRenderer Front()
	{
		// The active character with the highest sorting order is the one drawn in front.
		return Engine.objects.Where(o => o.active && o.name == "character(Clone)").Select(o => o.GetComponent<SpriteRenderer>()).OrderBy(r => r.sortingOrder).Last();
	}

	static bool OnSide(string side, SpriteRenderer character)
	{
		// A character belongs to a side when a pin in that side's top, center or bottom row shows
		// its sprite.
		return new[] { "top", "center", "bottom" }.Any(row => Find(row + side + "Pin") != null && SpriteOf(row + side + "Pin") == character.sprite.name);
	}

	// Sends the front character to its side as the pin set shows it, or to the other side, by the
	// keys or by the buttons.
	protected void Sort(bool right = true, int times = 1, bool buttons = false)
	{
		for (int i = 0; i < times; i++) {
			SpriteRenderer front = Front();
			bool left = OnSide("Left", front);
			// A deliberate miss needs the character to belong to some side.
			Assert.True(right || left || OnSide("Right", front));
			// Left is chosen when left equals right: a left character sent to its own side, or a
			// right one sent wrong; the 0.12 s wait lets the move finish.
			Do(buttons ? (left == right ? "click leftButton" : "click rightButton") : (left == right ? "key a" : "key s"), "wait 0.12");
		}
	}

	protected void SortUntil(Func<bool> done)
	{
		for (int i = 0; !done(); i++) {
			// Caps the loop at 200 sorts so an unmet condition fails instead of hanging.
			Assert.True(i < 200);
			Sort();
		}
	}

	protected void WaitFor(Func<bool> done)
	{
		for (int i = 0; !done(); i++) {
			// 2000 waits of 0.1 s cap the loop at 200 s of game time.
			Assert.True(i < 2000);
			Do("wait 0.1");
		}
	}

	protected void GameOver()
	{
		// The round ends at the continue popup, and cancelling it moves on to the result.
		WaitFor(() => Find("continuePopup") != null);
		Do("tap cancelButton", "wait 0.1");
	}
}
