using UnityEngine;

public class ChangeSceneOnBackspace : MonoBehaviour
{
    public string sceneNameToGoTo;
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        // GetKey is true on every frame the key is held; on Android, Escape is also the back
        // button.
        if (Input.GetKey(KeyCode.Escape))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(sceneNameToGoTo);
        }
    }
}
