// The example host: stores the level, loads the game's scenes and drives them from typed commands,
// one a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	public static void Main(string[] args)
	{
		// A missing, non-numeric or out-of-range level prints the usage line and ends the process
		// with exit code 2 before any scene is built.
		if (args.Length != 1 || !int.TryParse(args[0], out int level) || level < 1 || level > 10)
		{
			Console.WriteLine("usage: dotnet run --project example -- LEVEL   (LEVEL is 1 to 10)");
			Environment.Exit(2);
			return;
		}
		Start(level);
		// Each input line is one command; ReadLine returns null at the end of input, which ends
		// the loop and the program.
		for (string line; (line = Console.ReadLine()) != null;)
		{
			Run(line);
		}
	}

	/// <summary>Stores the level as the level selection would and loads the briefing.</summary>
	public static void Start(int level)
	{
		// The builder has to be set before the first frame, because Engine.Frame loads the pending
		// scene at its end by calling this builder with the scene name.
		SceneManager.sceneBuilder = Scenes.Build;
		PlayerPrefs.SetInt("LevelNo", level);
		SceneManager.LoadScene("Objective_Scene");
		// LoadScene only records the name, so this one frame is what builds Objective_Scene, with
		// LevelNo already stored.
		Engine.Frame();
	}

	public static void Run(string line)
	{
		List<string> w = Words(line);
		try
		{
			// A blank line gives no words and maps to the empty case, which does nothing.
			switch (w.Count == 0 ? "" : w[0])
			{
				case "": return;
				case "wait":
					// Seconds become whole frames of 0.02 s each: wait 1 runs 50 frames and wait
					// 0.5 runs 25, while zero or a negative time runs none.
					for (int i = (int)Math.Round(Number(w[1]) / Time.unscaledDeltaTime); i > 0; i--)
					{
						Engine.Frame();
					}
					return;
				// An unknown key name makes Enum.Parse throw ArgumentException, and a missing word
				// throws ArgumentOutOfRangeException, which derives from it; both are caught
				// below.
				case "key": Input.Press(Enum.Parse<KeyCode>(w[1])); return;
				case "click": Input.Click(Number(w[1]), Number(w[2])); return;
				// These four commands name an object in w[1] and go on past the switch to the
				// lookup.
				case "send": case "slide": case "move": case "show": break;
				default: Console.WriteLine("Unknown command: " + line); return;
			}
			GameObject go = Find(w[1]);
			if (go == null)
			{
				Console.WriteLine("No object at " + w[1]);
			}
			else if (w[0] == "send")
			{
				// The optional fourth word is passed as the message's string argument; without it
				// the message gets null.
				go.SendMessage(w[2], w.Count > 3 ? w[3] : null);
			}
			else if (w[0] == "slide")
			{
				go.GetComponent<Slider>().value = Number(w[2]);
				// Setting the value alone runs no handler, so the method recorded in Scenes.wires
				// for this slider is sent by name.
				if (Scenes.wires.TryGetValue(go, out (GameObject, string) wire))
				{
					wire.Item1.SendMessage(wire.Item2);
				}
			}
			else if (w[0] == "move")
			{
				go.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
			}
			else
			{
				Console.WriteLine(Show(go));
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is NullReferenceException)
		{
			Console.WriteLine("Cannot run '" + line + "': " + e.Message);
		}
	}

	/// <summary>Finds an object, active or not, by its name or its "Parent/Child" path.</summary>
	public static GameObject Find(string path)
	{
		// Roots are tried in scene order and each tree depth-first, so with duplicate names the
		// first match in that order wins.
		foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
		{
			GameObject found = Search(root.transform, path);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	static GameObject Search(Transform t, string path)
	{
		// A node is checked before its children, and the loop stops at the first child subtree
		// that holds a match.
		GameObject found = Engine.PathIs(t, path) ? t.gameObject : null;
		for (int i = 0; found == null && i < t.childCount; i++)
		{
			found = Search(t.GetChild(i), path);
		}
		return found;
	}

	static string Show(GameObject go)
	{
		string s = go.name + (go.activeInHierarchy ? ": active at " : ": inactive at ") + go.transform.position;
		Text text = go.GetComponent<Text>();
		Image image = go.GetComponent<Image>();
		Slider slider = go.GetComponent<Slider>();
		Button button = go.GetComponent<Button>();
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		Animation anim = go.GetComponent<Animation>();
		s += text == null ? "" : ", text \"" + text.text + "\" in " + text.color;
		s += image == null ? "" : ", fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + " in " + image.color;
		s += slider == null ? "" : ", value " + slider.value + " of " + slider.maxValue;
		s += button == null ? "" : ", interactable " + button.interactable;
		s += sprite == null ? "" : ", sprite in " + sprite.color;
		s += anim == null ? "" : ", playing " + (anim.playing ?? "nothing");
		return s;
	}

	/// <summary>
	/// Invariant culture makes 0.5 parse the same on every machine; a bad number throws
	/// FormatException, which Run prints.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>Splits a line into words; a word in double quotes may hold spaces.</summary>
	static List<string> Words(string line)
	{
		List<string> words = new List<string>();
		for (int i = 0; i < line.Length; i++)
		{
			if (line[i] == ' ')
			{
				continue;
			}
			// A quoted word ends at the next quote and an unquoted one at the next space, and
			// either runs to the end of the line when none follows: send "Pause Panel" SetActive
			// gives send, Pause Panel and SetActive.
			int end = line[i] == '"' ? line.IndexOf('"', i + 1) : line.IndexOf(' ', i);
			end = end < 0 ? line.Length : end;
			words.Add(line.Substring(line[i] == '"' ? i + 1 : i, end - (line[i] == '"' ? i + 1 : i)));
			// Jumping to the closing quote or the space lets the loop's i++ step past it.
			i = end;
		}
		return words;
	}
}
