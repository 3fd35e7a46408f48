/*
 * Memberless component; each enemy prefab's enemyController holds it as ShootScript.
 */
using UnityEngine;

public class Shoot : MonoBehaviour {
}
