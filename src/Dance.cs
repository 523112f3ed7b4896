/*
 * Spawns an arrow on a random one of four roads about every half second. After 10 arrows it clears
 * them all, restores movement, and moves the game on if the player is still alive.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dance : MonoBehaviour
{
    int RoadIndex;
    float ArrowTimer;
    public List<GameObject> Roads;
    int ArrowCount;
    public GameObject Turnn;
    public GameObject Player;
    public GameObject Timerr;
    void FixedUpdate()
    {
        if(ArrowTimer >= 0)
        {
            // The timer must drop below zero before firing, so each interval runs slightly over
            // 0.5 seconds.
            ArrowTimer -= Time.deltaTime;
        }else
        {
            ArrowTimer = 0.5f;
            // Next(0, 4) excludes 4, so the index is 0 to 3, matching the four roads cleared in
            // End.
            RoadIndex = new System.Random().Next(0, 4);
            Roads[RoadIndex].GetComponent<Road>().Generate();
            ArrowCount++;
        }
        if(ArrowCount >= 10)
        {
            End();
        }
    }
    public void Initialize()
    {
        ArrowCount = 0;
        // Gives a one-second pause before the first arrow.
        ArrowTimer = 1;
    }
    void End()
    {
        for (int j =0;j<=3;j++)
        {
            for(int i = 0;i<Roads[j].transform.childCount;i++)
            {
                // Destroy takes effect at the end of the frame, so childCount stays steady through
                // this loop.
                Destroy(Roads[j].transform.GetChild(i).gameObject);
            }
        }
        Turnn.SetActive(false);
        Move.MoveExcept = true;
        ArrowTimer = 1;
        ArrowCount = 0;
        gameObject.SetActive(false);
        if (!HealthBar.Dead())
        {
            SecondPart.ChooseNext();
            if (Timer.TobeFi)
            {
                Player.transform.localRotation = Quaternion.identity;
                Timerr.GetComponent<Timer>().Win();
            }
        }
    }
}
