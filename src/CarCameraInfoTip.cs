using UnityEngine;

public class CarCameraInfoTip : MonoBehaviour {




    public GameObject CameraTip;




	// Use this for initialization
	void Start () {
        // The tip appears 5 seconds after start and hides at 8, staying up for 3 seconds.
        Invoke("TipC", 5f);

        Invoke("TipD", 8f);

	}
	
	// Update is called once per frame
	void Update () {
		
	}


    void TipC()
    {
        CameraTip.SetActive(true);
    }

    void TipD()
    {
        CameraTip.SetActive(false);
    }

}
