/*
 * Drives the player from joystick and touch input. Update copies the stick into movex and movey,
 * sets the animator's moving flag, and on Space or a new right-half touch fires the armed skill
 * and the item check. FixedUpdate turns those stored values into a rigidbody position. Other
 * classes flip the static flags MoveExcept, ActingExcept and skill to freeze movement, block the
 * item check or arm a skill.
 */
using UnityEngine;
using System;

public class Move : MonoBehaviour
{
    public static float HeroSpeed = 5;
    public GameObject SkillIcon;//给kru技能用
    private Rigidbody2D footcircle;
    private float movex, movey;//优化移动方式
    private float uspeed;
    private Animator HeroAni;

    public static bool MoveExcept;//移动isTrigger；
    public static bool ActingExcept;//拾取isTrigger；
    public static bool skill;//判断是否使用技能

    public GameObject SkillSE;
    private float StunnedTimer;

    public Joystick joy;
    

    void Start()
    {
        ActingExcept= true;
        // Negative means no stun is running, so the first Update clears Ahead.stunned.
        StunnedTimer = -1;
        PlayerPrefs.SetInt("ActingAllowed",1);
        footcircle = GetComponent<Rigidbody2D>();
        HeroAni = GetComponent<Animator>();
        MoveExcept = true;
    }
    void Update()//延时器
    {
        // After the countdown drops below zero it is pinned at -1, and Ahead.stunned is cleared
        // again on every later frame, not just once.
        if(StunnedTimer >= 0)StunnedTimer -= Time.deltaTime;
        else
        {
            StunnedTimer = -1;
            Ahead.stunned = false;
        }
        if (MoveExcept)
        {
            movex = joy.Horizontal;
            movey = joy.Vertical;
        }
        else { movex = 0; movey = 0; }
        if (movex != 0 || movey != 0) { HeroAni.SetBool("moving", true); }
        else { HeroAni.SetBool("moving", false); }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (skill)
            {
                UseSkill();
                skill = false;
            }
            if (ActingExcept) { Act(); }
        }

        for (int i = 0; i < Input.touchCount; i++)
        {

            Vector3 point = Input.GetTouch(i).position;

            // Screen.width / 2 is integer division. Only touches in their Began phase count, so a
            // held finger fires once.
            if (point.x > Screen.width / 2 && Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (skill)
                {
                    UseSkill();
                    skill = false;
                }
                if (ActingExcept) { Act(); }
            }
        }
    }//操作（* ￣︿￣）

    private void FixedUpdate()
    {
        //物理移动
        if (Math.Abs(movex) + Math.Abs(movey) == 2) uspeed = HeroSpeed / 2;
        else uspeed = HeroSpeed;
        // uspeed is halved only when both axes are at full ±1, and it scales only the vertical
        // step. With HeroSpeed 5 and input (1,1), x moves 5·dt and y moves 2.5·dt.
        Vector2 move = transform.position;
        move.x += HeroSpeed * movex * Time.deltaTime;
        move.y += uspeed * movey * Time.deltaTime;
        footcircle.position = move;
    }//移动

    private void Act()
    {
        Vector2 up;
        up.x = 0; up.y = 1;
        // Casts 2 units straight up from the rigidbody and hits only colliders on the Item layer.
        RaycastHit2D hit = Physics2D.Raycast(footcircle.position, up, 2f, LayerMask.GetMask("Item"));
        if (hit.collider != null)//点击物品触发事件
        {
            Book book = hit.collider.gameObject.GetComponent<Book>();
            if (book != null)
            {
                book.OpenBook();
            }
        }
    }

    private void UseSkill()
    {
        SkillSE.GetComponent<AudioSource>().Play();
        SkillIcon.SetActive(false);
        Ahead.stunned = true;
        StunnedTimer = 0.2f;
    }//使用技能
    /// <summary>
    /// Public form used by Timer. Unlike the private overload, it clears skill itself and can skip
    /// the sound, and it also starts the 0.2 s stun countdown.
    /// </summary>
    public void UseSkill(bool playSound)
    {
        skill = false;
        if (playSound) { SkillSE.GetComponent<AudioSource>().Play(); }
        SkillIcon.SetActive(false);
        Ahead.stunned = true;
        StunnedTimer = 0.2f;
    }

    public void Fi()
    {
        MoveExcept = true;
        ActingExcept = true;
    }
}
