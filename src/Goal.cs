/*
 * Ends the race at the finish line. The rabbit car arriving costs 10 health and the hero car
 * arriving restores 2. Either way the race objects are hidden, the hero is restored, and the game
 * moves on if the player is alive.
 */
using UnityEngine;

public class Goal : MonoBehaviour
{
    public GameObject CarCompose;
    public GameObject Hero;
    public GameObject HeroCar;
    public GameObject Timerr;
    void OnTriggerEnter2D(Collider2D Other)
    {
        if (Other.gameObject.name=="兔兔赛车")
        {
            HealthBar.HealthMins(10);
            End();
        }else if(Other.gameObject.name == "主角赛车")
        {
            HealthBar.HealthMins(-2);
            End();
        }
    }
    public void End()
    {
        CarCompose.SetActive(false);
        SecondPart.HeroSprite.enabled = true;
        HeroCar.SetActive(false);
        // Resets any rotation the hero picked up during the race.
        Hero.transform.localRotation = Quaternion.identity;
        if (!HealthBar.Dead())
        {
            SecondPart.ChooseNext();
            if (Timer.TobeFi)
            {
                Timerr.GetComponent<Timer>().Win();
            }
        }
    }
}
