using UnityEngine;

/// <summary>
/// Spins a wheel about its x axis, speed in degrees per second.
/// </summary>
public class Rotating : MonoBehaviour {

	public float speed = 300f;

	void Update () {
		transform.Rotate (speed * Time.deltaTime, 0, 0);
	}
}
