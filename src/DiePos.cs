using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Stops the agent and plays the attack animation while huodong is set; otherwise it runs.
/// </summary>
public class DiePos : MonoBehaviour
{
    private NavMeshAgent agent;
    private Animator m_animator;
    public bool huodong;

    // Start is called before the first frame update
    void Start()
    {

        m_animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
       
    }

    // Update is called once per frame
    void Update()
    {
        if(huodong == true)
        {
            agent.isStopped = true;
            m_animator.SetBool("Attack", true);
            m_animator.SetBool("Run", false);
        }
        else
        {
            agent.isStopped = false;
            m_animator.SetBool("Attack", false);
            m_animator.SetBool("Run", true);
        }
    }



}
