/*
 * Counts elapsed level time, shows the remaining seconds in TimerText, and sends game-over code 2
 * to the Main Camera when the scene's limit runs out. Elapsed time is the time since level load
 * minus start, minus the accumulated pause time. Toggle and both GetElapsed methods recompute it,
 * while pause freezes it.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
    double start = -1f;
    double startTime = -1f;
    double seconds = -1;
    bool isStarted;
    bool isPaused;
    float timeDelay;
    double start_paused_seconds=-1;
    double paused_seconds = -1;
    GameObject TimerDisplay;
    float timeLeft;

    public void reset()
    {
        isStarted = false;
        start_paused_seconds = 0;
        paused_seconds = 0;
        isPaused = false;
        start = Time.timeSinceLevelLoad;
        startTime = 0;
    }

    public void Start()
    {
        TimerDisplay = GameObject.Find("TimerText");
        reset();
        startTime = 0;
        start=Time.timeSinceLevelLoad;
        // Scene index 4 reads TimerPerlevel[0], index 5 reads [1], and so on; timeDelay and the
        // displayed countdown use the same entry.
        SetTimeDuration(GameController.TimerPerlevel[Application.loadedLevel-4]);
        isStarted = true;
        isPaused = false;
    }

    void Update()
    {
       // seconds is refreshed by Toggle below, so the text shows the previous frame's value: with
       // a limit of 60 and 12.6 elapsed, it shows 60 - 13 = 47.
       timeLeft = GameController.TimerPerlevel[Application.loadedLevel-4] - Mathf.RoundToInt((float)seconds);

       TimerDisplay.GetComponent<UnityEngine.UI.Text>().text = timeLeft.ToString() ;

        PlayerPrefs.SetInt("Seconds", Mathf.RoundToInt((float)seconds));

        // Start sets timeDelay to the same limit, so Toggle fires when elapsed time reaches it.
        if (Toggle() && !GameController.IsGameOver)
        {
            GameObject.Find("Main Camera").SendMessage("GameOverMessage", 2);
            PlayerPrefs.SetInt("Seconds", Mathf.RoundToInt((float)seconds));
        }

    }
    public void pause()
    {
        start_paused_seconds = Time.timeSinceLevelLoad;
        isPaused = true;
    }
    public void resume()
    {
        isPaused = false;
        // Adds the length of this pause, so elapsed time leaves out the time spent paused.
        paused_seconds = paused_seconds + (Time.timeSinceLevelLoad - start_paused_seconds);
    }

    

    public void SetTimeDuration(float t)
    {
        timeDelay = t;
    }


    public void Increment(float t)
    {
        start = start + t;
        // A later start lowers elapsed time; once start passes the current time, reset moves it to
        // now and elapsed becomes zero.
        if (start > Time.timeSinceLevelLoad)
        {
            reset();
        }
    }

    public void Decrement(float t)
    {
        start = start - t;
        if (start < 0)
        {
            reset();
        }
    }
    public int GetElapsedTime()
    {
        if (!isPaused)
        {
            seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
            return (int)seconds;
        }
        else
            return (int)seconds;
    }

    public float GetElapsedSeconds()
    {
        if (!isPaused)
        {
            seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
            return (float)seconds;
        }
        else
            return (float)seconds;
    }



    /// return true when elapsed time since the last toggle reaches the delay
    public bool Toggle()
    {
        if (!isPaused)
        {
            seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;


            if ((seconds - startTime) >= timeDelay)
            {
                // Setting startTime to seconds means the next true comes only after another full
                // timeDelay.
                startTime = seconds;
                return true;
            }
            else
                return false;
        }
        else
            return false;
    }
   
}
