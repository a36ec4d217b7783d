/*
 * Drives the player robot: joystick axes and keys move it, make it jump and start animations, and
 * enemy hits wear down its health. Update publishes whether the animator is in Kick through
 * currentState, which AddForce reads. Punches and bullets go through TakeDamage; when health runs
 * out, the controls are disabled, and after three seconds Wait shows the lose screen and stops
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterScript : MonoBehaviour {



    public Collider Child;

    public Collision child2;
    public AudioSource WalkkingSOund;

    public GameObject Controls;

     public GameObject YouLose;


    public float speed = 3f;
    public float startingHealth = 1f;
    int combo;
    public float jumpForce = 1500f;
    Vector3 moveDirection = Vector3.zero;
    Vector3 forward = Vector3.zero;
    Vector3 right = Vector3.zero;
    float attackDamage = 0.1f;
    Vector3 hitpoint;
    Vector3 lastPosition = Vector3.zero;
    Vector3 moveDirection1 = Vector3.zero;
    public Image HealthBar;
    public float h;
    public float v;
    Rigidbody rigi;
    Vector3 Movement;
    Animator anim;
    public Megatron2AnimationStates currentState;
    public float currentHealth;
    public Slider healthSlider;
    public Animator EnemyAnimator;
    public EnemyAnimationScript enemy;
    EnemyScript enemyScript;
    public GameObject en;
    bool damaged;
    bool isDead;
    AudioSource audi;
    public float var;
    public float har;
    public GameObject Water;
    ParticleSystem par;
    public bool isGrounded;
    public GameObject leg;
    public GameObject sword;
    public GameObject oldSword;
    // Use this for initialization
    void Start () {
        rigi = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        EnemyAnimator = en.GetComponent<Animator>();
        enemyScript = EnemyAnimator.gameObject.GetComponent<EnemyScript>();
        audi = GetComponent<AudioSource>();


    }
    void Awake()
    {
        // Set in Awake so health is ready before any Start runs.
        combo = 0;
        currentHealth = startingHealth;
    }

	
	// Update is called once per frame
	void Update () {
        har = speed;
        // Only two states are reported: Kick while layer 0's current state is named Kick, and Idle
        // otherwise.
        currentState = anim.GetCurrentAnimatorStateInfo(0).IsName("Kick") ? Megatron2AnimationStates.Kick : Megatron2AnimationStates.Idle;
        // GetKeyDown is true for one frame, so it is read here, once a frame, and not per physics
        // step.
        if (Input.GetKeyDown("space"))
        {


            anim.SetBool("Jump", true);
            rigi.AddForce(transform.up * jumpForce);

        }

    }

    void LateUpdate()
    {



    }


    void FixedUpdate()    
    {

        h = ETCInput.GetAxis("Horizontal");
        v = ETCInput.GetAxis("Vertical");
        // Both animator speeds take the vertical axis only; horizontal input moves the body but
        // does not change them.
        anim.SetFloat("Speed", v);
        anim.SetFloat("SpeedN", v);
        move(h, v);

    

        if (Input.GetKey("x"))
        {
            anim.Play("Transform");
        }

        if (Input.GetKey("c"))
        {
            Debug.Log("Jumping");
            // GetKey is true on every step the key is held, so the upward force is added again on
            // each physics step.
            JumpForce();

        }







    }

    public void JumpForce()
    {
        // Only y is ever set, so this is a straight world-up push, unlike the space jump, which
        // uses the character's own up axis.
        moveDirection1.y = jumpForce;
        rigi.AddForce(moveDirection1);

    }

    /// <summary>
    /// Hides the sheathed sword at once, shows the drawn one after 0.4 seconds and swaps them back
    /// at 2 seconds.
    /// </summary>
    public void sworAttack()
    {
        oldSword.SetActive(false);
        Invoke("On", 0.4f);
        anim.Play("swordOut");
        Invoke("off", 2f);

    }

    void On()
    {
        sword.SetActive(true);
    }
    void off()
    {
        oldSword.SetActive(true);
        sword.SetActive(false);
    }






    public void dance()
    {
        anim.Play("Dance");
    }


    public void KickAttack()

    {
        anim.Play("Kick");
    }

    public void PunchAttack()
    {
        anim.Play("Punch");
    }

    void move(float h, float v)
    {
        Movement.Set(h, 0f, v);
        // Inside FixedUpdate, deltaTime is the fixed step: with v = 1, speed 3 and a 0.02 step,
        // the force is (0, 0, 0.06) along world axes.
        Movement = Movement * Time.deltaTime * speed;
        rigi.AddForce(Movement);
 

    }

    void Animating(float h, float v)
    {
        anim.SetFloat("Speed", v);

    }



    /// <summary>
    /// Bar fill and health fall by the same amount and both start at 1, so they stay in step;
    /// 10 hits of 0.1 reach zero.
    /// </summary>
    public void TakeDamage(float amount, Vector3 hitpoint)
    {
        damaged = true;
        currentHealth -= amount;

        HealthBar.fillAmount -= amount;

        // Any further hit at or below zero replays Death and schedules another Wait.
        if (currentHealth <= 0)
        {
            anim.Play("Death");
            Controls.SetActive(false);
            Invoke("Wait", 3f);

        }

    }

    void Wait()
    {
        YouLose.SetActive(true);
        // Freezing time stops physics steps and scaled timers, and this script never sets it back.
        Time.timeScale = 0f;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "EPunch")
        {
            anim.Play("HitReaction");
            audi.Play();
            TakeDamage(attackDamage, hitpoint);
        }
        if (col.gameObject.tag == "Water")
        {
        }
        if (col.gameObject.tag == "Ground")
        {

        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Bullets are handled here by collision, while punches arrive through the trigger.
        if (col.gameObject.tag == "Bullet")
        {
            TakeDamage(attackDamage, hitpoint);
        }
    }







}
