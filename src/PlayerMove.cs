/*
 * Moves the player by click or tap through a NavMeshAgent and switches the idle and run animator
 * flags each frame. A ray from the main camera through the pointer picks the point that becomes
 * the agent's destination. Touching a collider tagged "enemy" calls Die on its Enemy component.
 */
using UnityEngine;
using UnityEngine.AI;
public class PlayerMove : MonoBehaviour {
    private NavMeshAgent m_player;
    public float speed;
    private Touch oldTouch1;  //上次触摸点1(手指1)
    private Touch oldTouch2;  //上次触摸点2(手指2)
    private Vector3 nowPosition;
    Animator m_animator;
    // Use this for initialization
    void Start () {
        //获取动画控制器
        m_animator = GetComponent<Animator>();
        //获取NavMeshAgent组件
        m_player = GetComponent<NavMeshAgent>();
        nowPosition = transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        nowPosition = transform.position;
        // An exact zero means the agent has arrived or has no path; any remaining distance sets
        // the run flag.
        if (m_player.remainingDistance == 0)
        {
            m_animator.SetBool("idle", true);
            m_animator.SetBool("run", false);
        }
        else
        {
            m_animator.SetBool("run", true);
            m_animator.SetBool("idle", false);
        }
        // Acts on button release, not press. Only this branch also turns the transform to face the
        // point.
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); //生成射线
            RaycastHit hit;    //射线的结果
            //这一句执行后如果射线发生碰撞,hit自动被赋值为射在物体上的那个点
            bool isCollider = Physics.Raycast(ray, out hit);
            if (isCollider)
            {
                Debug.Log("射线检测到的点是" + hit.point);
                m_player.SetDestination(hit.point);
                transform.LookAt(hit.point);
            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.touchCount == 1)
            {
                Touch oneFingerTouch = Input.GetTouch(0);//拿到当前或第一个触摸点
                // The ray comes from Input.mousePosition rather than the touch's own position.
                // This branch runs on every frame a single finger is down, not only on release.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); //生成射线
                RaycastHit hit;    //射线的结果
                                   //这一句执行后如果射线发生碰撞,hit自动被赋值为射在物体上的那个点
                bool isCollider = Physics.Raycast(ray, out hit);
                if (isCollider)
                {
                    Debug.Log("射线检测到的点是" + hit.point);
                    m_player.SetDestination(hit.point);

                }

            }
        }
    }
    //碰到敌人 击杀敌人
    void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "enemy")
        {
            // Colliders tagged "enemy" must carry an Enemy component.
            collider.GetComponent<Enemy>().Die();
        }
    }
}
