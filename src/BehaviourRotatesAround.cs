/*
 * Spins its object by a fixed Euler rotation each frame while active. Rotation starts at Start if
 * rotatesFromBeginning is set, when a Player-tagged collider enters its trigger, or on
 * ActivateContent, and DeactivateContent stops it.
 */
using UnityEngine;

public class BehaviourRotatesAround : MonoBehaviour
{
    public bool rotatesFromBeginning = false;
    public Vector3 rotationVector;
    private bool isActive = false;

    // Start is called before the first frame update
    void Start()
    {
        if (rotatesFromBeginning)
            isActive = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(isActive)
        {
            // Applies rotationVector in degrees once per frame, not scaled by frame time.
            transform.Rotate(rotationVector);
        }
    }

    public void ActivateContent()
    {
        isActive = true;
    }

    public void DeactivateContent()
    {
        isActive = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            ActivateContent();
        }
    }
}
