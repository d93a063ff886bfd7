using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadLevelAsync : MonoBehaviour {

    public bool loadOnStart = true;

    public string levelName;
    public Slider indicationSlider;
    public Text loadingText;

    AsyncOperation async;

    public float shownValue;
    public float progressValue;
    float t = 0;
    bool indicating = false;

    private void Start()
    {
        if (loadOnStart)
        {
            LoadLevelNowAsync();
        }

    }

    private void Update()
    {

    }

    public void LoadLevelNowAsync()
    {
        StartCoroutine(LoadLevel());
    }
    IEnumerator LoadLevel()
    {
        yield return null; // too safe levels just on scene start loading curtains appearing

        //Begin to load the Scene you have specified.
         async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(levelName);

        //Don't let the Scene activate until you allow it to.
        async.allowSceneActivation = false;

        //When the load is still in progress, output the Text and progress bar
        while (async.progress < 0.9f)
        {

            Debug.Log("Loading progress: " + async.progress);
            progressValue = async.progress;
            StartCoroutine(UpdateLoadingIndication());
            yield return new WaitForEndOfFrame();
        }

        // showing 100%
        progressValue = 1;
        StartCoroutine(UpdateLoadingIndication());
        // Gives the bar time to fill to 100% before the scene switches.
        yield return new WaitForSeconds(1);

        // well now we can activate scene
        async.allowSceneActivation = true;
        yield return new WaitForEndOfFrame(); // so we anyway will give chance to some code to start work in newly loaded scene
    }

    IEnumerator UpdateLoadingIndication()
    {
        // Started once per loading frame, but only one runs at a time; a running one also does
        // the fill to 100%.
        if (indicating)
            yield break;
        indicating = true;
        if (indicationSlider != null && loadingText != null)
        {
            // Each step adds 0.02 (2%) per frame and stops once the load progress is reached.
            while(shownValue < progressValue && progressValue != 1)
            {
                shownValue += 0.02f;
                indicationSlider.value = shownValue;
                loadingText.text = "Loading: " + ((int)(shownValue * 100)) + "%";
                yield return new WaitForEndOfFrame();
            }
            if(progressValue == 1)
            {
                float sh = 0;
                while (sh < 1)
                {
                    // t is a field that never resets, so the fill from shownValue to 1 takes about
                    // one second in total, e.g. from 0.9 at t = 0.5 it shows 0.95.
                    t += Time.deltaTime;
                    sh = Mathf.Lerp(shownValue, progressValue, t);
                    indicationSlider.value = sh;
                    loadingText.text = "Loading: " + ((int)(sh * 100)) + "%";
                    yield return new WaitForEndOfFrame();
                }
            }      
        }
        indicating = false;
    }
}
