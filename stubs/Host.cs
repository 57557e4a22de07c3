// Stand-in for the host's part of Unity's player (loading a scene's objects, taps, drags, contacts,
// keys and time passing), used by the example and the tests. Not part of any engine API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>The level the last LoadLevel loaded (a name or a build index), or null.</summary>
	public static string LoadedLevel { get { return Runtime.loadedLevel; } }

	/// <summary>Every line the scripts and the stand-in printed since the empty scene.</summary>
	public static List<string> Printed { get { return Runtime.printed; } }

	/// <summary>Starts from an empty scene at time 0, with nothing kept, pending or held.</summary>
	public static void EmptyScene()
	{
		Runtime.objects.Clear();
		Runtime.pendingStarts.Clear();
		Runtime.coroutines.Clear();
		Runtime.printed.Clear();
		Runtime.frames = 0;
		Runtime.pendingLevel = Runtime.loadedLevel = null;
		Input.held.Clear();
	}

	/// <summary>Attaches a script to the named object and fills its empty inspector fields with blank
	/// placeholders, as a scene file would; Awake runs now and Start before the next frame's Updates.</summary>
	public static MonoBehaviour Place(string objectName, Type script)
	{
		return (MonoBehaviour)GameObject.Find(objectName).AddComponent(script, c =>
		{
			foreach (FieldInfo field in script.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.GetValue(c) != null) continue;
				if (field.FieldType == typeof(AudioSource)) field.SetValue(c, new AudioSource());
				if (field.FieldType == typeof(Sprite)) field.SetValue(c, new Sprite { name = field.Name });
				if (field.FieldType == typeof(Sprite[]))
					field.SetValue(c, Enumerable.Range(1, 9).Select(i => new Sprite { name = "flower" + i }).ToArray());
				if (field.FieldType == typeof(GameObject)) field.SetValue(c, GameObject.Find(field.Name));
			}
		});
	}

	public static T Place<T>(string objectName) where T : MonoBehaviour { return (T)Place(objectName, typeof(T)); }

	/// <summary>Lets that many seconds of 0.02 s frames run.</summary>
	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Runtime.frameTime); i++) Runtime.Frame();
	}

	/// <summary>A tap on the button object: sends the message (with value, if given) to target, only
	/// while the button's tk2dButton and Button are present and enabled. False if the tap did nothing.</summary>
	public static bool Press(string button, string target, string message, object value = null)
	{
		GameObject pressed = GameObject.Find(button);
		tk2dButton tk2d = pressed.GetComponent<tk2dButton>();
		UnityEngine.UI.Button ui = pressed.GetComponent<UnityEngine.UI.Button>();
		if (tk2d == null || ui == null || !tk2d.enabled || !ui.enabled) return false;
		GameObject.Find(target).SendMessage(message, value);
		return true;
	}

	/// <summary>Drags a onto b, only while a has an enabled Drag: mouse down on a, the pointer moved
	/// over b, contact, mouse up. False if nothing could be dragged.</summary>
	public static bool Drop(string a, string b)
	{
		GameObject dragged = GameObject.Find(a), over = GameObject.Find(b);
		Behaviour drag = dragged.components.OfType<Behaviour>().FirstOrDefault(c => c.GetType().Name == "Drag");
		if (drag == null || !drag.enabled) return false;
		Input.mousePosition = dragged.transform.position;
		dragged.SendMessage("OnMouseDown");
		Input.mousePosition = over.transform.position;
		dragged.SendMessage("OnMouseDrag");
		Contact(a, b);
		dragged.SendMessage("OnMouseUp");
		return true;
	}

	/// <summary>a's collider touches b's: both get OnTriggerEnter with the other's collider, when both
	/// colliders are present and enabled. False if there was no contact.</summary>
	public static bool Contact(string a, string b)
	{
		GameObject first = GameObject.Find(a), second = GameObject.Find(b);
		Collider ca = first.GetComponent<Collider>(), cb = second.GetComponent<Collider>();
		if (ca == null || cb == null || !ca.enabled || !cb.enabled) return false;
		second.SendMessage("OnTriggerEnter", ca);
		first.SendMessage("OnTriggerEnter", cb);
		return true;
	}

	/// <summary>Holds a key for one frame.</summary>
	public static void Key(KeyCode key)
	{
		Input.held.Add(key);
		Runtime.Frame();
		Input.held.Remove(key);
	}

	/// <summary>Each object of the scene with its position, parent and the state of its components.</summary>
	public static IEnumerable<string> Describe()
	{
		foreach (GameObject go in Runtime.objects)
		{
			Transform t = go.transform;
			string parent = t.parent == null ? "" : " parent " + t.parent.name;
			string parts = string.Join(", ", go.components.Where(c => !(c is Transform)).Select(State));
			yield return go.name + (go.activeSelf ? "" : " (inactive)") + " at " + t.position + parent + ": " + parts;
		}
	}

	static string State(Component c)
	{
		string type = c.GetType().Name;
		switch (c)
		{
			case SpriteRenderer r: return type + (r.enabled ? "" : " off") + " order " + r.sortingOrder + (r.sprite == null ? "" : " " + r.sprite.name);
			case ParticleSystem p: return type + (p.isPlaying ? " playing" : "");
			case AudioSource s: return type + (s.isPlaying ? " playing" : "") + (s.enabled ? "" : " off");
			case Behaviour b: return type + (b.enabled ? "" : " off");
			case Collider k: return type + (k.enabled ? "" : " off");
			default: return type;
		}
	}
}
