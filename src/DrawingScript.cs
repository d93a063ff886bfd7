/*
 * Runs a level's line-drawing setup and its play toggle. Before play, each click on this object
 * spawns one of eight line prefabs at random as a child, up to maxLines, and the child count
 * drives the on-screen "lines left" figure. Starting play starts the spawners cached at Start,
 * wakes balls and black holes, unfreezes time and updates stored counters. Stopping hands the
 * level to LevelManager.resetLevel(false) and freezes time again.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrawingScript : MonoBehaviour
{
    public GameObject line;
    public GameObject line2;
    public GameObject line3;
    public GameObject line4;
    public GameObject line5;
    public GameObject line6;
    public GameObject line7;
    public GameObject line8;

    /// <summary>
    /// Copies transform.childCount in each Update, so it trails new spawns and deferred Destroy
    /// calls by up to a frame.
    /// </summary>
    private int currentLineCount = 0;
    public int maxLines = 3;
    public int lineBonus = 1;
    /// <summary>
    /// While true, clicks spawn nothing; set through SetDeletingLines or SwitchDeletingLine and
    /// read through IsDeletingLines.
    /// </summary>
    private bool deleteLines = false;
    private bool gameStarted = false;
    private GameObject[] redBallSpawner;
    private GameObject[] blueBallSpawner;
    private GameObject[] yellowBallSpawner;
    private GameObject[] blackHoles;
    private string tagger = "PlaneTag";

    // Start is called before the first frame update
    void Start()
    {
        // These lists are filled once, so spawners or black holes tagged later are not started by
        // StartOrStopGame.
        redBallSpawner = GameObject.FindGameObjectsWithTag("RedBallSpawner");
        blueBallSpawner = GameObject.FindGameObjectsWithTag("BlueBallSpawner");
        yellowBallSpawner = GameObject.FindGameObjectsWithTag("YellowBallSpawner");
        blackHoles = GameObject.FindGameObjectsWithTag("BlackHole");
        // Time-based motion stays frozen until play starts; Update and mouse clicks still run at
        // time scale zero.
        Time.timeScale = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        currentLineCount = transform.childCount;
        // With maxLines 3 and two lines drawn this shows 1; the text object is found by name every
        // frame.
        GameObject.Find("TextLineCount").GetComponent<Text>().text = (maxLines - currentLineCount).ToString();
    }

    void OnMouseDown()
    {
        //instantiate lines
        if (currentLineCount < maxLines && !deleteLines && !gameStarted)
        {
            // Integer Random.Range excludes its maximum, so randomInt is 0 to 7 and each of the
            // eight prefabs is equally likely.
            int randomInt = Random.Range(0, 8);
            if (randomInt < 1)
            {
                GameObject go;
                // Each line spawns at the world origin and is parented here, which is what makes
                // it count toward maxLines.
                go = Instantiate(line, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
                go.transform.parent = gameObject.transform;
            }
            else if (randomInt < 2)
            {
                GameObject go;
                go = Instantiate(line2, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
                go.transform.parent = gameObject.transform;
            }
            else if (randomInt < 3)
            {
                GameObject go;
                go = Instantiate(line3, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
                go.transform.parent = gameObject.transform;
            }
            else if (randomInt < 4)
            {
                GameObject go;
                go = Instantiate(line4, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
                go.transform.parent = gameObject.transform;
            }
            else if (randomInt < 5)
            {
                GameObject go;
                go = Instantiate(line5, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
                go.transform.parent = gameObject.transform;
            }
            else if (randomInt < 6)
            {
                GameObject go;
                go = Instantiate(line6, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
                go.transform.parent = gameObject.transform;
            }
            else if (randomInt < 7)
            {
                GameObject go;
                go = Instantiate(line7, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
                go.transform.parent = gameObject.transform;
            }
            else if (randomInt <= 8)
            {
                GameObject go;
                go = Instantiate(line8, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
                go.transform.parent = gameObject.transform;
            }
        }

    }

    public int GetCurrentBonus()
    {
        // With lineBonus 1, zero or one line drawn gives 3; two or more give 2.
        if (currentLineCount <= lineBonus)
        {
            return 3;
        }
        else
            return 2;
    }

    public void RemoveLastLine()
    {
        // Removes the newest child; Destroy takes effect at frame end, so two calls in one frame
        // target the same child.
        if (transform.childCount > 0)
            Destroy((transform.GetChild(transform.childCount - 1)).gameObject);
    }

    public void ResetLines()
    {
        // Destroy is deferred to frame end, so the children keep their indices during the loop and
        // every counted line is destroyed; the count comes from the last Update.
        int currentChildCount = currentLineCount;
        for (int i = 0; i < currentChildCount && i < transform.childCount; i++)
        {
            Destroy((transform.GetChild(i)).gameObject);
        }
    }
    public int GetCurrentLineCount()
    {
        return currentLineCount;
    }

    public bool IsDeletingLines()
    {
        return deleteLines;
    }

    public void SetDeletingLines(bool value)
    {
        deleteLines = value;
    }
    public void SwitchDeletingLine()
    {
        deleteLines = !deleteLines;
    }

    public bool IsGameRunning()
    {
        return gameStarted;
    }

    public void StopGame()
    {
        // Both stopping and toggling do nothing once LevelManager reports the level has ended.
        if(!GameObject.Find("_LevelManagerObject").GetComponent<LevelManager>().GetLevelEnded())
        {
            this.gameStarted = false;
            Time.timeScale = 0.0f;
        }
    }

    public void StartOrStopGame()
    {
        if(!GameObject.Find("_LevelManagerObject").GetComponent<LevelManager>().GetLevelEnded())
        {
            // The same call starts play when stopped and stops it when running.
            this.gameStarted = !gameStarted;
            if(gameStarted)
            {
                StartBallSpawners();
                ActivateBalls();
                ActivateBlackHoles();
                // Play runs at one and a half times normal speed.
                Time.timeScale = 1.5f;

                // One stored orb is spent per start and the count never drops below zero; a
                // missing key reads as 0.
                int orbs = PlayerPrefs.GetInt("Orbs");
                if (orbs > 0)
                    PlayerPrefs.SetInt("Orbs", orbs - 1);

                // AdsCounter rises by one on every start, for example 4 becomes 5.
                int ads = PlayerPrefs.GetInt("AdsCounter");
                ads++;
                PlayerPrefs.SetInt("AdsCounter", ads);
            }
            else
            {
                GameObject.Find("_LevelManagerObject").GetComponent<LevelManager>().resetLevel(false);
                Time.timeScale = 0.0f;
            }
        }
    }

    private void ActivateBalls()
    {
        // Balls are looked up by tag at call time, so every ball already present is woken; each
        // must carry a BallScript.
        GameObject[] tempBalls;
        tempBalls = GameObject.FindGameObjectsWithTag("RedBall");
        for(int i = 0; i < tempBalls.Length; i++)
        {
            tempBalls[i].GetComponent<BallScript>().ActivateBall();
        }
        tempBalls = GameObject.FindGameObjectsWithTag("BlueBall");
        for (int i = 0; i < tempBalls.Length; i++)
        {
            tempBalls[i].GetComponent<BallScript>().ActivateBall();
        }
        tempBalls = GameObject.FindGameObjectsWithTag("YellowBall");
        for (int i = 0; i < tempBalls.Length; i++)
        {
            tempBalls[i].GetComponent<BallScript>().ActivateBall();
        }
    }

    /// <summary>
    /// Runs over the arrays cached in Start; each spawner must carry a BallSpawnerScript.
    /// </summary>
    private void StartBallSpawners()
    {
        for(int i = 0; i < redBallSpawner.Length; i++)
        {
            redBallSpawner[i].GetComponent<BallSpawnerScript>().StartSpawner();
        }

        for (int i = 0; i < blueBallSpawner.Length; i++)
        {
            blueBallSpawner[i].GetComponent<BallSpawnerScript>().StartSpawner();
        }

        for (int i = 0; i < yellowBallSpawner.Length; i++)
        {
            yellowBallSpawner[i].GetComponent<BallSpawnerScript>().StartSpawner();
        }
    }

    private void ActivateBlackHoles()
    {
        for (int i = 0; i < blackHoles.Length; i++)
        {
            blackHoles[i].GetComponent<BlackHoleScript>().ActivateBlackHole();
        }
    }
}
