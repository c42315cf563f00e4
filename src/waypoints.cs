using UnityEngine;

public class waypoints : MonoBehaviour {
	// The route's targets in order; only the current one is active.
	public GameObject[] targets;
	public int current;
	public static waypoints access;
	void Start () {
		access = this;
		for (int i = 0; i < targets.Length; i++) {
			targets [i].SetActive (i == current);
		}
	}

	// Past the last target nothing happens.
	public void next_target () {
		if (current < targets.Length - 1) {
			targets [current].SetActive (false);
			current++;
			targets [current].SetActive (true);
		}
	}
}
