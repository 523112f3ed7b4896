/*
 * Keeps one instance whose static Next picks a random index from 0 to 4 and activates that object
 * in Skills, so Skills needs at least five entries. Earlier picks are left active.
 */
using System.Collections.Generic;
using UnityEngine;
// 此脚本，控制技能的保存和玩家最近的释放【本添加到ALL物体上】，这是静态的，因此可以跨场景使用
/*a冰淇淋，b毛绒绒，c棒棒糖，d肌肉，e玩具*/
//当往列表中添加新的技能时，在inspector中注意顺序相同(添加音乐/预制体
    
public class SkillControlor : MonoBehaviour
{
    private int SkillIndex;
    static SkillControlor instance;
    public List<GameObject> Skills ;//存储的预制体
    void Awake() //静态函数
    {
        if(instance!=null){
            Destroy(this);
            return;
        }

        instance = this;
    }

    void Start()
    {
        
    }


    void Update()
    {
        
    }
    public static void Next()
    {
        
        instance.SkillIndex= new System.Random().Next(0,5);
        instance.Skills[instance.SkillIndex].SetActive(true);
        Debug.Log(string.Format("激活{0}号技能果",instance.SkillIndex));
    }
}
