/*
 * A Player-tagged collider entering plays the checkpoint sound, moves waypoints to its next target
 * and destroys this checkpoint; an Untagged collider entering or leaving switches the sensor
 * animation and its sound on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class check_point : MonoBehaviour {
	
	void Start () {

	}

	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player")
		{
			play_sounds.access.checkpoint_sound (); 
			waypoints.access.next_target ();
			Destroy(this.gameObject);
		}
			
		if (other.gameObject.tag == "Untagged") {
			game_manager.access.start_sense ();
			play_sounds.access.sense_sound_play ();
		}
				
	}

	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Untagged") {
			game_manager.access.stop_sense ();
			play_sounds.access.sense_sound_stop ();
		}
	}
	void nxt () {
		waypoints.access.next_target ();
	}
	void des () {
	}
}
