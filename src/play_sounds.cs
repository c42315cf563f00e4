/*
 * Holds the level's six audio sources and lets other code play or stop them through the static
 * access, which Start sets, so access stays null until this behaviour's first frame has run.
 */
using UnityEngine;

public class play_sounds : MonoBehaviour {
	public AudioSource checkpoint;
	public AudioSource complete;
	public AudioSource fail;
	public AudioSource ui;
	public AudioSource click;
	public AudioSource sensor;
	public static play_sounds access;
	void Start () {
		access = this;
	}

	public void checkpoint_sound () {
		checkpoint.Play ();
	}
	public void mission_complete_sound () {
		complete.Play ();
	}
	public void mission_fail_sound () {
		fail.Play ();
	}
	public void ui_animation () {
		ui.Play ();
	}
	public void btn_clk () {
		click.Play ();
	}
	public void sense_sound_play () {
		sensor.Play ();
	}
	public void sense_sound_stop () {
		sensor.Stop ();
	}
}
