/*
 * Moves its object right by 2.8 units per second on each physics step; this class sets Driving
 * only in Awake and never clears it.
 */
using UnityEngine;

public class RabbitDrive : MonoBehaviour
{
    bool Driving;

    void Awake()
    {
        Driving = true;
    }

        private void FixedUpdate() {
            if(Driving)
            {
            Vector3 pos = gameObject.transform.position;
            pos.x += Time.deltaTime*2.8f;
            gameObject.transform.position = pos;
            }
        }
}
