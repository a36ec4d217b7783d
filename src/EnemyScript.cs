/*
 * Declares an empty MonoBehaviour; the scene adds it to the enemy object.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {
}
