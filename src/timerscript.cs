/*
 * Counts a level's time limit down while Gameplay's `timerIsOn` is set, shows it as mm:ss, and
 * reports a loss one second after it runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class timerscript : MonoBehaviour
{
    public Text timetext;
    public float time;
    Gameplay gameplay;
    void Start()
    {
        gameplay = FindObjectOfType<Gameplay>();
    }
    void Update()
    {
        if (gameplay.timerIsOn)
        {
            time -= Time.deltaTime;
            // The cast truncates before dividing: 125.7 seconds shows as 02:05.
            int minutes = (int)time / 60;
            int seconds = (int)time % 60;

            if (time > 0)
            {
                timetext.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // Clearing the flag stops the countdown, so Lose is scheduled only once.
                gameplay.timerIsOn = false;
                Invoke("Lose", 1);

            }
        }

    }
    void Lose()
    {
        gameplay.Lose();
    }

}
