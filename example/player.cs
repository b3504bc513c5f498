// The player: the host's part of the engine and no more. It makes the objects named on its command line
// with their scripts, fills the Inspector references left unset with blank placeholders, runs the frames
// and takes one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class player {
	// Inspector arrays get this many placeholders, more than any index the scripts read.
	const int arraySize = 16;
	/// <summary>
	/// Script names on the command line and in set are looked up as type names in the assembly that
	/// holds topUI, so a script inside a namespace needs its full name.
	/// </summary>
	static readonly Assembly game = typeof(topUI).Assembly;
	/// <summary>
	/// Pairs put in touch by collide. Every frame both sides get OnCollisionStay2D until part
	/// removes the pair, and start empties the list.
	/// </summary>
	static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();
	/// <summary>
	/// Null unless --prefs is given. When set, the prefs are loaded before the scene starts and
	/// written back once the command loop ends, however it ends.
	/// </summary>
	public static string prefsFile;

	public static int Main(string[] args) {
		string scene = "";
		var objects = new List<string>();
		for (int i = 0; i < args.Length; i++) {
			// A flag takes the next argument as its value and skips it. "--scene battle a=S1,S2
			// S3" opens battle with two objects.
			if (args[i] == "--scene") scene = args[++i];
			else if (args[i] == "--prefs") prefsFile = args[++i];
			else objects.Add(args[i]);
		}
		if (prefsFile != null) PlayerPrefs.Load(prefsFile);
		start(scene, objects.ToArray());
		string line;
		// The loop ends at the end of input, on quit, or once a script has called
		// Application.Quit.
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			if (!command(line)) break;
		}
		if (prefsFile != null) PlayerPrefs.Save(prefsFile);
		return 0;
	}

	/// <summary>Opens the scene with the named objects, as the engine opens a scene file.</summary>
	public static void start(string scene, params string[] objects) {
		// The build's scene list: the scripts name index 7 as the battle scene (playerConfig.getBattle).
		Application.levels = new string[26];
		// Only index 7 has a name here, so LoadLevel with any other index loads a scene named by
		// the number itself.
		Application.levels[7] = "battle";
		// Cleared before the reset so that no pair keeps objects of the old scene. The reset then
		// makes the Main Camera before add runs, which the name camera needs.
		contacts.Clear();
		Engine.Reset(scene);
		add(objects);
	}

	/// <summary>Each OBJECT is [name=]Script[,Script...], tagged with its name (the tags the scripts
	/// compare: Player, material, no_road); the name camera puts the scripts on the Main Camera.</summary>
	public static void add(params string[] objects) {
		foreach (var spec in objects) {
			var parts = spec.Split('=');
			var scripts = parts[parts.Length - 1].Split(',');
			// With an '=' the name is what comes before the first one and the scripts follow the
			// last. "hero=A,B" gives object hero with A and B, and "A" alone gives object A with
			// script A.
			string name = parts.Length > 1 ? parts[0] : scripts[0];
			// An existing object of that name gets the scripts added to it, and only a new one is
			// tagged.
			var go = name == "camera" ? Camera.main.gameObject : Engine.Find(name) ?? new GameObject(name) { tag = name };
			foreach (var script in scripts) {
				var type = game.GetType(script) ?? throw new ArgumentException("no script " + script);
				// Filled before the next frame runs Awake, so the scripts already see their
				// references there.
				fill(go.AddComponent(type));
			}
		}
	}

	static bool reference(Type t) {
		return t == typeof(GameObject) || t == typeof(Transform) || t == typeof(Texture) || t == typeof(Texture2D)
			|| t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(GUISkin);
	}

	static UnityEngine.Object placeholder(Type t, string name) {
		// A live object with the field's name is reused, so two scripts with the same field name
		// share one object. A new one joins the scene untagged.
		if (t == typeof(GameObject)) return Engine.Find(name) ?? new GameObject(name);
		if (t == typeof(Transform)) return (Engine.Find(name) ?? new GameObject(name)).transform;
		// Any other asset is a blank instance named after the field, which is what show and the
		// GUI record print.
		var asset = (UnityEngine.Object)Activator.CreateInstance(t);
		asset.name = name;
		return asset;
	}

	/// <summary>Inspector references left unset get blank placeholders named after the field, strings "".</summary>
	static void fill(Component script) {
		foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			// Values already set are kept. Fields of value types are never null, so numbers keep
			// their initial values.
			if (f.GetValue(script) != null) continue;
			if (f.FieldType == typeof(string)) f.SetValue(script, "");
			else if (reference(f.FieldType)) f.SetValue(script, placeholder(f.FieldType, f.Name));
			else if (f.FieldType.IsArray && reference(f.FieldType.GetElementType())) {
				var array = Array.CreateInstance(f.FieldType.GetElementType(), arraySize);
				// Elements are named after the field plus the index, so a field icons gets icons0
				// to icons15.
				for (int i = 0; i < arraySize; i++) array.SetValue(placeholder(f.FieldType.GetElementType(), f.Name + i), i);
				f.SetValue(script, array);
			}
		}
	}

	static void frames(float seconds) {
		// Seconds become whole frames of 1/60 s, with at least one: 0.5 gives 30 frames and 0
		// gives one.
		int n = Math.Max(1, (int)Math.Round(seconds / Engine.frameTime));
		for (int i = 0; i < n && !Application.quitting; i++) {
			// Stay messages go out both ways before the frame's Update, so scripts see the contact
			// in that same frame.
			foreach (var (a, b) in contacts.ToList()) {
				var hit = new Collision2D { gameObject = b };
				Engine.Send(a, "OnCollisionStay2D", hit);
				Engine.Send(b, "OnCollisionStay2D", new Collision2D { gameObject = a });
			}
			Engine.Frame();
			// Frames run as fast as they can, but a request on the network takes real time.
			if (Engine.waitingOnNetwork) System.Threading.Thread.Sleep((int)(Engine.frameTime * 1000));
		}
	}

	static GameObject named(string name) {
		return Engine.Find(name) ?? throw new ArgumentException("no object " + name);
	}

	static float num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command line; false once the run should end.</summary>
	public static bool command(string line) {
		// Anything after '#' is ignored, the rest splits on any whitespace, and a blank line does
		// nothing.
		var hash = line.IndexOf('#');
		var w = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		try {
			switch (w[0]) {
			case "click":
				// Press and release fall in separate frames, so the release frame is the one where
				// GUI.Button sees GetMouseButtonUp.
				Input.SetMouse(num(w[1]), num(w[2]), true); frames(0);
				Input.SetMouse(num(w[1]), num(w[2]), false); frames(0);
				break;
			case "hold":
				Input.SetMouse(num(w[1]), num(w[2]), true); frames(num(w[3]));
				Input.SetMouse(num(w[1]), num(w[2]), false); frames(0);
				break;
			case "drag": {
				Input.SetMouse(num(w[1]), num(w[2]), true); frames(0);
				// The move takes n frames and ends on the target: "drag 0 0 60 0 0.05" gives n = 3
				// and x at 20, 40 and 60 before the release.
				int n = Math.Max(1, (int)Math.Round(num(w[5]) / Engine.frameTime));
				for (int i = 1; i <= n; i++) {
					Input.SetMouse(num(w[1]) + (num(w[3]) - num(w[1])) * i / n, num(w[2]) + (num(w[4]) - num(w[2])) * i / n, true);
					frames(0);
				}
				Input.SetMouse(num(w[3]), num(w[4]), false); frames(0);
				break;
			}
			// "key NAME down" or "key NAME up" only changes the key and runs one frame. A number
			// in that place holds the key that long, and "key NAME" alone fails on w[2] and is
			// reported as a bad command.
			case "key" when w[2] == "down" || w[2] == "up":
				Input.SetKey(w[1], w[2] == "down"); frames(0);
				break;
			case "key":
				Input.SetKey(w[1], true); frames(num(w[2]));
				Input.SetKey(w[1], false); frames(0);
				break;
			case "touch": {
				var go = named(w[1]);
				// OnMouseDown gets a frame of its own before the two up messages.
				Engine.Send(go, "OnMouseDown", null); frames(0);
				Engine.Send(go, "OnMouseUp", null);
				Engine.Send(go, "OnMouseUpAsButton", null); frames(0);
				break;
			}
			case "collide": {
				var a = named(w[1]);
				// The second object may be made here, tagged with its name, so scripts that
				// compare tags can tell what they hit.
				var b = Engine.Find(w[2]) ?? new GameObject(w[2]) { tag = w[2] };
				contacts.Add((a, b));
				Engine.Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
				Engine.Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
				frames(0);
				break;
			}
			case "part": {
				var a = named(w[1]);
				var b = named(w[2]);
				// Only the pair in the order collide gave is dropped, yet the exit messages go
				// both ways regardless.
				contacts.RemoveAll(c => c.a == a && c.b == b);
				Engine.Send(a, "OnCollisionExit2D", new Collision2D { gameObject = b });
				Engine.Send(b, "OnCollisionExit2D", new Collision2D { gameObject = a });
				frames(0);
				break;
			}
			case "wait": frames(num(w[1])); break;
			case "set": set(w[1], string.Join(" ", w.Skip(2))); break;
			case "add": add(w.Skip(1).ToArray()); break;
			case "show": show(); break;
			case "prefs": foreach (var l in PlayerPrefs.Lines()) Console.WriteLine(l); break;
			case "quit": return false;
			default: Engine.log("unknown command: " + w[0]); break;
			}
		} catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException) {
			Engine.log("bad command: " + line.Trim() + " (" + e.Message + ")");
		}
		return true;
	}

	/// <summary>set Script.field VALUE: an Inspector value on the first such script.</summary>
	static void set(string target, string value) {
		var dot = target.IndexOf('.');
		// Without a dot, Substring(0, -1) throws ArgumentOutOfRangeException, which is an
		// ArgumentException, so this too is reported as a bad command.
		var type = game.GetType(target.Substring(0, dot)) ?? throw new ArgumentException("no script " + target);
		// The first match in object order, then in component order.
		var script = Engine.objects.SelectMany(o => o.Components).FirstOrDefault(c => type.IsInstanceOfType(c))
			?? throw new ArgumentException("no object has " + type.Name);
		var f = type.GetField(target.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			?? throw new ArgumentException("no field " + target);
		object v;
		if (f.FieldType == typeof(GameObject)) v = named(value);
		else if (f.FieldType == typeof(Transform)) v = named(value).transform;
		else v = Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture);
		f.SetValue(script, v);
	}

	static void show() {
		// First the GUI records of the last frame, then one line per object with its position,
		// audio clip and volume, sprite and alpha, text, and script type names.
		foreach (var d in GUI.drawn) Console.WriteLine(d);
		foreach (var o in Engine.objects) {
			var p = o.transform.position;
			var audio = o.Components.OfType<AudioSource>().FirstOrDefault();
			var text = o.Components.OfType<GUIText>().FirstOrDefault();
			var sprite = o.Components.OfType<SpriteRenderer>().FirstOrDefault();
			Console.WriteLine("object " + o.name + " at " + p + (audio != null && audio.clip != null ? " clip " + audio.clip.name + " volume " + audio.volume : "")
				+ (sprite != null ? " sprite " + (sprite.sprite != null ? sprite.sprite.name : "none") + " alpha " + sprite.color.a : "")
				+ (text != null ? " text " + text.text : "") + " [" + string.Join(",", o.Components.Where(c => !(c is Transform)).Select(c => c.GetType().Name)) + "]");
		}
	}
}
