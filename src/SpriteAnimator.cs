/*
 * Starts one coroutine that swaps the attached Image's sprite through frames, waiting speed
 * seconds of scaled time on each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimator : MonoBehaviour {
	public float speed;
	public Sprite[] frames ;
	int i;
	// Use this for initialization
	void Start () {
		StartCoroutine (animate());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator animate () {
		while (i<= frames.Length) {
			GetComponent<Image> ().sprite = frames [i];
			yield return new WaitForSeconds (speed);
			// After the last frame the index wraps to 0, so the loop never ends.
			if (i != frames.Length - 1) {
				i++;
			} 
			else {
				i = 0;
			}
		}

	}
}
