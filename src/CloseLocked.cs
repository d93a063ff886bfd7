/*
 * Sets lockedObject's Image to lockedImage when LockLocked is called, which marks an act slider as
 * locked.
 */
using UnityEngine;

public class CloseLocked : MonoBehaviour
{
    public GameObject lockedObject;
    public Sprite lockedImage;
    // Use this for initialization
    public void LockLocked ()
    {
        lockedObject.GetComponent<UnityEngine.UI.Image>().sprite = lockedImage;
    }
    
}
