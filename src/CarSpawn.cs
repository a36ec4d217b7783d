/*
 * Spawns a copy of the car prefab every spawnTime seconds at a randomly chosen spawn point, using
 * that point's position and rotation.
 */
using UnityEngine;

public class CarSpawn : MonoBehaviour {


    public GameObject car;


    public Transform[] spawnPoints;


    public float spawnTime = 3f;




    // Use this for initialization
    void Start () {

        InvokeRepeating("Spawn", spawnTime, spawnTime);
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    void Spawn()
    {
        // The integer Range excludes its upper bound, so the index stays inside the array.
        int spawnPointIndex = Random.Range(0, spawnPoints.Length);

        Instantiate(car, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);





    }



}
