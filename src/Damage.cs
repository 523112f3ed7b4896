/*
 * Runs one charging warning zone of a tower. Charge starts a fade-in. When the fade is complete
 * the zone strikes once, damaging the player if they are inside or healing slightly if not. It
 * counts down the parent TowerControllor's strikes, and after the last strike it hides the tower
 * and moves the game on.
 */
using UnityEngine;

public class Damage : MonoBehaviour
{
    bool Charging;
    bool PlayerIn;
    public GameObject Timerr;
    void FixedUpdate()
    {
        if (Charging)
        {
            Color Temp = gameObject.GetComponent<SpriteRenderer>().color;
            // Alpha rises by 0.1 per second, so reaching 0.5 takes about 5 seconds.
            Temp.a += Time.deltaTime * 0.1f;
            gameObject.GetComponent<SpriteRenderer>().color = Temp;
            if (Temp.a >= 0.5)
            {
                Charging = false;
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 0);
                // Each finished charge uses up one of the tower's strikes, whether or not it hit
                // the player.
                gameObject.transform.parent.gameObject.GetComponent<TowerControllor>().TowerLeftDown--;
                if (PlayerIn)
                {
                    HealthBar.HealthMins(10);
                    if (HealthBar.Dead())
                    {
                        gameObject.transform.parent.gameObject.GetComponent<TowerControllor>().Fi();
                    }
                }
                else
                {
                    // A negative amount heals: dodging restores 0.5 health.
                    HealthBar.HealthMins(-0.5f);
                }
                if (gameObject.transform.parent.gameObject.GetComponent<TowerControllor>().TowerLeftDown<=0)
                {
                    gameObject.transform.parent.gameObject.SetActive(false);
                    if (!HealthBar.Dead())
                    {
                        // The game only moves to the next challenge, or wins, if the player
                        // survived the last strike.
                        SecondPart.ChooseNext();
                        if (Timer.TobeFi)
                        {
                            Timerr.GetComponent<Timer>().Win();
                        }
                    }
                }
                
            }
        }
    }
    public void Charge()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 0);
        Charging = true;
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.name == "最帅气的主角")
        {
            PlayerIn = true;
            Color Temp = gameObject.GetComponent<SpriteRenderer>().color;
            // Adding blue to the red zone changes its tint while the player stands inside.
            Temp.b = 1;
            gameObject.GetComponent<SpriteRenderer>().color = Temp;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.name == "最帅气的主角")
        {

            PlayerIn = false;
            Color Temp = gameObject.GetComponent<SpriteRenderer>().color;
            Temp.b = 0;
            gameObject.GetComponent<SpriteRenderer>().color = Temp;
        }
    }
}
