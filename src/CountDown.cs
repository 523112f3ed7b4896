/*
 * Shows a whole-second countdown, then "GO!", then starts the Timer and unlocks player movement.
 * CountTimer set to -1 means idle.
 */
using TMPro;
using UnityEngine;

public class CountDown : MonoBehaviour
{
    public GameObject Timedown;
    public GameObject ToStart;
    public GameObject Atimer;
    Timer Ti;
    float CountTimer;
    TextMeshProUGUI Ttext;
    // Start is called before the first frame update
    void Start()
    {
        Ti= Atimer.GetComponent<Timer>();
        Ttext= Timedown.GetComponent<TextMeshProUGUI>();
        CountTimer = -1f;
    }

    // Update is called once per frame
    void Update()
    {
        if (CountTimer != -1f)
        {
            if (CountTimer <= 0)
            {
                
                CountTimer = -1;
                Timedown.SetActive(false);
                ToStart.SetActive(true);
                Ti.StartTime();
                Ti.Start1();
                Move.MoveExcept = true;
            } 
            else if (CountTimer >= 0 & CountTimer <= 1)
            {
                Ttext.text = "GO!";
                CountTimer -= Time.deltaTime;
            }else
            {
                // Count adds 0.99 so the first number shown is T. For example, T = 3 starts at
                // 3.99 and shows 3, then 2, and below 1 shows GO!.
                Ttext.text = Mathf.Floor(CountTimer).ToString();
                CountTimer -= Time.deltaTime;
            }
        }
    }
    public void Count(float T)
    {
        Timedown.SetActive(true);
        // Any T at or below -0.99 makes the next Update finish at once.
        CountTimer = T + 0.99f;
        Debug.Log("成功接受倒计时");
    }
}
