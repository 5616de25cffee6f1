/*
 * Holds one static float, DEPTH_CONTROLLER, set to -104 and writable by any script.
 */
using UnityEngine;

public class DConstNum : MonoBehaviour {

	public static float DEPTH_CONTROLLER = -104;
}
