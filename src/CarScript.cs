/*
 * Keeps the car's health on a 0 to 100 scale and shows it as a 0 to 1 health bar fill. It reveals
 * the lose screen and plays particles once health reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarScript : MonoBehaviour {


    public Image HealthBar;
    public GameObject youLose;


    ParticleSystem par;


    float cur_health;
    float health = 100f;
    float passingHealth;




    // Use this for initialization
    void Start () {
        cur_health = health;
        par = GetComponent<ParticleSystem>();


    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void CarDamage(float amount, Vector3 hitpoint)
    {
        cur_health -= amount;
        // Fraction used for the bar: 25 damage from full leaves 75, so the fill becomes 0.75.
        float my_health = cur_health / health;
        Debug.Log(my_health);
        if (my_health <= 0)
        {
            par.Play();
            youLose.SetActive(true);
        }

        HealthBarControl(my_health);

    }


    public void HealthBarControl(float myHealth)
    {
        HealthBar.fillAmount = myHealth;
    }



}
