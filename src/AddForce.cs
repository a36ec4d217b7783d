/*
 * Knocks this rigidbody upward and along the target's forward axis when a collider tagged Foot
 * enters its trigger while the character is kicking. Update copies the kick state from the
 * CharacterScript found beside ch's Animator.
 */
using UnityEngine;

public class AddForce : MonoBehaviour {


   private Rigidbody rigi;
   public Transform target;
   public GameObject Hand;
   public GameObject ch;
    private CharacterScript character;
    public Megatron2AnimationStates robo;
    private Animator roboAnim;


    public float forward = 1000f;
    public float up = 2000f;
    public float TechnicalThrowTime = 2f;



    // Use this for initialization
    void Start () {
        rigi = GetComponent<Rigidbody>();
        roboAnim = ch.GetComponent<Animator>();
        character = roboAnim.gameObject.GetComponent<CharacterScript>();
    }

    // Update is called once per frame
    void Update () {
        robo = character.currentState;
    }


    void OnTriggerEnter (Collider col)
    {
        if (col.gameObject.tag == "Foot" && robo == Megatron2AnimationStates.Kick)
        {
            // Both calls use the default force mode, so each acts as a force over a single physics
            // step.
            rigi.AddForce(Vector3.up * up);
            rigi.AddForce(target.forward * forward);
        }
    }
}
