/*
 * Sets the static PlayerInRange flag to 1 or 0 as a Player-tagged collider enters or leaves this
 * trigger, then asks parking.access to recheck.
 */
using UnityEngine;

public class ParkingGate : MonoBehaviour {
	public static int PlayerInRange;
	void Start () {
		PlayerInRange = 0;
	}

	void Update () {
		
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerInRange =1;
			parking.access.check_parking ();
		}
	}


	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerInRange =0;
			parking.access.check_parking ();
		}
	}
}
