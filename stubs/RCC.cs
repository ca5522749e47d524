// Stand-in for the car-controller asset's RCC_CarControllerV3 and RCC_Camera: no driving or camera
// work, only the engine switch and the camera's target that the scripts use.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {

	public bool engineRunning = true;

	public void KillOrStartEngine () {
		engineRunning = !engineRunning;
		System.Console.WriteLine ("[car] " + name + " engine " + (engineRunning ? "on" : "off"));
	}
}

public class RCC_Camera : MonoBehaviour {

	public Transform playerCar;
}
