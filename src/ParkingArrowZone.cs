/*
 * Sets the static PlayerInArrowZone flag to 1 or 0 as a Player-tagged collider enters or leaves
 * this trigger, asking parking.access to recheck each time; Start publishes access.
 */
using UnityEngine;

public class ParkingArrowZone : MonoBehaviour {
	public static int PlayerInArrowZone;
	public GameObject arrow;
	public static ParkingArrowZone access;
	void Start () {
		access = this;
		PlayerInArrowZone = 0;
	}

	void Update () {
		
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerInArrowZone = 1;
			parking.access.check_parking ();
		}
	}


	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerInArrowZone = 0;
			parking.access.check_parking ();
		}
	}
}
