/*
 * Raises its object 3 units per second until its local y reaches -0.5. Each entry of a
 * HeroCar-tagged collider passes 10 to HealthMins, and Goal's End is called once HealthBar reports
 * dead.
 */
using UnityEngine;

public class SPI : MonoBehaviour
{
    bool Raising;
    public GameObject Goal;

    void Awake()
    {
        Raising = true;
    }

    void FixedUpdate()
    {
        if(Raising){
            Vector3 pos = gameObject.transform.position;
            pos.y += Time.deltaTime*3f;
            gameObject.transform.position = pos;

            if(gameObject.transform.localPosition.y>=-0.5f)Raising = false;
        }
    }
        private void OnTriggerEnter2D(Collider2D Other) {
        if(Other.gameObject.tag == "HeroCar")
        {
            HealthBar.HealthMins(10f);
            if(HealthBar.Dead()){
                Goal.GetComponent<Goal>().End();
            }

        }
    }

}
