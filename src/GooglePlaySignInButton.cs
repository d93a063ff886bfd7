/*
 * Drives a sign-in button for Google Play Games through Unity's Social API. Start signs in again
 * when a stored flag says the last sign-in succeeded, and the button switches between signing in
 * and out. Each frame the button colour and the achievements and no-ads buttons follow the
 * authentication state. A successful sign-in reports level-count achievements and sets the flag
 * that sign-out clears.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class GooglePlaySignInButton : MonoBehaviour
{
    public Button noAdsButton;
    public Button achievementsButton;

    /// <summary>
    /// Button on this same object, fetched in Start and recoloured by Update and the sign-in
    /// callback.
    /// </summary>
    Button myButton;
    public Text myText;

    // Start is called before the first frame update
    void Start()
    {
        myButton = GetComponent<Button>();
        if (PlayerPrefs.GetInt("AuthenticateUser") == 1)
            SignInNow();
    }

    // Update is called once per frame
    void Update()
    {
        if(Social.localUser.authenticated)
        {
            // The achievements and no-ads buttons are usable only while signed in.
            achievementsButton.interactable = true;
            myButton.image.color = Color.green;
            myText.text = "Connected";
            noAdsButton.interactable = true;
        }
        else
        {
            // A pending sign-in stays yellow until its callback answers.
            if (myText.text != "Connecting...")
                myButton.image.color = Color.red;
            achievementsButton.interactable = false;
            noAdsButton.interactable = false;
        }
    }

    void CheckLevelProgress()
    {
        // Counts levels whose key, BC1 through BC81, holds more than 1; unset keys read as 0 and
        // are not counted.
        int counter = 0;
        for(int i = 1; i <= 81; i++)
        {
            string key = "BC" + i;
            if (PlayerPrefs.GetInt(key) > 1)
                counter++;
        }

        // Thresholds build on each other: a count of 25 reports the first three achievements, each
        // at full progress, with results ignored.
        if(counter >= 1)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0, (bool success) => { });
        }
        if (counter >= 10)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0, (bool success) => { });
        }
        if (counter >= 20)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0, (bool success) => { });
        }
        if (counter >= 30)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0, (bool success) => { });
        }
        if (counter >= 40)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_5", 100.0, (bool success) => { });
        }
        if (counter >= 60)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_6", 100.0, (bool success) => { });
        }
        if (counter >= 70)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_7", 100.0, (bool success) => { });
        }
        if (counter >= 81)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_8", 100.0, (bool success) => { });
        }
    }

    public void SignInNow()
    {
        if (!Social.localUser.authenticated)
        {
            myButton.image.color = Color.yellow;
            myText.text = "Connecting...";
            PlayGamesPlatform.DebugLogEnabled = true;
            // Activating first makes Play Games the Social.Active platform that Authenticate and
            // SignOutNow use.
            PlayGamesPlatform.Activate();
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("logged into google play: " + success);
                    myButton.image.color = Color.green;
                    myText.text = "Connected";
                    // Achievements are reported and the auto sign-in flag set only after a
                    // successful sign-in.
                    CheckLevelProgress();
                    PlayerPrefs.SetInt("AuthenticateUser", 1);
                }
                else
                {
                    Debug.Log("logged into google play: " + success);
                    myButton.image.color = Color.red;
                    myText.text = "Connecting failed";
                }
            });
        }
    }

    public void SignInOrOutNow()
    {
        if (!Social.localUser.authenticated)
        {
            SignInNow();
        }
        else
        {
            SignOutNow();
        }
    }

    public void SignOutNow()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
        myText.text = "Disconnected";
        // Clearing the flag stops Start from signing in automatically on the next launch.
        PlayerPrefs.SetInt("AuthenticateUser", 0);
    }
}
