/*
 * Drives a vehicle by NavMeshAgent to one of target_Points picked at random in Start, and stops
 * the wheels' Rotating components once within one unit of it.
 */
using System;
using UnityEngine;
public class vehicleController : MonoBehaviour
{
    private void Start()
    {
        // The int maximum is excluded, so any array element can be picked; an empty array makes
        // the indexing throw.
        this.random_Point = UnityEngine.Random.Range(0, this.target_Points.Length);
        this.Target = this.target_Points[this.random_Point].transform;
        this.Direction = GameObject.FindGameObjectWithTag("Player").transform;
        this.agent = base.GetComponent<NavMeshAgent>();
    }

    private void Update()
    {
        this.startposition = base.transform.position;
        this.agent.SetDestination(this.Target.position);
        this.distance = Vector3.Distance(this.startposition, this.Target.position);
        if (this.distance <= 1f && !this.isStopped)
        {
            this.isStopped = true;
            for (int i = 0; i < this.wheels.Length; i++)
            {
                this.wheels[i].enabled = false;
            }
        }
        // While Commando is unassigned or destroyed, a 4-second destroy is scheduled every frame,
        // so the vehicle disappears 4 s after this first happens.
        if (!this.Commando)
        {
            UnityEngine.Object.Destroy(base.gameObject, 4f);
        }
    }

    public Rotating[] wheels;

    public Transform Target;

    private NavMeshAgent agent;

    public Transform Direction;

    public Transform[] target_Points;

    private int random_Point;

    private Vector3 startposition;

    private float distance;

    public GameObject Commando;
    private bool isStopped;
}
