/*
 * Holds the player's health, from 0 to 100, and draws it as a mask whose height is in proportion
 * to health. Other scripts change health through the static HealthMins and Mins, and check Dead.
 * When health reaches zero, FixedUpdate shows the end screens, locks movement, resets the chaser
 * and the scene groups, and refills health to 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    float HurtCooldown;
    static HealthBar instance;
    float HealthMaskLength;
    public float CurHealth;
    /// <summary>
    /// Continuous drain in health per second, shared statically. Ahead sets it to 10 on contact.
    /// </summary>
    public static float Mins;
    public GameObject End;
    public GameObject SmallEnd;
    public GameObject Gua;
    public GameObject HealthBarCompose;
    public GameObject Eggs;
    public GameObject Fixs;
    public GameObject Fixs2;
    public GameObject Compose1;
    public GameObject Compose2;
    public GameObject Compose3;
    public GameObject Compose4;
    Image HealthMask;
    private void Awake()
    {
        if (instance != null)
        {
            // Destroy(this) removes only this duplicate component, so the first HealthBar stays
            // the one that static calls use.
            Destroy(this);
            return;
        }
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        HealthMask = gameObject.GetComponent<Image>();
        HealthMaskLength = HealthMask.rectTransform.rect.height;
        Mins = 0;
        CurHealth = 100;
        HurtCooldown = 0;
    }
    void FixedUpdate()
    {
        HealthMask.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, HealthMaskLength*(CurHealth/100));
        if (CurHealth <= 0)
        {
            //*********************//游戏结束
            SecondPart.End = false;
            End.SetActive(true);
            SmallEnd.SetActive(true);
            HealthBarCompose.SetActive(false);
            Move.MoveExcept = true;
            Move.ActingExcept = true;
            // Health is refilled here, so Dead is only true between a fatal HealthMins call and
            // the next physics step.
            CurHealth = 100;
            Gua.GetComponent<Ahead>().Fi();
            Eggs.SetActive(false);
            HealthMask.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, HealthMaskLength * (CurHealth / 100));
            GameObject.FindGameObjectWithTag("Player").GetComponent<Move>().UseSkill(false);
            Fixs.SetActive(false);
            Fixs2.SetActive(false);
            Compose1.SetActive(false);
            Compose2.SetActive(false);
            Compose3.SetActive(false);
            Compose4.SetActive(false);
        }
        HurtCooldown -= Time.deltaTime;
        if (Mins != 0)
        {
            if (HurtCooldown <= 0)
            {
                // While draining, the hurt sound plays at most once per second.
                HurtCooldown = 1;
                gameObject.GetComponent<AudioSource>().Play();   //受伤时的一系列操作
            }
            CurHealth -= Mins* Time.deltaTime;
            HealthMask.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, HealthMaskLength * (CurHealth / 100));
        }
    }
    public static void HealthMins(float MinsNum)
    {
        // A positive amount damages and a negative one heals, capped at 100 with no lower bound.
        // For example, 99 healed by 2 gives min(101, 100) = 100.
        instance.CurHealth = Mathf.Min(instance.CurHealth - MinsNum, 100);
        instance.HealthMask.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, instance.HealthMaskLength * (instance.CurHealth/100));
        if (MinsNum > 0)
        {
            instance.gameObject.GetComponent<AudioSource>().Play();   //受伤时的一系列操作
        }
    }
    public static bool Dead()
    {
        if (instance.CurHealth <= 0)
        {
            return true;
        }
        return false;
    }
}
