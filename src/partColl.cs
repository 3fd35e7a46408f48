/*
 * Logs a message when this object's particles hit an object tagged Enemy.
 */
using UnityEngine;
public class partColl : MonoBehaviour
{
    private void OnParticleCollision(GameObject other)
    {
        if (other.tag == "Enemy")
        {
            Debug.Log("Collision!");
        }
    }
}
