using UnityEngine;

/// <summary>
/// Holds inspector settings only; it has no behaviour.
/// </summary>
public class SliderScript : MonoBehaviour
{
    public string levelNamingConvention;
    public int countStarsToLevelNumber;
    public int requiredStars;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
