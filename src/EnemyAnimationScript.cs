/*
 * An empty MonoBehaviour with no members; Scene adds it to the enemy.
 */
using UnityEngine;

public class EnemyAnimationScript : MonoBehaviour {
}
