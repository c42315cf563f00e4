// The start: does Unity's part for the level. It builds the level scene from the real classes, as
// the scene file would, and feeds it the player's events typed on standard input, one a line.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program {
	/// <summary>
	/// Set by step at the first non-pref line; once false again, the next such line loads the scene
	/// anew, which clears every object and pending timer.
	/// </summary>
	public static bool loaded;

	public static void Main () {
		string line;
		// Runs until standard input ends; each status line prints after whatever the event itself
		// printed.
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine (step (line));
		}
	}

	/// <summary>
	/// Each call makes its own GameObject, which the constructor appends to Engine.objects, so find
	/// can reach every part by name.
	/// </summary>
	static T add<T> (string name) where T : Component, new() {
		return new GameObject (name).AddComponent<T> ();
	}

	// Build index 2 is the level; 1 is the menu, which is not part of this project.
	static void build (int index) {
		// Engine.load has already cleared the objects, so any other index leaves an empty scene
		// and status shows just its first four fields.
		if (index != 2) {
			Console.WriteLine ("scene " + index + " is the menu, not part of this project");
			return;
		}
		// Objects go into Engine.objects in this order, and frame runs Start and Update in that
		// order too.
		var manager = add<game_manager> ("manager");
		manager.level_complete = new GameObject ("complete panel");
		manager.level_fail = new GameObject ("fail panel");
		manager.level_pause = new GameObject ("pause panel");
		manager.hits = add<Text> ("hits");
		manager.lvl_rew = add<Text> ("lvl_rew");
		manager.area = add<Text> ("area");
		manager.sensor = add<Animator> ("sensor");
		manager.double_cash = add<Button> ("double_cash");
		manager.free_hit = add<Button> ("free_hit");
		var sounds = add<play_sounds> ("sounds");
		sounds.checkpoint = add<AudioSource> ("checkpoint sound");
		sounds.complete = add<AudioSource> ("complete sound");
		sounds.fail = add<AudioSource> ("fail sound");
		sounds.ui = add<AudioSource> ("ui sound");
		sounds.click = add<AudioSource> ("click sound");
		sounds.sensor = add<AudioSource> ("sensor sound");
		add<waypoints> ("route").targets = new[] { add<check_point> ("cp1").gameObject, add<check_point> ("cp2").gameObject };
		add<parking> ("lot");
		add<ParkingGate> ("gate");
		add<ParkingArrowZone> ("arrow").arrow = new GameObject ("arrow sign");
		add<ParkingBay> ("bay");
		add<ParkingSpot> ("spot");
		// Unity gives an unassigned array field an empty array.
		add<lighter> ("lights").lite = new my_lights [0];
		add<my_lights> ("lamp1").gameObject.AddComponent<Light> ();
		add<my_lights> ("lamp2").gameObject.AddComponent<Light> ();
		var hand = add<Image> ("hand").gameObject.AddComponent<SpriteAnimator> ();
		hand.speed = 0.25f;
		hand.frames = new[] { new Sprite { name = "frame0" }, new Sprite { name = "frame1" }, new Sprite { name = "frame2" } };
		// The car is the default collider for enter and exit; the wall is an untagged one.
		add<Collider> ("car").gameObject.tag = "Player";
		add<Collider> ("wall");
	}

	static GameObject find (string name) {
		// First match in creation order, inactive objects included; null if none.
		return Engine.objects.Find (o => o.name == name);
	}

	// One typed event; the level is loaded at the first line that is not a pref.
	public static string step (string line) {
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A value that parses as an int is stored as one, so pref level 20 is an int while pref
		// audio true is a string; GetInt on a string-stored key reads 0.
		if (w.Length == 3 && w [0] == "pref") {
			if (int.TryParse (w [2], out int number)) {
				PlayerPrefs.SetInt (w [1], number);
			} else {
				PlayerPrefs.SetString (w [1], w [2]);
			}
			return "pref " + w [1] + " = " + w [2];
		}
		// The extra frame runs every Start before the first event applies, and advances the clock
		// by 0.02 times timeScale.
		if (!loaded) {
			loaded = true;
			Engine.build = build;
			SceneManager.LoadScene (2);
			Engine.frame ();
		}
		if (w.Length == 2 && w [0] == "gear" && int.TryParse (w [1], out int gear)) {
			RCC_UIDashboardButton.gearDirection = gear;
		} else if (w.Length == 2 && w [0] == "wait" && float.TryParse (w [1], out float seconds)) {
			// Runs seconds divided by 0.02 frames, rounded, so wait 1 is 50 frames and wait 0 runs
			// none.
			Engine.run (seconds);
		} else if (w.Length >= 2 && (w [0] == "enter" || w [0] == "exit")) {
			var trigger = find (w [1]);
			// A third word names the collider's object, else the tagged car; an object without a
			// Collider counts as missing.
			var collider = find (w.Length == 3 ? w [2] : "car")?.GetComponent<Collider> ();
			if (trigger == null || collider == null) {
				return "no trigger " + w [1] + " or collider in the scene";
			}
			// SendMessage skips an inactive object, so a hidden trigger gets nothing, yet the
			// status still prints.
			trigger.SendMessage (w [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", collider);
		} else if (w.Length == 3 && w [0] == "send") {
			var target = find (w [1]);
			if (target == null) {
				return "no object " + w [1] + " in the scene";
			}
			target.SendMessage (w [2]);
		} else {
			return "unknown line: " + line;
		}
		// One more frame after each event lets timers due within that frame fire before status
		// reads the scene.
		Engine.frame ();
		return status ();
	}

	public static string status () {
		var s = "scene " + SceneManager.GetActiveScene ().buildIndex + " | time " + Time.timeScale + " | volume " + AudioListener.volume + " | cash " + PlayerPrefs.GetInt ("player_cash");
		var manager = find ("manager")?.GetComponent<game_manager> ();
		if (manager == null) {
			return s;
		}
		// The first active of complete, fail and pause, in that order, names the panel.
		var panel = manager.level_complete.activeSelf ? "complete" : manager.level_fail.activeSelf ? "fail" : manager.level_pause.activeSelf ? "pause" : "none";
		var route = find ("route").GetComponent<waypoints> ();
		var lamp = find ("lamp1").GetComponent<Light> ();
		return s + " | hits " + manager.hits.text + " | area " + manager.area.text + " | lvl_rew " + manager.lvl_rew.text + " | panel " + panel
			+ " | sensor " + manager.sensor.GetBool ("sensor") + " | target " + route.targets [route.current].name
			+ " | lamp " + lamp.enabled + " " + lamp.intensity + " " + (lamp.color == Color.red ? "red" : "white")
			+ " | hand " + find ("hand").GetComponent<Image> ().sprite.name
			+ " | double_cash " + manager.double_cash.interactable + " | free_hit " + manager.free_hit.interactable;
	}
}
