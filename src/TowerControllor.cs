/*
 * OpenTower resets the four towers to transparent, copies Ts into the working list CTs and starts
 * a countdown. After 1 s, and then every 1.7 s, one random tower still in CTs is told to Charge
 * and is removed. Counting stops after four picks, and each tower lowers TowerLeftDown as it
 * finishes.
 */
using System.Collections.Generic;
using UnityEngine;

//1.此脚本用以控制由四个塔组成的列表。
//2.它的大小为4【表示有四个塔】
//3.计时器速度固定

public class TowerControllor : MonoBehaviour
{
    public List<GameObject> Ts;//没使用过的塔，保持不变
    public List<GameObject> CTs ;//被使用的塔

    float TowerTimer;//计时器

    public int TowerLeft;//标记还有多少塔在休眠【休眠为0时激活新组件】
    bool Counting;

    public int TowerLeftDown;//计数塔有多少在活跃

    void Update()
    {
        if (Counting)
        {
            TowerTimer -= Time.deltaTime;
            if (TowerTimer <= 0)//更新数据
            {
                TowerLeft--;
                TowerTimer = 1.7f;

                // Next(Count) picks only among towers still in CTs, so no tower charges twice in a
                // round.
                int i = new System.Random().Next(CTs.Count);

                if(CTs[i].GetComponent<Tower>()!=null){CTs[i].GetComponent<Tower>().Charge();}//调用其上脚本的充电函数与伤害函数
                if(CTs[i].GetComponent<Damage>()!=null){CTs[i].GetComponent<Damage>().Charge();}

                CTs.Remove(CTs[i]);

            }

            if (TowerLeft <= 0) {Counting = false;}
        }
    }
    public void OpenTower()
    {
        Fi();
        CTs.AddRange(Ts);//全部添加进列表
        TowerTimer = 1;
        TowerLeft = 4;
        TowerLeftDown = 4;

        Counting = true;

    }
    public void Fi()
    {
        CTs= new List<GameObject>();

        Debug.Log("触发初始化");
        // Fixed to indices 0 to 3, so Ts needs at least four entries.
        for (int i = 0; i <= 3; i++)
        {
            Ts[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
    }
}
