/*
 * Animates one tower's charge and then settles it. Charge makes the sprite white at alpha 0.3, and
 * each physics step fades red and raises alpha until red reaches 0.1. On completion the tower
 * turns transparent, lowers the parent TowerControllor's TowerLeftDown and changes health
 * depending on whether the player stood inside its trigger. The last tower to finish closes the
 * parent group and advances the stage.
 */
using UnityEngine;

public class Tower : MonoBehaviour
{
    bool Charging;//控制蓄力

    bool PlayerIn;//检测角色是否在塔内

    public GameObject Timerr;//赢了调用状态机判断是否过关

    void FixedUpdate()
    {
        if(Charging)
        {
            Color color =gameObject.GetComponent<SpriteRenderer>().color;
            color.r -= Time.deltaTime*0.5f;
            color.a += Time.deltaTime*0.1f;
            gameObject.GetComponent<SpriteRenderer>().color = color;
            // From red 1 at 0.5 per second this takes about 1.8 s, by which time alpha has risen
            // to about 0.48.
            if(color.r<=0.1)//转变完成
            {
                Charging = false;
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
                gameObject.transform.parent.gameObject.GetComponent<TowerControllor>().TowerLeftDown--;
                // If the player is inside, -0.5 goes to HealthMins. If outside, 10 goes to
                // HealthMins, and the controller's Fi may end the round.
                if(PlayerIn)//若角色在敌方攻击的塔内
                {
                    HealthBar.HealthMins(-0.5f);
                }
                else
                {
                    HealthBar.HealthMins(10);
                    if(HealthBar.Dead())
                    {
                        gameObject.transform.parent.gameObject.GetComponent<TowerControllor>().Fi();
                    }
                }
                if(gameObject.transform.parent.gameObject.GetComponent<TowerControllor>().TowerLeftDown<=0)//当活跃的塔为0时，关闭父物体
                {
                    gameObject.transform.parent.gameObject.SetActive(false);//为挂在父物体上的compose设置false
                    if(!HealthBar.Dead())
                    { 
                        // ChooseNext runs before the TobeFi check, and while End is set it starts
                        // nothing, so Win is what follows.
                        SecondPart.ChooseNext(); 
                        if(Timer.TobeFi)
                        {
                            Timerr.GetComponent<Timer>().Win();
                        }
                    }
                }
            }
        }//塔还在蓄力状态
        
    }
    public void Charge()//接受函数且重新颜色
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);

        Charging = true;
    }

    //--防守塔
    private void OnTriggerStay2D(Collider2D collision) {//在范围内的情况


        // The player is matched by object name. Only the blue channel changes, so the tint marks
        // the player being in range without disturbing the charge's red and alpha.
        if(collision.gameObject.name == "最帅气的主角"  )
        {
            PlayerIn = true;
            Color newColor = gameObject.GetComponent<SpriteRenderer>().color;
            newColor.b = 0;
            gameObject.GetComponent<SpriteRenderer>().color = newColor;
        }
    }
    private void OnTriggerExit2D(Collider2D collision) {
        if(collision.gameObject.name == "最帅气的主角"  )
        {
            PlayerIn = false;
            Color newColor = gameObject.GetComponent<SpriteRenderer>().color;
            newColor.b = 1;
            gameObject.GetComponent<SpriteRenderer>().color = newColor;
        }
    }

}
