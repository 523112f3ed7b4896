/*
 * Smoothly follows the player, or another target, with the main camera. When FreeMove is on,
 * mouse-wheel zoom is queued in changesaver. FixedUpdate then applies that queued amount gradually
 * and, after the wheel has been idle, eases the size back toward a middle band.
 */
using UnityEngine;

public class CameraSc : MonoBehaviour
{
    public float ChangeSpeed;
    float maximum=6f;
    float minimum=3f;
    Rigidbody2D CameraRigidbody;
    Transform Playertrans;
    Transform Camtran;
    bool ChangeAccept;
    /// <summary>
    /// Pending zoom amount. It is positive to grow the orthographic size and negative to shrink it,
    /// and FixedUpdate pays it off at ChangeSpeed per second.
    /// </summary>
    float changesaver;
    bool Following;
    bool ObjectFollowingMode;
    Vector2 Target;
    Vector2 move;
    /// <summary>
    /// Seconds since the wheel last moved. Drift-back zoom waits until this reaches 0.3.
    /// </summary>
    float backtimer;
    public bool FreeMove;
    // Start is called before the first frame update
    void Start()
    {
        Following = true;
        ChangeAccept = true;
        // This replaces any inspector value, so all zoom and follow rates start from 20.
        ChangeSpeed = 20;
        Camtran = transform;
        CameraRigidbody = GetComponent<Rigidbody2D>();
        Playertrans = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        ObjectFollowingMode = true;       
    }

    // Update is called once per frame
    void Update()
    {
        if (FreeMove)
        {
            if (Input.GetAxis("Mouse ScrollWheel") > 0)
            {
                // Scrolling up queues a smaller size (zoom in). With ChangeSpeed 20 and a 0.016 s
                // frame, one frame queues -3.2.
                changesaver -= ChangeSpeed * 10 * Time.deltaTime;
            }
            if (Input.GetAxis("Mouse ScrollWheel") < 0)
            {
                changesaver += ChangeSpeed * 10 * Time.deltaTime;
            }
            if (Input.GetAxis("Mouse ScrollWheel") == 0)
            {
                backtimer += Time.deltaTime;
            }
            else
            {
                backtimer = 0;
            }
            // Keeps the size within 3 to 6, whatever the queued zoom has done.
            Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, minimum, maximum);
            }
       
    }
    void FixedUpdate()
    {
        if (backtimer >= 0.3 & FreeMove)
        {
            // After idling, the size drifts at ChangeSpeed/8 per second into the 4 to 4.7 band.
            if (Camera.main.orthographicSize > 4.7)
            {
                Camera.main.orthographicSize -= Time.deltaTime * ChangeSpeed / 8;
            }
            if(Camera.main.orthographicSize <4)
            {
                Camera.main.orthographicSize += Time.deltaTime * ChangeSpeed / 8;
            }
            // Outside these bounds, queued zoom is cancelled so the drift is not fought.
            if (Camera.main.orthographicSize > 4.89||Camera.main.orthographicSize < 2.81)
            {
                changesaver = 0;
            }
        }
        if (Following)
            {
            if (ObjectFollowingMode)
            {
                move = Playertrans.position;
                move.y += 0.5f; 
            }
            else
            {
                move = Target;
            }
                // Moves a fixed fraction of the gap each step. With ChangeSpeed 20 and a 0.02 s
                // step, that is 20/2 × 0.02 = 20% of the gap.
                move.x = CameraRigidbody.position.x + (move.x - CameraRigidbody.position.x) * ChangeSpeed / 2 * Time.deltaTime;
                move.y = CameraRigidbody.position.y + (move.y - CameraRigidbody.position.y) * ChangeSpeed / 2 * Time.deltaTime;
                CameraRigidbody.position = move;
            

        }
        if (ChangeAccept)
        {
            // The ±0.1 dead zone stops small leftovers from jittering the size.
            if (changesaver > 0.1)
            {
                Camera.main.orthographicSize += Time.deltaTime * ChangeSpeed;
                changesaver -= Time.deltaTime * ChangeSpeed;
                
            }
            if(changesaver<-0.1)
            {
                Camera.main.orthographicSize -= Time.deltaTime * ChangeSpeed;
                changesaver += Time.deltaTime * ChangeSpeed;
            }
        }
    }
    /// <summary>
    /// Restores following of the object tagged Player, undoing the overload below.
    /// </summary>
    public void ChangeTran()
    {
        Playertrans = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }
    public void ChangeTran(GameObject Target)
    {
        Playertrans = Target.GetComponent<Transform>();
    }
}
