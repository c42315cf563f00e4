using UnityEngine;

public class parking : MonoBehaviour {
	public static parking access;
	void Start () {
		access = this;
	}

	// The car is parked once it is inside all four zones at once; game_manager reads "park".
	public void check_parking () {
		if (ParkingGate.PlayerInRange == 1 && ParkingArrowZone.PlayerInArrowZone == 1 && ParkingBay.PlayerInBay == 1 && ParkingSpot.PlayerInSpot == 1) {
			PlayerPrefs.SetString ("park", "true");
		}
	}
}
