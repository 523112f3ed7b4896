/*
 * Each frame snaps Player to one of four fixed rotations from the joystick. Arrow clones it
 * touches are destroyed, with -0.2 passed to HealthMins.
 */
using UnityEngine;

public class Turn : MonoBehaviour
{
    public GameObject Player;
    float Turnx;//转向的控制器
    float Turny;
    public Joystick joy;
    void Update()
    {
        Turnx = joy.Horizontal;
        Turny = joy.Vertical;
        Debug.Log(string.Format("x:{0}y:{1}",Turnx,Turny));
        // Input within ±0.3 on both axes leaves rotation unchanged. Horizontal is checked first,
        // so diagonals face sideways.
        if (Turnx!=0||Turny!=0) {
            if (Turnx > 0.3f) { Player.transform.localRotation = new Quaternion(0, 0, 90, -90); }
            else if (Turnx < -0.3) { Player.transform.localRotation = new Quaternion(0, 0, 90, 90); }else if(Turny>0.3f){ Player.transform.localRotation = Quaternion.identity;} else if(Turny<-0.3f){ Player.transform.localRotation = new Quaternion(0,0,180,0);}
        }//旋转实现方式
           
    }

    private void OnTriggerEnter2D(Collider2D Other) {
            if(Other.gameObject.name == "箭头(Clone)")
            {
                Destroy(Other.gameObject);
                HealthBar.HealthMins(-0.2f);
            }
    }
}
