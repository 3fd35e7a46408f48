using UnityEngine;

/// <summary>
/// An enemy's hit handling: the player's shot kills it.
/// </summary>
public class Enemy : MonoBehaviour {

	// The message that the player's gun particles give when they hit this object.
	void OnParticleCollision(GameObject other)
	{
		ScoreManager.Instance.EnemyKilled();
		Destroy(gameObject);
	}
}
