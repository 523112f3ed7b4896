/*
 * Runs the second stage through a single static instance. SecondOpen starts an opening in which
 * this object spins and glides toward a fixed point while the camera follows it. On arrival,
 * FixedUpdate places the player, hands the camera back, starts the shared Timer and calls
 * ChooseNext. ChooseNext picks one of four mini-games at random and switches on its object group.
 * Tower calls ChooseNext again when its round ends, and once Timer sets End no further mini-game
 * starts.
 */
using UnityEngine;

public class SecondPart : MonoBehaviour
{
    int LastGame;
    static SecondPart instance;
    public CameraSc Camera;//第二阶段开始时会虚化,在开始函数进行
    private bool Opening;
    public GameObject ring;//环效果

    private float angle;


    public GameObject Atimer;//计时器
    private Timer Ti;

    public GameObject Player;//角色
    public static SpriteRenderer HeroSprite;//在Start处记录角色默认有的组件
    public static bool End;//表示是否结束游戏


    //已经导出的游戏物体
    public GameObject CarCompose;
    public GameObject HeroCar;
    public GameObject RabbitCar;


    public GameObject DanceCompose;
    public GameObject DanceCollider;

    public GameObject TowerCompose;

    public GameObject DodgeCompose;

    private void Awake()//静态化调用
    {
        // A second copy removes only its own component, so instance keeps pointing at the first.
        if(instance != null)
        {
            Destroy(this);
            return;
        }
        instance = this;
    }

    private void Start() {//摄像机调用范围限定

        // Reads the sprite from the inspector-assigned Player before the tag lookup below replaces
        // Player.
        HeroSprite = Player.GetComponent<SpriteRenderer>();//第二阶段开始前，获取角色的组件，用以直返

        Ti = Atimer.GetComponent<Timer>();//获取计时器组件

        Camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraSc>();//获得摄像机的组件
        Debug.Log(instance.Camera);

        Player = GameObject.FindGameObjectWithTag("Player");//緩沖
    }

    private void FixedUpdate() {
        
        if (Opening)
        {//开场转圈
            angle = 99;
            Vector3 localpos = instance.gameObject.transform.position;//旧位置
            // Each step closes 0.8·deltaTime of the remaining gap to (0.42, 6.59). At a 0.02 s
            // step that is 1.6%, so a gap of 5 shrinks by 0.08 on the first step.
            localpos.x += (0.42f-localpos.x)*Time.deltaTime*0.8f;
            localpos.y += (6.59f-localpos.y)*Time.deltaTime*0.8f;


            instance.gameObject.transform.Rotate (0,0,angle);//旋转
            instance.gameObject.transform.position = localpos;//上移
            // Both differences are signed and joined with a non-short-circuit &, so the opening
            // ends once neither coordinate is more than 0.5 below its target.
            if(0.42f-localpos.x<=0.5 & 6.59f - localpos.y<=0.5)
            {
                Opening = false;
                instance.gameObject.transform.rotation = Quaternion.identity;//页面被摄像机拍到正上方时，将自己的角度正位
                Vector3 newPosition;//设置角色位置
                newPosition.x = 0.66f;newPosition.y = 3.56f;newPosition.z = 0f;
                instance.Player.transform.position = newPosition;//设置角色位置

                instance.Camera.ChangeTran();
                Move.MoveExcept = true;//畫面轉成角色
                Ti.ATiming = true;//開始計時
                ChooseNext();//开始游戏
            }

        }
    }


    public static  void SecondOpen()
    {
        End = false;//开启事件，定义为还在游戏中
        instance.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 2;//否则兔子会在被摄像机摄到时出现在摄像机底层

        instance.Camera.ChangeTran(instance.gameObject);   //鏡頭位置 | 后摄像机影响角色动向

        Debug.Log("成功进入第二阶段脚本");
        instance.Opening = true;//第二阶段开始，开始转圈
        instance.ring.SetActive(true);//转圈圈

    }

    //根据随机数生成器判定接下来将生成的东西
    public static void ChooseNext()
    {
        // Next(0,4) yields 0 to 3, one value for each case below, so the default branch is never
        // taken.
        int game= new System.Random().Next(0,4);
        Debug.Log(game);
        // Player rotation is reset unless Dance is picked twice in a row.
        if( !(game==1 & instance.LastGame ==1) ) //位置重置
        {
            instance.Player.transform.localRotation = Quaternion.identity;
        }
        instance.LastGame = game; 
        // Once Timer has set End at 90 s, no mini-game starts, though LastGame and the rotation
        // are still updated.
        if( !End ) //Car;Dance;Tower;Dodge;
        switch (game)
        {
            case 0:
                instance.Car();
                break;//運送玩具车小游戏

            case 1:
                instance.Dance();
                break;//跳舞小游戏;

            case 2:
                instance.Tower();
                break;//计时击毁小游戏
            case 3:
                instance.Dodge();
                break;//计时游戏
            default:
                break;
        }
    }

    private void Car()
    {
        CarCompose.SetActive(true);

        // newPosition is reused below, so its z of 0 carries over to the player's position.
        Vector3 newPosition;
        newPosition.x = -3.64f;newPosition.y = -0.28f;newPosition.z = 0;
        RabbitCar.transform.position = newPosition;//兔子回到原位


        HeroSprite.enabled = false;//主角组件隐藏【角色主体和待机动作】
        HeroCar.SetActive(true);//激活主角物体


        newPosition.x = -2.88f;newPosition.y = 1.4f;
        Player.transform.position = newPosition;
    }//第一小游戏，生成CarControllor物体，让他运作

    private void Dance()
    {
        // Dance keeps the player in place by turning movement off.
        Move.MoveExcept = false;
        Player.transform.position = new Vector3(0.4f,2,0f);

        DanceCompose.SetActive(true);//DanceCollision会控制tower_new的组件开关
        DanceCompose.GetComponent<Dance>().Initialize();
        DanceCollider.SetActive(true);//开启跳舞碰撞体，大小和动向
    }
    private void Tower()//点击式小游戏
    {
        TowerCompose.SetActive(true);
        TowerCompose.GetComponent<TowerControllor>().OpenTower();
    }
    private void Dodge()//动态Compose
    {
        DodgeCompose.SetActive(true);
        // Dodge reuses TowerControllor, so its group runs the same timed four-tower cycle as
        // Tower.
        DodgeCompose.GetComponent<TowerControllor>().OpenTower();
    }
}
