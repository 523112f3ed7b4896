/*
 * Chases the player's Rigidbody2D, cycling between a walking phase and a short dash phase on a
 * countdown. While touching the player it drains their health by setting HealthBar.Mins. CatchMode
 * arms or disarms the chase, Fi resets and hides the chaser, and the shared static stunned flag
 * pushes the chaser away from the player.
 */
using UnityEngine;

public class Ahead : MonoBehaviour
{
    Rigidbody2D gugu;
    Transform Playertrans;
    public float Speed;
    public float WalkSpeed;
    public float DashSpeed;
    public bool Dashing;
    Animator GuAni;
    bool Flashing;
    /// <summary>
    /// Time left in the current phase: 5 seconds of walking, then 0.8 seconds of dashing.
    /// </summary>
    float Dtimer;
    public static bool stunned;
    public GameObject Dfic;
    public bool Started;

    // Start is called before the first frame update
    void Start()
    {
        stunned = false;
        gugu=GetComponent<Rigidbody2D>();
        Playertrans = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        GuAni = GetComponent<Animator>();
        Flashing = false;
    }
    void FixedUpdate()
    {
        if (Started)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the phase timing follows
            // physics steps.
            Dtimer -= Time.deltaTime;
            if (Dtimer <= 0)
            {
                if (!Flashing)
                {
                    Speed = DashSpeed;
                    Dtimer = 0.8f;
                    Flashing = true;
                    Dfic.SetActive(true);
                }
                else
                {
                    Speed = WalkSpeed;
                    Dtimer = 5;
                    Flashing = false;
                    Dfic.SetActive(false);
                }
            }
            if (Dashing)
            {
                GuAni.SetBool("dashing", true);
                Vector2 l;
                float a = Playertrans.position.x - gugu.position.x;
                float b = Playertrans.position.y - gugu.position.y;
                // Turns the offset to the player into a unit vector. For example, offset (3, 4)
                // gives c = 5 and l = (0.6, 0.8).
                float c = (float)System.Math.Sqrt(a * a + b * b);
                l.x = a / c;
                l.y = b / c;
                if (stunned)
                {
                    // Backs away at a fixed 20 units per second. Setting Dtimer negative during a
                    // dash ends the dash on the next step.
                    gugu.position += 20 * Time.deltaTime * -l ;
                    if (Flashing)
                    {
                        Dtimer = -1f;
                    }
                }
                else
                {
                    gugu.position += Speed * Time.deltaTime * l;
                }
            } else
                GuAni.SetBool("dashing", false);
            
        }
    }
    void OnTriggerEnter2D(Collider2D Oth)
    {
        if (Oth.gameObject.tag == "Player" & Started)
        {
            // The drain rate, in health per second, that HealthBar.FixedUpdate applies until the
            // exit trigger sets it back to 0.
            HealthBar.Mins = 10;
        }
    }
    void OnTriggerExit2D(Collider2D Oth)
    {
        if (Oth.gameObject.tag == "Player" )
        {
            HealthBar.Mins = 0;
        }
    }
    public void CatchMode(bool started)
    {
        // Arming starts in the walking phase, so the first dash comes 5 seconds later.
        Dtimer = 5;
        Speed = WalkSpeed;
        Flashing = false;
        Dfic.SetActive(false);
        Started = started;
    }
    public void Fi()
    {
        Started = false;
        Speed = WalkSpeed;
            Dtimer = 5;
            gameObject.SetActive(false);
        gameObject.transform.position = new Vector3(0.42f, 3.18f, 0f);
    }
}
