/*
 * Shows star progress on this object's Slider, using the requirement as both the maximum and the
 * label. When the earned stars fall short, it applies this object's CloseLocked sprite and
 * disables every button in myButtonsToLock.
 */
using UnityEngine;

public class ApplySliderValues : MonoBehaviour {
    public GameObject textObject;
    public GameObject[] myButtonsToLock;
    public Sprite buttonLockedSprite;
    // Use this for initialization
    public void SetSliderValues(int maxValue, int currentValue)
    {
        this.GetComponent<UnityEngine.UI.Slider>().maxValue = maxValue;
        this.GetComponent<UnityEngine.UI.Slider>().value = currentValue;
        textObject.GetComponent<UnityEngine.UI.Text>().text = maxValue.ToString();
        // Equal or higher counts leave everything as it is, and nothing here re-enables buttons.
        if (currentValue < maxValue)
        {
            this.GetComponent<CloseLocked>().LockLocked();
            LockButtons();
        }
    }

    void LockButtons()
    {
        for (int i = 0; i < myButtonsToLock.Length; i++)
        {
            myButtonsToLock[i].GetComponent<UnityEngine.UI.Button>().interactable = false;
            myButtonsToLock[i].GetComponent<UnityEngine.UI.Image>().sprite = buttonLockedSprite;
        }
    }
}
