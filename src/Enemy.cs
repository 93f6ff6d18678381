/*
 * Drives a patrolling guard with NavMeshAgent: it walks between waypoints taken from the children
 * of the "pos" object, and waypoint triggers pick its next target. Each frame three rays form a
 * vision fan; if one hits the player, the guard stops, faces the player and switches to attack.
 * When a guard dies, Die leaves one DiePos marker, updates the kill counters, and sends guards
 * within 18 units to the marker. There they pause for 3 seconds, spin, and then resume patrol.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class Enemy : MonoBehaviour
{

    public static Enemy ins;
    public GameObject jiangli;
    public GameObject DiePos;//死亡点
    public Transform Target;

    public Light SpotLight;
    private NavMeshAgent agent;
    public GameObject pos;
    /// <summary>
    /// Start appends the "pos" children to this serialized list; patrol indices reach 6, so at
    /// least seven children are needed.
    /// </summary>
    public List<Transform> butArray;
    int num;
    private Animator m_animator;//动画机

    public GameObject target;//player对象

    public GameObject DunPai;//盾牌对象
    public GameObject wenhao; //  问号对象
    public int AttackpPos = 0;//盾牌数值


    public GameObject bullet;//射击火焰

    public GameObject circleEnemy;//敌人的圆圈

    public GameObject circle;//敌人的圆圈-准备



    /// <summary>
    /// Set when a ray hits the player; nothing in this class clears it, so the guard keeps chasing
    /// from then on.
    /// </summary>
    public bool faxiandiren = false;//是否有发现敌人？？
    int enemyDienum = 0;//死亡敌人的数量

    bool zhuangdaoqiang = false;

    private RaycastHit hit;


    public int EnemySpeed;//敌人速度

    public int acceleration;//加速度

    public int angularSpeed;//转弯速度

    private Transform Diezhiqian;



    #region 1.扇形参数
    [SerializeField]
    private float _fowardSector = 50;
    #endregion


    #region 2.射线检测的长度
    [SerializeField]
    private float _detectionLength = 7;
    #endregion

    /// <summary>
    /// Set by another guard's Die when this guard is within 18 units of the death; waitr clears it
    /// after the 3-second pause.
    /// </summary>
    private bool faxianDie;

    /// <summary>
    /// The DiePos marker this guard investigates; while it is null, the guard goes to its patrol
    /// Target.
    /// </summary>
    private Transform objpos;//敌人判断死亡点
    bool xuanzhuan;


    private void Awake()
    {
        ins = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        m_animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        pos = GameObject.FindGameObjectWithTag("pos");
        foreach (Transform butt in pos.transform)
        {
            butArray.Add(butt);
        }
        // The integer overload excludes 7, so the first waypoint is child 0 to 6.
        num = UnityEngine.Random.Range(0, 7);
        Target = butArray[num];
        AttackpPos = 0;

        target = GameObject.FindGameObjectWithTag("player");//找到目标对象
        Diezhiqian = Target;

    }

    // Update is called once per frame

    void Update()
    {

        // The player is looked up by name here but by tag in Start; while no object is named
        // "player", the guard only patrols and the vision check is skipped.
        if (GameObject.Find("player") == null)
        {
            agent.SetDestination(Target.transform.position);
            m_animator.SetBool("Run", true);
            m_animator.SetBool("Attack", false);
            return;
        }

        #region 3.射线检测的源点和方向
        //射线长度
        float Length = Vector3.Distance(transform.forward * _detectionLength, transform.position);
        //射线的方向
        Quaternion rightRotation = transform.rotation * Quaternion.AngleAxis(_fowardSector / 2, Vector3.up);
        // The local up and down axes give turns of +_fowardSector/2 and -_fowardSector/2 from the
        // facing, which is ±25° with the default of 50.
        Quaternion leftRotation = transform.rotation * Quaternion.AngleAxis(_fowardSector / 2, Vector3.down);
        //确定射线
        Vector3 startPos = Vector3.forward * Length;
        // Only the direction of these vectors matters, because a Ray normalizes its direction; the
        // raycast distance is capped at _detectionLength below.
        Vector3 endPosLeft = leftRotation * startPos;
        Vector3 endPosRight = rightRotation * startPos;
        //Ray
        Ray ray1 = new Ray(gameObject.transform.position, endPosLeft);
        Ray ray2 = new Ray(gameObject.transform.position, transform.forward);
        Ray ray3 = new Ray(gameObject.transform.position, endPosRight);
        //Ray数组
        Ray[] rayArray = { ray1, ray2, ray3 };
        #endregion



        /*敌人自转*/
        if (xuanzhuan == true)
        {
            // Spins 1 degree per frame while looking around a DiePos marker.
            transform.Rotate(Vector3.up * 1);
        }
        // Chasing the player takes priority: when faxiandiren is also true, the SetDestination
        // below overrides this one in the same frame.
        if (faxianDie == true)//如果发现影响，开始追踪
        {
            if (objpos != null)
            {
                agent.SetDestination(objpos.transform.position);
            }
            else
            {
                agent.SetDestination(Target.transform.position);
            }


        }


        if (faxiandiren == true)//如果发现敌人人，开始追踪
        {
            Vector3 playerpos = target.transform.position;
            agent.SetDestination(playerpos);

        }
        else if (faxianDie == false)
        {
            /*跑到下一个位置*/
            agent.SetDestination(Target.transform.position);
        }


        // An empty branch means no change. The animation resets to running only while the path is
        // not finished and no death is being investigated.
        if (agent.remainingDistance == 0)
        {

        }
        else if (!(faxianDie == false))//敌人还没找到范围 不能回到跑步
        {

        }
        else
        {

            agent.isStopped = false;
            m_animator.SetBool("Attack", false);
            m_animator.SetBool("Run", true);
            m_animator.SetBool("Idle1", false);
            SpotLight.color = Color.white;
        }

        // If any of the three rays (left, centre or right) first hits a collider tagged "player",
        // the guard switches to chase settings, stops in place, faces the player and starts the
        // attack animation.
        for (int i = 0; i < rayArray.Length; i++)
        {
            if (Physics.Raycast(rayArray[i], out hit, _detectionLength) && hit.collider.tag == "player")
            {

                agent.speed = EnemySpeed;
                agent.acceleration = acceleration;
                agent.angularSpeed = angularSpeed;
                SpotLight.color = Color.red;
                transform.LookAt(target.transform.position);
                agent.isStopped = true;
                m_animator.SetBool("Attack", true);
                m_animator.SetBool("Run", false);
                m_animator.SetBool("Idle1", false);
                faxiandiren = true;
                faxianDie = false;


            }
        }
    }

    public void AddScore()//添加小兵的数量信息
    {


    }

    /// <summary>
    /// The dying guard sets its own wenhao to null before the alert loop. Since it also carries the
    /// "enemy" tag, the loop reaches it at distance 0, but it spawns no question mark.
    /// </summary>
    public void Die()//当前小兵死亡
    {
        /*删除以前死亡点，每次只留一个死亡点*/
        GameObject[] tagObjs = GameObject.FindGameObjectsWithTag("DiePos");

        // Removes every existing DiePos marker first, so only the one created next remains.
        for (int i = 0; i < tagObjs.Length; i++)
        {
            if (tagObjs != null)
            {
                Destroy(tagObjs[i]);
            }
        }

        // The marker's rotation is reset to zero, so it does not inherit the guard's facing.
        GameObject go = Instantiate(DiePos, transform.position, transform.localRotation);
        go.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        wenhao = null;

        /*游戏进度增加*/
        GameUI.ins.DieEnmeyNum = GameUI.ins.DieEnmeyNum + 1;



        /*当前消灭的敌人数量增加*/
        enemyDienum = DataUI.Instance.GetDataEnemy();
        // The persistent kill count is read, incremented and saved again, so it carries across
        // sessions.
        enemyDienum++;
        DataUI.Instance.SaveDataEnemy(enemyDienum);



        /*当死亡点附近有敌人巡逻时，全部回到死亡点*/

        GameObject[] enemyObjs = GameObject.FindGameObjectsWithTag("enemy");

        for (int i = 0; i < enemyObjs.Length; i++)
        {
            float distance = Vector3.Distance(enemyObjs[i].transform.position, transform.position);

            // For example, a guard 12 units away is alerted and sent to the new marker; one 20
            // units away keeps patrolling.
            if (distance < 18)
            {
                enemyObjs[i].GetComponent<Enemy>().faxianDie = true;
                enemyObjs[i].GetComponent<Enemy>().objpos = go.transform;

                // Only guards with a question-mark prefab assigned speed up to 5 and show it.
                if (!(enemyObjs[i].GetComponent<Enemy>().wenhao == null))
                {
                    enemyObjs[i].GetComponent<NavMeshAgent>().speed = 5;
                    enemyObjs[i].GetComponent<Enemy>().SetWenHao();
                }

            }

        }
        // The reward spawns at a fixed height of 0.3 under the guard's x/z position.
        Instantiate(jiangli, new Vector3(transform.position.x, 0.3f, transform.position.z), transform.rotation);
        Instantiate(circleEnemy, transform.position, transform.rotation);
        // Destroy takes effect at the end of the frame, so the spawns and the alerts above have
        // already finished.
        Destroy(gameObject);
    }

    IEnumerator WaitrDie()
    {
        yield return new WaitForSeconds(1.5f);
    }


    /// <summary>
    /// Each waypoint tag picks the next target from an index range, using Random.Range with an
    /// exclusive upper bound. While the guard is neither chasing nor investigating, it also slows
    /// its patrol to 1.5.
    /// </summary>
    private void OnTriggerEnter(Collider collider)
    {
        /*智能寻找 不要走到起点；*/
        if (collider.tag == "Enemypos1")//避免回到起点
        {
            num = UnityEngine.Random.Range(3, 7);
            Target = butArray[num];
            if (faxiandiren == false && faxianDie == false)
            {
                GetComponent<NavMeshAgent>().speed = 1.5f;
            }

        }

        if (collider.tag == "Enemypos2")//避免回到起点
        {
            num = UnityEngine.Random.Range(3, 7);
            Target = butArray[num];
            if (faxiandiren == false && faxianDie == false)
            {
                GetComponent<NavMeshAgent>().speed = 1.5f;
            }
        }

        if (collider.tag == "Enemypos3")//避免回到起点
        {
            num = UnityEngine.Random.Range(2, 7);
            Target = butArray[num];
            if (faxiandiren == false && faxianDie == false)
            {
                GetComponent<NavMeshAgent>().speed = 1.5f;
            }
        }

        if (collider.tag == "Enemypos4")//避免回到起点
        {
            // Range(0, 2) gives child 0 or 1.
            num = UnityEngine.Random.Range(0, 2);
            Target = butArray[num];
            if (faxiandiren == false && faxianDie == false)
            {
                GetComponent<NavMeshAgent>().speed = 1.5f;
            }
        }

        if (collider.tag == "Enemypos5")//避免回到起点
        {
            num = UnityEngine.Random.Range(5, 7);
            Target = butArray[num];
            if (faxiandiren == false && faxianDie == false)
            {
                GetComponent<NavMeshAgent>().speed = 1.5f;
            }
        }


        if (collider.tag == "Enemypos6")//避免回到起点
        {
            num = UnityEngine.Random.Range(0, 4);
            Target = butArray[num];
            if (faxiandiren == false && faxianDie == false)
            {
                GetComponent<NavMeshAgent>().speed = 1.5f;
            }
        }


        if (collider.tag == "Enemypos7")//避免回到起点
        {
            num = UnityEngine.Random.Range(0, 5);
            Target = butArray[num];
            if (faxiandiren == false && faxianDie == false)
            {
                GetComponent<NavMeshAgent>().speed = 1.5f;
            }
        }


        if (collider.tag == "Enemypos8")//避免回到起点
        {
            num = UnityEngine.Random.Range(0, 6);
            Target = butArray[num];
            if (faxiandiren == false && faxianDie == false)
            {
                GetComponent<NavMeshAgent>().speed = 1.5f;
            }
        }




        //碰到死亡角色停下看一会；
        if (collider.tag == "DiePos" && faxiandiren == false)
        {
            // Reaching a DiePos marker while not chasing the player halts the agent for the 3
            // seconds that waitr waits.
            GetComponent<NavMeshAgent>().speed = 1.5f;
            if (agent != null)
            {
                agent.isStopped = true;
            }

            StartCoroutine(waitr());
            m_animator.SetBool("Idle1", true);
            m_animator.SetBool("Run", false);
            m_animator.SetBool("Attack", false);
            xuanzhuan = true;
        }
    }
    /// <summary>
    /// Rotates 3 degrees about the vertical axis per call.
    /// </summary>
    public void SetRot()
    {
        transform.Rotate(Vector3.up * 3);
    }

    /// <summary>
    /// GameOver is called immediately; the flame object is turned off 1.5 seconds later by timeSet.
    /// </summary>
    public void OnFire()//开启火焰
    {
        bullet.SetActive(true);
        StartCoroutine(timeSet());
        //火焰烧到玩家 游戏失败
        GameUI.ins.GameOver();
    }

    public void OnCease_fire()//关闭火焰
    {
        bullet.SetActive(false);
    }
    public void SetDunPai()//开启盾牌
    {
        DunPai.SetActive(true);
        // Translate uses local space by default, so the guard steps back 1 unit from its facing.
        transform.Translate(-Vector3.forward * 1);
    }

    public void SetCircle()//开启敌人范围
    {
        Instantiate(circle, transform.position, transform.rotation);
    }

    public void SetWenHao()//开启敌人怀疑
    {

        GameObject go = Instantiate(wenhao, transform.position, transform.rotation);
        go.transform.rotation = Quaternion.Euler(90, 0, 0);
        // Lays the marker flat (90° about x) at a height of 10 above the guard.
        go.transform.position = new Vector3(transform.position.x, 10, transform.position.z);
    }

    /// <summary>
    /// Goes to the first object tagged "DiePos"; this needs one to exist.
    /// </summary>
    public void SetDiepos()//设置死亡的位置
    {

        GameObject objpos = GameObject.FindGameObjectWithTag("DiePos");
        agent.SetDestination(objpos.transform.position);


    }
    /// <summary>
    /// This coroutine ends the investigation: after 3 seconds the guard returns to its patrol
    /// Target, runs again and stops spinning.
    /// </summary>
    IEnumerator waitr()
    {
        yield return new WaitForSeconds(3);
        faxianDie = false;//旁边的敌人追踪结束
        agent.SetDestination(Target.transform.position);
        m_animator.SetBool("Idle1", false);
        m_animator.SetBool("Run", true);
        m_animator.SetBool("Attack", false);
        xuanzhuan = false;
        // This local variable hides the objpos field, so the field keeps its old value while one
        // object tagged DiePos is destroyed.
        GameObject objpos = GameObject.FindGameObjectWithTag("DiePos");
        Destroy(objpos);


    }


    /// <summary>
    /// Turns off the flame that OnFire showed.
    /// </summary>
    IEnumerator timeSet()
    {
        yield return new WaitForSeconds(1.5f);
        bullet.SetActive(false);
    }
}
