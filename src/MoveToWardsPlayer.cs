using UnityEngine;

public class MoveToWardsPlayer : MonoBehaviour {

	public Transform Target;

	// Awake runs while the component is still disabled, so enemyController can read Target from the start.
	void Awake () {
		Target = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	void Update () {
		GetComponent<NavMeshAgent> ().SetDestination (Target.position);
	}
}
