/*
 * Restores the saved vertical MapPosY position at start and leaves x and z unchanged; without the
 * key nothing moves.
 */
using UnityEngine;

public class LoadMapPosition : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        if(PlayerPrefs.HasKey("MapPosY"))
        {
            this.transform.position = new Vector3(this.transform.position.x, PlayerPrefs.GetFloat("MapPosY"), this.transform.position.z);
        }
	}
}
