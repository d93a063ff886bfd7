using UnityEngine;

public class AdsPanelAnimator : MonoBehaviour
{
    Animator anim;
    // Use this for initialization
    void Start ()
    {
        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // An "Ads" value of 0, including an unset key, forces the panel closed every frame,
        // overriding OpenPanel.
        if(PlayerPrefs.GetInt("Ads") == 0)
        {
            anim.SetBool("panelOpen", false);
        }
    }

    public void OpenPanel()
    {
        anim.SetBool("panelOpen", true);
    }

    public void ClosePanel()
    {
        anim.SetBool("panelOpen", false);
    }
}
