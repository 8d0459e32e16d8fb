// Stand-in for the engine's player (the host program): builds Scene_Splash and runs frames of 1/30 s
// driven by typed commands: wait S, tap NAME, swipe NAME, key escape, screen, quit.
using System;
using System.Globalization;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public static class Player
	{
		public static void Main(string[] args)
		{
			Console.OutputEncoding = new UTF8Encoding(false);
			Console.InputEncoding = new UTF8Encoding(false);
			Start();
			string line;
			while (!Engine.quit && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line == "" || line.StartsWith("#")) continue;
				Engine.Print("> " + line);
				if (line == "quit") break;
				if (!Run(line)) Engine.Print("unknown command: " + line);
			}
		}

		public static void Start()
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			Engine.Reset();
			SceneLoader.LoadScene("Scene_Splash");
		}

		// Runs one typed command; false when it is not one.
		public static bool Run(string line)
		{
			string[] parts = line.Split(new[] { ' ' }, 2);
			string arg = parts.Length > 1 ? parts[1].Trim() : "";
			switch (parts[0])
			{
				case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); return true;
				case "tap": Tap(arg); return true;
				case "swipe": Swipe(arg); return true;
				case "key": Key(arg); return true;
				case "screen": Engine.Print(Screen()); return true;
			}
			return false;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !Engine.quit; i++)
			{
				Engine.Frame();
				Input.down = Input.up = false;
				Input.keyUp = KeyCode.None;
			}
		}

		public static void Wait(float seconds) { Frames((int)Math.Round(seconds / Engine.FrameTime)); }

		static Vector3? PointOf(string name)
		{
			GameObject go = GameObject.Find(name);
			Camera cam = Camera.main;
			if (go == null || cam == null) { Engine.Print("no active object " + name); return null; }
			BoxCollider box = go.GetComponent<BoxCollider>();
			Vector3 at = cam.WorldToScreenPoint(go.transform.position);
			if (at.x < 0 || at.y < 0 || at.x > UnityEngine.Screen.width || at.y > UnityEngine.Screen.height) { Engine.Print(name + " is off screen"); return null; }
			if (box == null) return at;
			// As a user taps what shows: a point where no other box lies nearer than 0.01 beyond this enabled one (the game
			// takes every visitor so met, the last one winning), else one where this box is the nearest, else the centre.
			Vector3? front = null;
			for (int i = 0; i < 81 && box.enabled; i++)
			{
				Vector3 local = box.center + Vector3.Scale(box.size, new Vector3((i % 9 + 4) % 9 * 0.1f - 0.4f, (i / 9 + 4) % 9 * 0.1f - 0.4f, 0));
				Vector3 p = cam.WorldToScreenPoint(go.transform.TransformPoint(local));
				Ray ray = cam.ScreenPointToRay(p);
				RaycastHit hit, other;
				if (!box.Raycast(ray, out hit, float.PositiveInfinity)) continue;
				box.enabled = false;
				bool any = Physics.Raycast(ray, out other, float.PositiveInfinity);
				box.enabled = true;
				if (!any || other.distance >= hit.distance + 0.01f) return p;
				if (front == null && other.distance >= hit.distance) front = p;
			}
			return front ?? cam.WorldToScreenPoint(go.transform.TransformPoint(box.center));
		}

		public static void Tap(string name) { Press(name, 0); }

		// Swipe: press on the object, drag 300 pixels up over five frames, release.
		public static void Swipe(string name) { Press(name, 5); }

		static void Press(string name, int dragFrames)
		{
			Vector3? p = PointOf(name);
			if (p == null) return;
			Input.mousePosition = p.Value;
			Input.down = Input.held = true;
			Frames(1);
			for (int i = 0; i < dragFrames; i++)
			{
				Input.mousePosition += new Vector3(0, 300 / dragFrames, 0);
				Frames(1);
			}
			Input.held = false;
			Input.up = true;
			Frames(1);
		}

		public static void Key(string name)
		{
			if (name != "escape") { Engine.Print("unknown key " + name); return; }
			Input.keyUp = KeyCode.Escape;
			Frames(1);
		}

		// The renderer stand-in: each active object that shows something, or else has an enabled collider (a button), with its path.
		public static string Screen()
		{
			StringBuilder sb = new StringBuilder("screen:");
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.transform.parent == null) Show(go, go.name, sb);
			return sb.ToString();
		}

		static void Show(GameObject go, string path, StringBuilder sb)
		{
			if (!go.activeSelf || go.destroyed) return;
			bool shows = false;
			foreach (Component c in go.components)
			{
				IScreenShow shown = c as IScreenShow;
				string text = shown == null ? null : shown.ScreenText;
				if (text != null) sb.Append("\n  ").Append(path).Append(": ").Append(text);
				shows |= text != null;
			}
			Collider col = go.GetComponent<Collider>();
			if (!shows && col != null && col.enabled) sb.Append("\n  ").Append(path).Append(": button");
			foreach (Transform child in go.transform.children.ToArray()) Show(child.gameObject, path + "/" + child.name, sb);
		}
	}
}
