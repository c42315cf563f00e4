/*
 * Runs one level's outcome: Start resets time, sound and panels and sets the hit budget,
 * hits_count counts down to game_fail, and a PlayerPrefs "park" flag polled in Update leads
 * through parked and park to game_complete, which pays a prize. Each end or pause panel is
 * followed one second later by time_zero, which slows time almost to a stop and schedules stop to
 * mute audio; game_resume cancels both. Other classes reach it through the static access set in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class game_manager : MonoBehaviour {
    public GameObject level_complete;
    public GameObject level_fail;
    public GameObject level_pause;
    public static int hits_left;
    public Text hits;
    public Text lvl_rew;
    public Text area;
    public static int prize;
    public Animator sensor;
	public Button double_cash;
	public Button free_hit;
	public static game_manager access;
    // Use this for initialization
    void Start () {
		// time_zero leaves timeScale at 0.001, so each level load restores normal speed first.
		Time.timeScale = 1.0f;
		audio();
		access = this;
		level_complete.SetActive (false);
		level_fail.SetActive (false);
		level_pause.SetActive (false);
		hits_left = 5;
		// The stored bonus is added once and cleared, so it applies to a single level; after hit_c
		// stores 1, the next level starts with 6 hits.
		if (PlayerPrefs.GetInt ("free_hit") > 0) {
			hits_left += PlayerPrefs.GetInt ("free_hit");
			PlayerPrefs.SetInt ("free_hit",0);
		}
		hits.text = hits_left.ToString ();
        // Levels up to 20 show "U", later ones "B".
        if (PlayerPrefs.GetInt("level") <= 20)
        {
            area.text = "U";
        }
        else
        {
            area.text = "B";
        }
    }

    // Update is called once per frame
    void Update ()
	{
		// The flag is cleared before parked runs, so each setting of "park" triggers one
		// completion attempt.
		if(PlayerPrefs.GetString ("park") == "true"){
			PlayerPrefs.SetString ("park", "false");
			parked();
		}
    }
    public void game_complete() {
        play_sounds.access.sense_sound_stop();
        play_sounds.access.mission_complete_sound();
        play_sounds.access.ui_animation();
		level_complete.SetActive(true);
		prize = 0;
		PlayerPrefs.SetString ("level_" + PlayerPrefs.GetInt ("level").ToString () + "_status", "true");
		// With 3 hits left on level 2: (3*500 + 2*3*100) = 2100, times 3 is 6300, plus 1000 gives
		// 7300.
		prize = ((hits_left * 500)+(PlayerPrefs.GetInt("level")*hits_left*100))*3+1000;
		lvl_rew.text = prize.ToString();
		PlayerPrefs.SetInt("player_cash", PlayerPrefs.GetInt("player_cash")+prize);
		// Time slows one second after the panel appears.
		Invoke ("time_zero", 1.0f);
		AdsManager.defaultManager.Game_Win_Ad();
	}
    public void game_fail() {

        play_sounds.access.sense_sound_stop();
        play_sounds.access.mission_fail_sound();
        play_sounds.access.ui_animation();
		level_fail.SetActive(true);
		Invoke ("time_zero", 1.0f);
		AdsManager.defaultManager.Game_Loose_Ad();
	}
    public void game_pause() {
        play_sounds.access.sense_sound_stop();
        play_sounds.access.btn_clk();
        play_sounds.access.ui_animation();
        level_pause.SetActive(true);
		Invoke ("time_zero", 1.0f);
		AdsManager.defaultManager.level_pause_ad();
	}
    public void game_resume() {
		// The pause's pending slow-down and mute would undo the resume.
		CancelInvoke ("time_zero");
		CancelInvoke ("stop");
		Time.timeScale = 1.0f;
		audio();
        play_sounds.access.btn_clk();
        level_pause.SetActive(false);
	}
    public void game_restart() {
		Time.timeScale = 1.0f;
        play_sounds.access.btn_clk();
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}
	public void game_menu() {
		Time.timeScale = 1.0f;
		AudioListener.volume = 1;
		play_sounds.access.btn_clk();
		// Both menu paths reset time and volume, since a level end or pause may have left them at
		// 0.001 and 0; game_cont also sets the "from_menu" flag before loading scene 1.
		SceneManager.LoadScene (1);
	}
	public void game_cont() {
		Time.timeScale = 1.0f;
		AudioListener.volume = 1;
		play_sounds.access.btn_clk();
		PlayerPrefs.SetString ("from_menu", "true");
		SceneManager.LoadScene (1);
	}
	public void hits_count() {
		hits_left--;
		hits.text = hits_left.ToString ();
		// Clamped at 0; game_fail runs once, on the hit that shows the fail panel.
		if (hits_left < 1) {
			hits_left = 0;
			hits.text = hits_left.ToString ();
			if (!level_fail.activeSelf) {
				game_fail ();
			}
		}
	}
	public void start_sense() {
        sensor.SetBool("sensor", true);
	}
	public void stop_sense() {
        sensor.SetBool("sensor", false);
	}
	public void parked() {
		// Completion follows half a second after the park flag is seen.
		Invoke ("park", 0.5f);
	}
	void park() {
		// A second parking before time slows must not complete and pay the level again.
		if (level_complete.activeSelf) {
			return;
		}
		play_sounds.access.btn_clk();
		game_complete();
	}
	public void hiter() {
		AdsManager.defaultManager.free_hit ();
	}
	/// <summary>
	/// Recomputes the same prize and adds it to player_cash a second time, so the total paid equals
	/// the shown prize*2; disabling the button keeps it to one use.
	/// </summary>
	public void double_c() {
		double_cash.interactable = false;
		prize = 0;
		prize = ((hits_left * 500)+(PlayerPrefs.GetInt("level")*hits_left*100))*3+1000;
		lvl_rew.text = (prize * 2).ToString();
		PlayerPrefs.SetInt("player_cash", PlayerPrefs.GetInt("player_cash")+prize);
	}
	public void hit_c() {
		free_hit.interactable = false;
		// Read and cleared by Start on the next level load.
		PlayerPrefs.SetInt ("free_hit", 1);
	}
	void time_zero() {
		// Invoke counts scaled time, so the delay is scaled too: the stop falls 5 real seconds later.
		Time.timeScale = 0.001f;
		Invoke ("stop", 5.0f * Time.timeScale);
	}
	/// <summary>
	/// Any value other than "true", including a missing key, mutes.
	/// </summary>
	void audio() {
		if (PlayerPrefs.GetString ("audio") == "true") {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}
	}
	/// <summary>
	/// Runs about 5 real seconds after time_zero; game_resume cancels it and restores volume
	/// through audio.
	/// </summary>
	void stop () {
		AudioListener.volume = 0;
	}
}
