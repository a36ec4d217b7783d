/*
 * Swaps which of two cameras is active on each OnClick. Toggle starts false, so the first click
 * shows MainCamera and hides CarCamera, and after any click the two are in opposite states.
 */
using UnityEngine;

public class CameraSwitchTransformer : MonoBehaviour {




    public GameObject MainCamera;
    public GameObject CarCamera;
    bool toggle;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnClick()
    {
        if (toggle == false)
        {
            MainCamera.SetActive(true);
            CarCamera.SetActive(false);

            toggle = true;

        }else{
            MainCamera.SetActive(false);
            CarCamera.SetActive(true);

            toggle = false;
        }
    }




}
