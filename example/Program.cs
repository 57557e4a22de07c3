// The host's part, as a short console program: plays scenes as the Unity player would, one step
// per argument, with one frame after each step, then prints the scene.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Optional button before the first colon, target up to the last dot, an identifier as method
	/// and an optional integer in brackets: "b:obj.frame(2)" taps b to send frame(2) to obj.
	/// </summary>
	static readonly Regex message = new Regex(@"^(?:(?<button>[^:]+):)?(?<target>.+)\.(?<method>[A-Za-z_]\w*)(?:\((?<value>-?\d+)\))?$");

	static void Main(string[] steps)
	{
		Host.EmptyScene();
		foreach (string step in steps)
		{
			Console.WriteLine("> " + step);
			Step(step);
			Host.Run(0.02f);
		}
		Console.WriteLine();
		foreach (string line in Host.Describe()) Console.WriteLine(line);
		Console.WriteLine();
		foreach (FieldInfo field in typeof(GameManager).GetFields())
		{
			object value = field.GetValue(GameManager.Instance);
			// An int[] prints its items joined by commas; a null value prints as nothing.
			Console.WriteLine("GameManager." + field.Name + " = " + (value is int[] picks ? string.Join(", ", picks) : value));
		}
		Console.WriteLine("LoadingScene.SceneNumber = " + LoadingScene.SceneNumber);
		Console.WriteLine("level loaded: " + (Host.LoadedLevel ?? "none"));
	}

	static void Step(string step)
	{
		float seconds;
		Match m = message.Match(step);
		string[] pair = step.Split('=', '>', '+', '#');
		// Invariant culture reads "1.5" as seconds whatever the machine's locale.
		if (float.TryParse(step, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Host.Run(seconds);
		else if (step.StartsWith("key:") && Enum.TryParse(step.Substring(4), out KeyCode key))
			Host.Key(key);
		else if (pair.Length == 2 && step.Contains('='))
		{
			Type script = typeof(GameManager).Assembly.GetType(pair[1]);
			if (script == null || !script.IsSubclassOf(typeof(MonoBehaviour))) Console.WriteLine("no script named " + pair[1]);
			else Host.Place(pair[0], script);
		}
		else if (pair.Length == 2 && step.Contains('>'))
		{
			if (!Host.Drop(pair[0], pair[1])) Console.WriteLine(pair[0] + " has no enabled Drag: nothing was dragged");
		}
		else if (pair.Length == 2 && step.Contains('+'))
		{
			if (!Host.Contact(pair[0], pair[1])) Console.WriteLine("a collider is missing or off: no contact");
		}
		else if (pair.Length == 2 && step.Contains('#'))
			GameObject.Find(pair[0]).tag = pair[1];
		else if (m.Success)
		{
			object value = m.Groups["value"].Success ? (object)int.Parse(m.Groups["value"].Value) : null;
			if (!m.Groups["button"].Success) GameObject.Find(m.Groups["target"].Value).SendMessage(m.Groups["method"].Value, value);
			else if (!Host.Press(m.Groups["button"].Value, m.Groups["target"].Value, m.Groups["method"].Value, value))
				Console.WriteLine("the tap on " + m.Groups["button"].Value + " did nothing: its button is off or gone");
		}
		else Console.WriteLine("can't read this step; going on");
	}
}
