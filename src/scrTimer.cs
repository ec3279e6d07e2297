/*
 * Counts down from timerStart and writes minutes and seconds to timeText until StopTimer is set.
 * It activates Explode once half a second or less remains. Start turns the bomb object off and
 * then on again.
 */
using TMPro;
using UnityEngine;

public class scrTimer : MonoBehaviour
{
    [SerializeField] private float timerStart = 500;
    private float timer;
    [SerializeField]
    private TMP_Text timeText;
    public GameObject Explode;
    public bool StopTimer;
    public GameObject bomb;
    // Start is called before the first frame update
    void Start()
    {
        timer = timerStart;
        bomb.SetActive(false);
        bomb.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        int timerMinutes = (int)Mathf.Floor(timer / 60);
        // A timer value of 125.7 gives 2 minutes and 5 seconds, which is shown as "2 : 05".
        int timerSeconds = (int)Mathf.Floor(timer - (timerMinutes * 60));
        if (!StopTimer)
        {
            
            if (timerSeconds < 10)
            {

                timeText.text = timerMinutes.ToString() + " : 0" + timerSeconds.ToString();
            }
            else
            {
                timeText.text = timerMinutes.ToString() + " : " + timerSeconds.ToString();
            }
            // Once Explode is active, the countdown stops decreasing.
            if (timer <= 0.5f && !Explode.activeSelf)
            {
                Explode.SetActive(true);
            }
            else if (!Explode.activeSelf)
            {
                timer -= Time.deltaTime;
            }
        }

    }
}
