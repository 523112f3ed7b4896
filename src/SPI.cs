using UnityEngine;

public class SPI : MonoBehaviour
{
    bool Rasing;
    public GameObject Goal;

    void Awake()
    {
        Rasing = true;
    }

    void FixedUpdate()
    {
        if(Rasing){
            Vector3 pos = gameObject.transform.position;
            pos.y += Time.deltaTime*3f;
            gameObject.transform.position = pos;

            if(gameObject.transform.localPosition.y>=-0.5f)Rasing = false;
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
