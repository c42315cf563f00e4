/*
 * Sets the static PlayerInBay flag to 1 or 0 as a Player-tagged collider enters or leaves this
 * trigger, then asks parking.access to recheck.
 */
using UnityEngine;

public class ParkingBay : MonoBehaviour {
    public static int PlayerInBay;
    void Start () {
		PlayerInBay = 0;
	}

	void Update () {
		
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerInBay =1;
			parking.access.check_parking ();
		}
	}


	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerInBay =0;
			parking.access.check_parking ();
		}
	}
}
