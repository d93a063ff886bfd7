/*
 * Closes the running application when QuitNow is invoked, for example by a button.
 */
using UnityEngine;

public class ExitApplicationButton : MonoBehaviour
{
    public void QuitNow()
    {
        Application.Quit();
    }
}
