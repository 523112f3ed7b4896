/*
 * Runs two clocks on physics steps. The stage clock shows whole seconds in this object's
 * TextMeshPro text and at 90 s sets SecondPart.End and TobeFi. The chase clock, started by Start1,
 * counts to 30 s. When the chase clock runs out, it tears down the chase, freezes the player and
 * restarts the stage opening through SecondPart.SecondOpen. Win shows the end screens and copies
 * the health value into the win text.
 */
using TMPro;
using UnityEngine;

public class Timer : MonoBehaviour
{
    //总计时器
    float ATimer;//倒计时总时间
    public bool ATiming;//是否在计数


    //投掷第三小游戏的计时
    private float ChaseTimer;
    private bool Chasing;//投掷控制器内部反映是否开始


    private TextMeshProUGUI TimeText;//TroubleS2Time

    public GameObject FSkill;//从一开始时禁用，玩的途中激活则用。FROMGu
    public GameObject FSkillCollect;
    
    public GameObject Gu;//投掷时启用应该点击技能
    private Ahead Gua;

    public GameObject EndUI;//不透明块
    public GameObject WinUi;//failureUi在VS1时取消激活，然后物理碰撞直接把Player移到相机外，启用winUI即可。

    public static bool TobeFi;//此变量检测在SPart中最后一个小游戏结束后是否正确结束游戏

    public GameObject WinHeal;//体力条组件
    public GameObject GuFic;
    public GameObject FightUI;//下部ui按键


    void Start()
    {
        Gua = Gu.GetComponent<Ahead>();

        TimeText = gameObject.GetComponent<TextMeshProUGUI>();
    }

    void FixedUpdate()
    {
        if (ATiming)
        {
            ATimer += Time.deltaTime;
            // Floor drops the fraction, so 12.7 s shows as 12.
            TimeText.text = Mathf.Floor(ATimer).ToString();
            if (ATimer >= 90)
            {
                SecondPart.End = true;//解锁静态成员，最后一个小游戏结束后游戏成功。
                ATiming = false;
                TobeFi=true;//检测能否结束游戏的
            }
        }//整体计时器

        //投掷计时
        if (Chasing)
        {
            // Reaching 30 s counts as failing the third mini-game, and this block is the only
            // place that clears Chasing.
            if (ChaseTimer >= 30)
            {//第三小游戏失败
                FSkill.SetActive(false);
                FSkillCollect.SetActive(false);

                Chasing = false;
                ChaseTimer = 0;
                Gua.Started = false;//这是我让情况转换的，需要避免点击时会出点小问题

                // ATimer is not reset here, so when the opening turns ATiming back on, the stage
                // clock resumes from its current value.
                ATiming = false;
                Move.MoveExcept = false;//角色是否开启移动
                SecondPart.SecondOpen();
                Gua.Dfic.SetActive(false);
                GameObject.FindGameObjectWithTag("Player").GetComponent<Move>().UseSkill(false);//添加使用技能，在以下一小波开始前
            }
            else
            {
                ChaseTimer += Time.deltaTime;
            }
        }
    }

    public void StartTime()//SecondPart的Fixed
    {
        ATimer = 0f;
        ATiming = true;
    }
    public void Start1()//第三小游戏判定胜利脚本
    {
        ChaseTimer =0 ;
        Chasing = true;//控制器

        Gua = Gu.GetComponent<Ahead>();//应该已经进行操作了。
        Gua.CatchMode(true);////UI显示提示，记录是否已经点击，将panel和actingexcept关闭，
    }
    public void Win()//赢了情况下-
    {
        GuFic.SetActive(false);
        EndUI.SetActive(true);
        WinUi.SetActive(true);

        Gua.Fi();
        Move.MoveExcept = true;//角色是否开启移动
        Move.ActingExcept = true;//角色是否开启拾取
        TobeFi = false;
        // WinHeal receives the health value before the next line resets CurHealth to 100.
        WinHeal.GetComponent<TextMeshProUGUI>().text = GameObject.FindGameObjectWithTag("HealthBar").GetComponent<HealthBar>().CurHealth.ToString();
        GameObject.FindGameObjectWithTag("HealthBar").GetComponent<HealthBar>().CurHealth = 100;//通过更改血量和分数的值来获取ui来达到效果

        FightUI.SetActive(false);


    }
}
