/*
 * Tracks the car's health against hits from enemy feet and bullets, and knocks the car away on a
 * foot hit. Both hit types go through TakeDamage, which lowers the stored health and the bar fill
 * together. At zero it plays the sound and particles, hides the controls and schedules StopTime to
 * freeze the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarDamage : MonoBehaviour
{
    public AudioSource audi;
    public GameObject Youlose;
    public GameObject Controls;

    public Image HealthBar;

    Vector3 hitpoint;
    float currentHealth;
    Rigidbody rigi;
    public Transform target;
    EnemyScript enemy;
    public Megatron2AnimationStates robo;
    public EnemyAnimationScript enem;
    Animator roboAnim;
    bool damaged;
    ParticleSystem par;


    float startingHealth = 1f;
    float attackDamage = 0.1f;
    public float forward = 100000f;
    public float up = 200000f;
    public float TechnicalThrowTime = 2f;


    // Use this for initialization
    void Awake()
    {
        // Set in Awake so health is already 1 before any Start method runs.
        currentHealth = startingHealth;
    }


    void Start()
    {
        rigi = GetComponent<Rigidbody>();

        par = GetComponent<ParticleSystem>();

        audi = GetComponent<AudioSource>();
    }


    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "EFoot")
        {
            rigi.AddForce(Vector3.up * up);
            rigi.AddForce(target.forward * forward);
            TakeDamage(0.02f, hitpoint);
        }


        if (col.gameObject.tag == "Bullet")
        {
            TakeDamage(0.02f, hitpoint);
        }
    }



    public void TakeDamage(float amount, Vector3 hitpoint)
    {
        damaged = true;
        // Each trigger hit costs 0.02, so from 1 it takes about fifty hits to reach zero; every
        // later hit repeats the end-of-game steps.
        currentHealth -= amount;

        HealthBar.fillAmount -= amount;

        if (currentHealth <= 0)
        {
            audi.Play();
            par.Play();
            Controls.SetActive(false);
            Invoke("StopTime", 3f);
        }

    }


    void StopTime()
    {
        Time.timeScale = 0f;
        Youlose.SetActive(true);

    }




}
