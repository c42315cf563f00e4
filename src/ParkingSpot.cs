/*
 * Sets the static PlayerInSpot flag to 1 or 0 as a Player-tagged collider enters or leaves this
 * trigger, then asks parking.access to recheck.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour {
    public static int PlayerInSpot;
    void Start () {
		PlayerInSpot = 0;
	}

	void Update () {
		
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerInSpot =1;
			parking.access.check_parking ();
		}
	}


	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerInSpot =0;
			parking.access.check_parking ();
		}
	}
}
