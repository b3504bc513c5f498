// Test helper: a fresh game for each test, driven through the player's own commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class play {
	static readonly List<(FieldInfo f, object v)> statics = new List<(FieldInfo, object)>();
	protected readonly List<string> log = new List<string>();

	static play() {
		foreach (var t in typeof(topUI).Assembly.GetTypes())
			foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) statics.Add((f, copy(f.GetValue(null))));
	}

	static object copy(object v) {
		return v is IList list && v.GetType().IsGenericType ? Activator.CreateInstance(v.GetType(), list) : v;
	}

	/// <summary>The game's statics as they were before any test, an empty save, the log captured.</summary>
	protected play() {
		foreach (var (f, v) in statics) f.SetValue(null, copy(v));
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(1);
		Engine.log = log.Add;
		player.start("");
	}

	protected static void save(params (string key, object value)[] values) {
		foreach (var (k, v) in values) {
			if (v is int i) PlayerPrefs.SetInt(k, i);
			else if (v is float f) PlayerPrefs.SetFloat(k, f);
			else PlayerPrefs.SetString(k, (string)v);
		}
	}

	/// <summary>The HUD's scripts on the Main Camera, as in the game.</summary>
	protected const string camera = "camera=topUI,playerConfig,cameraFade";

	/// <summary>A save some way into the story, like example/save.prefs.</summary>
	protected static void town() {
		save(("story", 9), ("level", 5), ("exp", 40), ("money", 8000), ("Vit", 18), ("mood", 0f), ("daily", "1#4#12"),
			("rentDay", 5), ("weapon", "1#4#2#"), ("wear", "1#1"), ("material", "2#1#0#3#4#0#0#0#0#0#0#0#0#"),
			("drug", "3#1#0#2#1#0#"), ("buyWood", "0"), ("star", 2));
	}

	protected static void start(string scene, params string[] objects) { player.start(scene, objects); }

	protected static void run(params string[] commands) {
		foreach (var c in commands) player.command(c);
	}

	protected static IEnumerable<string> texts { get { return GUI.drawn.Select(d => d.text); } }

	protected static bool shown(string text) { return GUI.drawn.Any(d => d.text == text); }

	protected static bool showing(string start) { return GUI.drawn.Any(d => d.text.StartsWith(start)); }

	/// <summary>Clicks the middle of the control last drawn with this text.</summary>
	protected static void click(string text) {
		var found = GUI.drawn.Where(d => d.text == text).ToList();
		Assert.True(found.Count > 0, "nothing drawn with text " + text + "; drawn: " + string.Join(" | ", texts));
		var r = found[0].rect;
		player.command("click " + (r.x + r.width / 2) + " " + (r.y + r.height / 2));
	}

	/// <summary>Clicks the middle of the screen, a little at a time, until a scene loads.</summary>
	protected void clickThrough(int most = 400) {
		for (int n = 0; n < most && !log.Exists(l => l.StartsWith("scene: ")); n++) run("click 480 270", "wait 0.05");
	}

	protected bool loaded(string scene) { return log.Contains("scene: " + scene); }

	protected static T script<T>() where T : Component {
		return Engine.objects.SelectMany(o => o.Components).OfType<T>().First();
	}

	protected static int i(string key) { return PlayerPrefs.GetInt(key); }
	protected static string s(string key) { return PlayerPrefs.GetString(key); }
}
