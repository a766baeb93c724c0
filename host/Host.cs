// The start: it does the engine's part here and no more. It registers the scene list, loads scene 0,
// and plays the typed commands from standard input, each of which lets at least one frame pass.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Largest pointer move per frame in Drag, in world units, so a straight drag of 1 unit takes
	/// 10 frames.
	/// </summary>
	const float Step = 0.1f;

	public static void Main() { Run(Console.In); }

	/// <summary>Starts at scene 0 and plays the commands until they end or the game quits.</summary>
	public static void Run(TextReader input)
	{
		Boot();
		string line;
		// Reading stops as soon as Engine.quit is set, so lines after a quit are never read.
		while (!Engine.quit && (line = input.ReadLine()) != null)
			Command(line);
	}

	internal static void Boot()
	{
		// Scenes must be registered first, because Engine.Boot loads scene 0 at once and looks it
		// up in Engine.scenes.
		Scenes.Register();
		Engine.Boot();
	}

	internal static void Command(string line)
	{
		// A null separator array splits on any whitespace, and the empty entries from repeated
		// spaces are dropped, so "tap  BtnPlay" gives two words.
		var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return;
		// Arguments start at the third word, and a word that is not a number becomes NaN, which
		// the branches below reject; "drag Spoon 1 -0.5" gives {1, -0.5}.
		var numbers = words.Skip(2).Select(Number).ToArray();
		KeyCode key;
		// Each verb needs its exact word count, and drag needs a name followed by whole X Y pairs,
		// so an even count of at least 4; any other line falls through to the usage message.
		if (words[0] == "tap" && words.Length == 2)
			Press(words[1], 1);
		else if (words[0] == "hold" && words.Length == 3 && !float.IsNaN(numbers[0]))
			Press(words[1], Frames(numbers[0]));
		else if (words[0] == "drag" && words.Length >= 4 && words.Length % 2 == 0 && !numbers.Any(float.IsNaN))
			Drag(words[1], numbers);
		else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key))
		{
			// The key is down only during the next frame, because Engine.Frame clears Input.down,
			// and clearing held afterwards releases it after that one frame.
			Input.Press(key);
			Engine.Frame();
			Input.held.Clear();
		}
		else if (words[0] == "wait" && words.Length == 2 && !float.IsNaN(Number(words[1])))
			Pass(Frames(Number(words[1])));
		else if (words[0] == "look" && words.Length == 2)
		{
			Look(words[1]);
			Engine.Frame();
		}
		else
		{
			Console.WriteLine("what? tap NAME | hold NAME SECONDS | drag NAME X Y [X Y]... | key Escape | wait SECONDS | look NAME");
			Engine.Frame();
		}
	}

	static float Number(string word)
	{
		float value;
		// The invariant culture keeps "0.5" a decimal whatever the machine's locale; a failed
		// parse gives NaN, which callers test for.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : float.NaN;
	}

	/// <summary>
	/// Converts at 60 frames a second, rounded, and never gives fewer than 1: 0.5 s gives 30 frames
	/// and 0.001 s gives 1.
	/// </summary>
	static int Frames(float seconds) { return Math.Max(1, (int)Math.Round(seconds * 60)); }

	static void Pass(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
	}

	/// <summary>A touch reaches only an active object with a BoxCollider that stands on the screen.</summary>
	static GameObject Reach(string name)
	{
		var target = GameObject.Find(name);
		// Find sees only objects active in the whole hierarchy, and the screen spans x -5.5 to 5.5
		// and y -3.5 to 3.5, so NextBtn waiting at x 10 is refused as off the screen; a refused
		// touch still passes a frame.
		string why = target == null ? "is not active in this scene"
			: target.GetComponent<BoxCollider>() == null ? "has no collider"
			: Math.Abs(target.transform.position.x) > 5.5f || Math.Abs(target.transform.position.y) > 3.5f
				? "is off the screen at " + Show(target.transform.position) : null;
		if (why == null)
			return target;
		Console.WriteLine(name + " " + why);
		Engine.Frame();
		return null;
	}

	static void Press(string name, int frames)
	{
		var target = Reach(name);
		if (target == null)
			return;
		Input.mousePosition = target.transform.position;
		Engine.Pointer(target, "OnMouseDown");
		// A press spends frames + 1 frames, one for each held frame and one for the release, so a
		// tap lasts 2.
		for (int i = 0; i < frames && !Engine.quit; i++)
			Hold(target);
		Release(target);
	}

	static void Hold(GameObject target)
	{
		Engine.Pointer(target, "OnMouseDrag");
		Engine.Frame();
	}

	static void Release(GameObject target)
	{
		Engine.Pointer(target, "OnMouseUp");
		Engine.Frame();
	}

	/// <summary>Presses where the object stands and moves the pointer through each point, at most
	/// 0.1 units a frame.</summary>
	static void Drag(string name, float[] points)
	{
		var target = Reach(name);
		if (target == null)
			return;
		Input.mousePosition = target.transform.position;
		Engine.Pointer(target, "OnMouseDown");
		for (int i = 0; i < points.Length && !Engine.quit; i += 2)
		{
			// The pointer keeps its z, and only x and y move.
			var to = new Vector3(points[i], points[i + 1], Input.mousePosition.z);
			for (var way = to - Input.mousePosition; way.x != 0 || way.y != 0; way = to - Input.mousePosition)
			{
				float length = (float)Math.Sqrt(way.x * way.x + way.y * way.y);
				// When the rest of the way is at most Step, the pointer snaps exactly onto the
				// point, which ends the loop; going from x 0 to x 0.25 it stands at 0.1, then 0.2,
				// then 0.25, taking three frames.
				Input.mousePosition = length <= Step ? to
					: Input.mousePosition + new Vector3(way.x * Step / length, way.y * Step / length);
				Hold(target);
			}
		}
		Release(target);
	}

	static void Look(string name)
	{
		// Unlike Reach, this also finds inactive and off-screen objects, and it passes no frame
		// itself.
		var target = Engine.objects.FirstOrDefault(o => o.name == name);
		if (target == null)
		{
			Console.WriteLine(name + " is not in this scene");
			return;
		}
		var t = target.transform;
		string line = name + ": active " + target.activeSelf + ", position " + Show(t.position) + ", scale "
			+ Show(t.localScale) + ", angle " + Show(t.eulerAngles.z);
		var sprite = target.GetComponent<tk2dSprite>();
		if (sprite != null)
			line += ", sprite \"" + sprite.spriteName + "\", alpha " + Show(sprite.color.a);
		var text = target.GetComponent<tk2dTextMesh>();
		if (text != null)
			line += ", text \"" + text.text + "\"";
		Console.WriteLine(line);
	}

	/// <summary>
	/// Shows at most two decimals, so 0.4236 becomes 0.42 and 1 stays 1.
	/// </summary>
	static string Show(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }

	static string Show(Vector3 value) { return "(" + Show(value.x) + ", " + Show(value.y) + ")"; }
}
