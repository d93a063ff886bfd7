/*
 * Unless the GooglePlusOnePressed preference equals 1, places a plus button at this object's
 * on-screen spot when the scene starts, using the PlusButtonsAPIExample on controller.
 */
using UnityEngine;

public class CreateGooglePlusButton : MonoBehaviour
{
    public GameObject controller;
    public Camera mainCamera;

	// Use this for initialization
	void Start ()
    {
        if(PlayerPrefs.GetInt("GooglePlusOnePressed") != 1)
        {
            Vector3 worldPos = mainCamera.WorldToScreenPoint(transform.position);
            Debug.Log("---------" + worldPos.x + " " + worldPos.y);
            // Screen.height minus y turns the bottom-up screen coordinate into one measured from
            // the top edge.
            AN_PlusButton btn = controller.GetComponent<PlusButtonsAPIExample>().CreatePostButtonOnPosition((int)worldPos.x, (int)(Screen.height - worldPos.y));
            btn.SetPosition((int)worldPos.x, (int)(Screen.height - worldPos.y));
        }
	}

    // Update is called once per frame
    void Update ()
    {
	
	}
}
