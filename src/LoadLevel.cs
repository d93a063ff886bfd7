/*
 * Loads the scene named by levelName, which LevelButtonCreator assigns through SetLevelName.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour
{
    public string levelName;

    public void LoadLevelNow()
    {
        Application.LoadLevel(levelName);
    }

    public void SetLevelName(string n)
    {
        levelName = n;
    }
}
