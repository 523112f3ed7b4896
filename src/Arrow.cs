/*
 * Makes the object slide down at 4 local units per second and, when it touches the object named
 * below, removes 5 health and destroys itself.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{

    // Update is called once per frame
    void FixedUpdate()
    {
        Vector3 p;
        p = transform.localPosition;
        p.y -= Time.deltaTime * 4;
        transform.localPosition = p;
    }
    private void OnTriggerEnter2D(Collider2D Other)
    {
        if (Other.gameObject.name == "最帅气的主角")
        {
            
            HealthBar.HealthMins(5);
            Destroy(gameObject);

        }
    }
}
