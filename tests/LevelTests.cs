/*
 * Runs the example host line by line and checks the status line and the printed sounds and ads
 * against what each level event should do. The constructor clears prefs, the loaded flag and the
 * gear, so each test's first non-pref line loads a fresh level scene, and prefs typed before it
 * are seen when the level starts. play captures everything written to the console, while shows
 * checks only the current status.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so no two tests run at once.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test types its lines into the example's level scene, as a player at the start would.
public class LevelTests {
	public LevelTests () {
		PlayerPrefs.DeleteAll ();
		Program.loaded = false;
		RCC_UIDashboardButton.gearDirection = 0;
	}

	// What the lines print: the stand-ins' lines and a status line an event.
	static string play (params string[] lines) {
		var output = new StringWriter ();
		Console.SetOut (output);
		foreach (var line in lines) {
			Console.WriteLine (Program.step (line));
		}
		return output.ToString ();
	}

	static void shows (string part) {
		Assert.Contains (part, Program.status ());
	}

	[Fact]
	public void level_start () {
		// Free_hit 2 before loading is expected to give 7 hits and then read 0; the restart with
		// level 21 and audio false shows 5 hits, area B and volume 0.
		play ("pref audio true", "pref level 20", "pref free_hit 2", "wait 0");
		shows ("time 1 | volume 1 | cash 0 | hits 7 | area U | lvl_rew  | panel none");
		Assert.Equal (0, PlayerPrefs.GetInt ("free_hit"));
		play ("pref audio false", "pref level 21", "send manager game_restart");
		shows ("volume 0 | cash 0 | hits 5 | area B");
	}

	[Fact]
	public void parking_completes_the_level () {
		// The wall in cp1 starts the sensor sound, which completion later stops, and leaving and
		// reentering the spot still parks; the complete panel is expected only between 0.4 and 0.6
		// s of waiting.
		play ("pref audio true", "pref level 2", "enter cp1 wall", "enter gate", "enter arrow", "enter bay", "enter spot", "exit spot", "enter spot", "wait 0.4");
		shows ("panel none");
		Assert.StartsWith ("sound: click sound\nsound stops: sensor sound\nsound: complete sound\nsound: ui sound\nad: level win\n", play ("wait 0.2"));
		shows ("cash 11500 | hits 5 | area U | lvl_rew 11500 | panel complete");
		Assert.Equal ("true", PlayerPrefs.GetString ("level_2_status"));
		play ("wait 1");
		Assert.Equal (0.001f, Time.timeScale);
		play ("wait 3.8");
		Assert.Equal (1, AudioListener.volume);
		play ("wait 1.4");
		Assert.Equal (0, AudioListener.volume);
	}

	[Fact]
	public void leaving_a_zone_before_the_fourth_completes_nothing () {
		// Leaving the gate before the spot means the four zone counts are never all 1 at once, so
		// nothing completes.
		play ("enter gate", "enter arrow", "enter bay", "exit gate", "enter spot", "wait 2");
		shows ("cash 0 | hits 5 | area U | lvl_rew  | panel none");
	}

	[Fact]
	public void hits_stop_at_zero_and_fail_the_level () {
		play ("send manager hits_count");
		shows ("hits 4 ");
		// Hits stop at 0, and splitting on the fail sequence into two parts means it printed
		// exactly once across six hits.
		var output = play ("send manager hits_count", "send manager hits_count", "send manager hits_count", "send manager hits_count", "send manager hits_count", "wait 1");
		shows ("time 0.001 | volume 0 | cash 0 | hits 0 | area U | lvl_rew  | panel fail");
		Assert.Equal (2, output.Split ("sound: fail sound\nsound: ui sound\nad: level lose").Length);
	}

	[Fact]
	public void checkpoints_move_the_route_on () {
		Assert.StartsWith ("sound: checkpoint sound", play ("enter cp1"));
		shows ("target cp2");
		// A null find for cp1 shows it has left Engine.objects after the car passed it.
		Assert.StartsWith ("no trigger cp1", play ("enter cp1"));
	}

	[Fact]
	public void an_untagged_collider_in_a_checkpoint_warns () {
		Assert.StartsWith ("sound: sensor sound", play ("enter cp1 wall"));
		shows ("sensor True");
		// Leaving stops the sound and clears sensor while the route stays on cp1.
		Assert.StartsWith ("sound stops: sensor sound", play ("exit cp1 wall"));
		shows ("sensor False | target cp1");
	}

	[Fact]
	public void pause_then_resume () {
		Assert.Contains ("sound: click sound\nsound: ui sound\nad: level pause", play ("pref audio true", "send manager game_pause"));
		play ("wait 1");
		shows ("time 0.001 | volume 1 | cash 0 | hits 5 | area U | lvl_rew  | panel pause");
		// Two pause and resume cycles, each followed by 6 s, leave time at 1 and no panel.
		play ("send manager game_resume", "wait 6", "send manager game_pause", "send manager game_resume", "wait 6");
		shows ("time 1 | volume 1 | cash 0 | hits 5 | area U | lvl_rew  | panel none");
		// Parking during a pause still completes once resumed.
		play ("enter gate", "enter arrow", "enter bay", "enter spot", "send manager game_pause", "send manager game_resume", "wait 1");
		shows ("panel complete");
	}

	[Fact]
	public void restart_menu_and_continue () {
		play ("send manager hits_count", "send manager game_pause", "wait 1");
		Assert.StartsWith ("sound: click sound", play ("send manager game_restart"));
		shows ("time 1 | volume 0 | cash 0 | hits 5 | area U | lvl_rew  | panel none");
		play ("send manager game_menu");
		// Scene 1's build adds nothing, so status stops after cash; loaded is reset so the next
		// line loads level 2 before game_cont runs.
		Assert.Equal ("scene 1 | time 1 | volume 1 | cash 0", Program.status ());
		Program.loaded = false;
		play ("send manager game_cont");
		Assert.Equal ("true", PlayerPrefs.GetString ("from_menu"));
	}

	[Fact]
	public void double_cash () {
		play ("pref level 2", "enter gate", "enter arrow", "enter bay", "enter spot", "wait 1", "send manager double_c");
		// Level 2's reward of 11500 doubled, and the button turns off.
		shows ("cash 23000 | hits 5 | area U | lvl_rew 23000");
		shows ("double_cash False");
	}

	[Fact]
	public void a_free_hit_applies_to_the_next_level_load_only () {
		// hiter goes through AdsManager.free_hit, which calls hit_c; the extra hit holds for one
		// restart only.
		Assert.StartsWith ("ad: rewarded video for a free hit, watched", play ("send manager hiter"));
		shows ("free_hit False");
		play ("send manager game_restart");
		shows ("hits 6 ");
		play ("send manager game_restart");
		shows ("hits 5 ");
	}

	[Fact]
	public void lights_follow_the_gear () {
		play ("send lights detector", "send lights OnRace");
		// 0.75 and red while racing, 1 while braking; in gear 1 the color turns white.
		shows ("lamp True 0.75 red");
		play ("send lights OnRace_Release");
		shows ("lamp False 0.75 red");
		play ("send lights OnBrake");
		shows ("lamp True 1 red");
		play ("gear 1", "send lights OnGear");
		shows ("lamp True 0.75 white");
		play ("send lights OnRace", "send lights OnRace_Release", "send lights OnBrake");
		shows ("lamp True 1 white");
	}

	[Fact]
	public void the_hand_shows_each_frame_and_wraps () {
		// Three sprites at 0.25 s each: just over 0.25 s in shows the second, and just over 0.75 s
		// falls in the fourth period, which wraps to frame0.
		play ("wait 0.25");
		shows ("hand frame1");
		play ("wait 0.5");
		shows ("hand frame0");
	}
}
