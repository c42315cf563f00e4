using UnityEngine;

// Marks a car lamp for lighter.detector; its Light is on the same object.
public class my_lights : MonoBehaviour {
}
