using UnityEngine;

public class GameStartManager {

	// The player's vehicle, null while there is none.
	public static GameObject PlayerVehicle;
}
