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

	[Fact]
	public void level_start_sets_time_audio_panels_hits_and_area () {
		play ("pref audio true", "pref level 20", "pref free_hit 2", "wait 0");
		Assert.Contains ("time 1 | volume 1 | cash 0 | hits 7 | area U | lvl_rew  | panel none", Program.status ());
		Assert.Equal (0, PlayerPrefs.GetInt ("free_hit"));
	}

	[Fact]
	public void level_start_without_audio_or_free_hit_above_level_20 () {
		play ("pref level 21", "wait 0");
		Assert.Contains ("volume 0 | cash 0 | hits 5 | area B", Program.status ());
	}

	[Fact]
	public void parking_in_all_four_zones_completes_the_level () {
		var output = play ("pref audio true", "pref level 2", "enter cp1 wall", "enter gate", "enter arrow", "enter bay", "enter spot", "wait 0.4");
		Assert.Contains ("panel none", Program.status ());
		output = play ("wait 0.2");
		Assert.Equal ("sound: click sound\nsound stops: sensor sound\nsound: complete sound\nsound: ui sound\nad: level win\n", output.Substring (0, output.IndexOf ("scene")));
		Assert.Contains ("time 1 | volume 1 | cash 11500 | hits 5 | area U | lvl_rew 11500 | panel complete", Program.status ());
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
		play ("enter gate", "enter arrow", "enter bay", "exit gate", "enter spot", "wait 2");
		Assert.Contains ("cash 0", Program.status ());
		Assert.Contains ("panel none", Program.status ());
	}

	[Fact]
	public void hits_stop_at_zero_and_fail_the_level () {
		play ("send manager hits_count");
		Assert.Contains ("hits 4 ", Program.status ());
		var output = play ("send manager hits_count", "send manager hits_count", "send manager hits_count", "send manager hits_count", "send manager hits_count");
		Assert.Contains ("hits 0 | area U | lvl_rew  | panel fail", Program.status ());
		Assert.Equal (2, output.Split ("sound: fail sound\nsound: ui sound\nad: level lose").Length - 1);
		play ("wait 1");
		Assert.Equal (0.001f, Time.timeScale);
	}

	[Fact]
	public void a_checkpoint_moves_the_route_on_and_leaves_the_scene () {
		var output = play ("enter cp1");
		Assert.StartsWith ("sound: checkpoint sound", output);
		Assert.Contains ("target cp2", Program.status ());
		Assert.Equal ("no trigger cp1 or collider in the scene", play ("enter cp1").Trim ());
		play ("enter cp2");
		Assert.Contains ("target cp2", Program.status ());
	}

	[Fact]
	public void an_untagged_collider_in_a_checkpoint_warns () {
		Assert.StartsWith ("sound: sensor sound", play ("enter cp1 wall"));
		Assert.Contains ("sensor True", Program.status ());
		Assert.StartsWith ("sound stops: sensor sound", play ("exit cp1 wall"));
		Assert.Contains ("sensor False | target cp1", Program.status ());
	}

	[Fact]
	public void pause_then_resume () {
		var output = play ("pref audio true", "send manager game_pause");
		Assert.Contains ("sound: click sound\nsound: ui sound\nad: level pause", output);
		Assert.Contains ("panel pause", Program.status ());
		play ("wait 1");
		Assert.Equal (0.001f, Time.timeScale);
		play ("send manager game_resume", "wait 6");
		Assert.Contains ("time 1 | volume 1", Program.status ());
		Assert.Contains ("panel none", Program.status ());
		play ("send manager game_pause", "send manager game_resume", "wait 6");
		Assert.Contains ("time 1 | volume 1", Program.status ());
	}

	[Fact]
	public void restart_reloads_the_level_and_menu_or_continue_leave_it () {
		play ("send manager hits_count", "send manager game_pause", "wait 1");
		Assert.StartsWith ("sound: click sound", play ("send manager game_restart"));
		Assert.Contains ("time 1 | volume 0 | cash 0 | hits 5 | area U | lvl_rew  | panel none", Program.status ());
		play ("send manager game_menu");
		Assert.Equal ("scene 1 | time 1 | volume 1 | cash 0", Program.status ());
		Program.loaded = false;
		play ("send manager game_cont");
		Assert.Equal ("true", PlayerPrefs.GetString ("from_menu"));
		Assert.Equal ("scene 1 | time 1 | volume 1 | cash 0", Program.status ());
	}

	[Fact]
	public void double_cash_credits_the_prize_once_more () {
		play ("pref level 2", "enter gate", "enter arrow", "enter bay", "enter spot", "wait 1", "send manager double_c");
		Assert.Contains ("cash 23000 | hits 5 | area U | lvl_rew 23000", Program.status ());
		Assert.Contains ("double_cash False", Program.status ());
	}

	[Fact]
	public void a_free_hit_applies_to_the_next_level_load_only () {
		Assert.StartsWith ("ad: rewarded video for a free hit, watched", play ("send manager hiter"));
		Assert.Contains ("hits 5 ", Program.status ());
		Assert.Contains ("free_hit False", Program.status ());
		play ("send manager game_restart");
		Assert.Contains ("hits 6 ", Program.status ());
		play ("send manager game_restart");
		Assert.Contains ("hits 5 ", Program.status ());
	}

	[Fact]
	public void lights_follow_the_gear () {
		play ("send lights detector", "send lights OnRace");
		Assert.Contains ("lamp True 0.75 red", Program.status ());
		play ("send lights OnRace_Release");
		Assert.Contains ("lamp False 0.75 red", Program.status ());
		play ("send lights OnBrake");
		Assert.Contains ("lamp True 1 red", Program.status ());
		play ("send lights OnGear");
		Assert.Contains ("lamp False 0.75 red", Program.status ());
		play ("gear 1", "send lights OnRace", "send lights OnRace_Release", "send lights OnBrake");
		Assert.Contains ("lamp True 1 white", Program.status ());
		play ("send lights OnGear");
		Assert.Contains ("lamp True 0.75 white", Program.status ());
		Assert.True (Engine.objects.Find (o => o.name == "lamp2").GetComponent<Light> ().enabled);
	}

	[Fact]
	public void the_hand_shows_each_frame_and_wraps () {
		play ("wait 0");
		Assert.Contains ("hand frame0", Program.status ());
		play ("wait 0.25");
		Assert.Contains ("hand frame1", Program.status ());
		play ("wait 0.5");
		Assert.Contains ("hand frame0", Program.status ());
	}
}
