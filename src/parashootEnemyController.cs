/*
 * Drops a parachuting enemy straight down and then hands it to its ground behaviour. Start hides
 * the gun, disables the Animator and aims at the same x and z with y at 52; Update moves it there
 * at 5 units per second. On landing the parachute is hidden and the gun shown, then
 * enabledComponents turns on the NavMeshAgent, Enemy, MoveToWardsPlayer, enemyController and
 * Animator with Index 1 before disabling this script.
 */
using System;
using UnityEngine;
public class parashootEnemyController : MonoBehaviour
{
    private void Start()
    {
        this.parashootEnemy = base.gameObject;
		this.gun.SetActive (false);
        this.parashootEnemy.GetComponent<Animator>().enabled = false;
        base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
        this.Target = new Vector3(base.transform.position.x, this.PosY, base.transform.position.z);
    }

    private void Update()
    {
        base.transform.position = Vector3.MoveTowards(base.transform.position, this.Target, this.speed * Time.deltaTime);
        // The threshold is PosY, so landing is detected on the frame MoveTowards reaches the
        // target.
        if (base.transform.position.y <= this.PosY && !this.isgrounded)
        {
            this.isgrounded = true;
            this.pharachute.SetActive(false);
			this.gun.SetActive (true);
        }
        this.enabledComponents();
    }

    private void enabledComponents()
    {
        if (this.isgrounded)
        {
            this.isgrounded = false;
            this.parashootEnemy.GetComponent<NavMeshAgent>().enabled = true;
            this.parashootEnemy.GetComponent<Enemy>().enabled = true;
            this.parashootEnemy.GetComponent<MoveToWardsPlayer>().enabled = true;
            this.parashootEnemy.GetComponent<enemyController>().enabled = true;
            this.parashootEnemy.GetComponent<Animator>().enabled = true;
            this.parashootEnemy.GetComponent<Animator>().SetInteger("Index", 1);
            // A disabled component gets no more Update calls, so the landing hand-off cannot
            // repeat.
            this.enabled = false;
        }
    }

    private GameObject parashootEnemy;

    private float speed = 5f;

    private Vector3 Target;

    private float PosY = 52f;

    private bool isgrounded;

    public GameObject pharachute;

    public GameObject gun;
}
