/*
 * Makes an enemy that walks toward a target start firing once close. Update measures the distance
 * to MoveToWardsPlayer's Target; at enemy_Min or nearer it stops that movement and starts a
 * self-repeating coroutine chain. WaitBeforeFireGun calls ShootBullet, which sets Animator Index 2
 * and a second later spawns a bullet Rigidbody with forward velocity, flashes the particle emitter
 * for 0.1 s and sets Index 3 after 3 s. The delay bounds between shots come from GameData for the
 * current level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class enemyController : MonoBehaviour
{
    /// <summary>
    /// Searches the scene when the cache is empty; with several enemies only one of them is
    /// returned.
    /// </summary>
    public static enemyController Instance
    {
        get
        {
            if (enemyController.myInstance == null)
            {
                enemyController.myInstance = (UnityEngine.Object.FindObjectOfType(typeof(enemyController)) as enemyController);
            }
            return enemyController.myInstance;
        }
    }

    private void Awake()
    {
        this.enemy = base.gameObject;
    }

    private void Start()
    {
        GoogleMobileAdsImplement.Instance.HideBanner();
        // The assigned reference is replaced by the ParticleEmitter on that object, so the field
        // must point to an object carrying one.
        this.particle = this.particle.GetComponent<ParticleEmitter>();
		this.enemy.GetComponent<Animator>().enabled = true;
        this.enemy.GetComponent<Animator>().SetInteger("Index", 1);
        min_FR = GameData.Instance.Get_minimum_fireRate_Accordingtolevel(MenuUIManager.levelindex - 1);
        max_FR = GameData.Instance.Get_Maximum_fireRate_AccordingtoLevel(MenuUIManager.levelindex - 1);
    }

    private void Update()
    {
        this.currentposition = base.transform.position;
        this.distance = Vector3.Distance(this.currentposition, this.enemy.GetComponent<MoveToWardsPlayer>().Target.position);
        // shoot latches the first approach, so the fire chain starts only once even while the
        // enemy stays in range.
        if (this.distance <= this.enemy_Min && !this.shoot)
        {
            this.shoot = true;
            Debug.Log("FireGun");
            this.enemy.GetComponent<MoveToWardsPlayer>().enabled = false;
            this.GunFire();
        }
    }

    private void GunFire()
    {
        base.StartCoroutine("WaitBeforeFireGun", 1);
    }

    /// <summary>
    /// The first shot comes 1 second after stopping. Each shot then schedules the next one after a delay
    /// drawn from the level's fire rate, min_FR to max_FR, the int maximum excluded.
    /// </summary>
    private IEnumerator WaitBeforeFireGun(int sec)
    {
        yield return new WaitForSeconds(sec);
        this.ShootBullet();
        base.StartCoroutine("WaitBeforeFireGun", UnityEngine.Random.Range(min_FR, max_FR));
    }

    /// <summary>
    /// Fires one second after ShootBullet sets Index 2.
    /// </summary>
    private IEnumerator WaitBeforeChangeAnimState(int sec)
    {
        yield return new WaitForSeconds(sec);

        Rigidbody instantiatedBullet = UnityEngine.Object.Instantiate(this.Bullet, this.SpawnerBullet.transform.position, base.transform.rotation) as Rigidbody;
        // TransformDirection turns the local forward speed into world space, so the bullet travels
        // along the enemy's facing at speed units per second.
        instantiatedBullet.velocity = base.transform.TransformDirection(new Vector3(0f, 0f, this.speed));
         this.particle.emit = true;
        base.Invoke("falseEmit", 0.1f);
        base.Invoke("wait", 3f);
    }

    private void wait()
    {
        this.enemy.GetComponent<Animator>().SetInteger("Index", 3);
    }

    private void falseEmit()
    {
        this.particle.emit = false;
    }

    private void ShootBullet()
    {
        this.enemy.GetComponent<Animator>().SetInteger("Index", 2);
        base.StartCoroutine("WaitBeforeChangeAnimState", 1);
    }

    public float Slip = 10f;

    public int enemy_Min = 1;

    public float speed = 100f;

    public static enemyController myInstance;

    private Vector3 currentposition;

    private float distance;

    public GameObject enemy;

    public Vector3 moveDirection;

    [HideInInspector]
    public bool readytoFire;

    public bool shoot;

    public Shoot ShootScript;

    public bool isAgile;

    public string state;

    public Rigidbody Bullet;

    public Transform SpawnerBullet;

    public ParticleEmitter particle;
    private int min_FR;
    private int max_FR;


}
