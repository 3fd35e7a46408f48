/*
 * Moves a helicopter toward a local target one unit per frame. Pressing T picks a new z from 20 to
 * 24, since the int maximum is excluded, and keeps the current x and y.
 */
using System;
using UnityEngine;
public class helicopterController : MonoBehaviour
{
    private void Start()
    {
        this.player = GameObject.FindGameObjectWithTag("Player").transform;
        this.target = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z);
    }

    private void Update()
    {
        // speed is a per-frame step, not scaled by deltaTime.
        base.transform.localPosition = Vector3.MoveTowards(base.transform.localPosition, this.target, this.speed);
        if (Input.GetKeyDown(KeyCode.T))
        {
            this.Pos = UnityEngine.Random.Range(20, 25);
            Debug.Log(this.Pos);
            this.target = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, this.Pos);
        }
        // MoveTowards stops exactly on its target, so the exact z comparison holds on arrival;
        // isfired limits this to one missile.
        if (base.transform.localPosition.z == this.Pos && !this.isfired)
        {
            Debug.Log("helicopter ready to fire");
            this.isfired = true;
            if (this.isfired)
            {
                UnityEngine.Object.Instantiate(this.missile, this.SpawnerMissile.transform.position, Quaternion.identity);
            }
        }
    }

    private Transform player;

    private Vector3 target;

    private float speed = 1f;

    public GameObject missile;

    public Transform SpawnerMissile;

    private float Pos;
    private bool isfired;


}
