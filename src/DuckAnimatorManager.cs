/*
 * Drives a duck Animator through two integer parameters and two triggers. Public calls choose
 * idle, flying, running or death. Every two seconds Update varies whichever idle or fly sub-state
 * is active.
 */
using UnityEngine;

/// <summary>
/// 动作管理器,开关动作机
/// </summary>
public class DuckAnimatorManager : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the inspector; every method reads or writes its parameters.
    /// </summary>
    [SerializeField] private Animator animator;
    private float stateTime = 0;

    // Use this for initialization
    private void Start()
    {
        // Starting in idle gives Update's idle branch something to vary from the first cycle.
        OnIdleState();
    }

    // Update is called once per frame
    private void Update()
    {
        stateTime += Time.deltaTime;
        if (stateTime >= 2)
        {
            // Flying takes priority: while flyState is nonzero it alternates between 1 and 2, and
            // idleState is left alone.
            if (animator.GetInteger("flyState") != 0)
            {
                if (animator.GetInteger("flyState") == 1)
                {
                    animator.SetInteger("flyState", 2);
                }
                else
                {
                    animator.SetInteger("flyState", 1);
                }
            }
            else if (animator.GetInteger("idleState") != 0)
            {
                // Random.Range(0, 2) returns 0 or 1, so half the time idle toggles between 1 and 2
                // and otherwise jumps to 3; from 3 the next toggle goes to 1.
                if (Random.Range(0, 2) == 1)
                {
                    if (animator.GetInteger("idleState") == 1)
                    {
                        animator.SetInteger("idleState", 2);
                    }
                    else
                    {
                        animator.SetInteger("idleState", 1);
                    }
                }
                else
                {
                    animator.SetInteger("idleState", 3);
                }
            }
            // The timer restarts after every check, including in the run state where both
            // parameters are 0 and nothing changes.
            stateTime = 0;
        }
    }

    /// <summary>
    /// 死亡接口
    /// </summary>
    public void ToDeath()
    {
        animator.SetTrigger("isOnDeath");
    }

    /// <summary>
    /// 飞到半空
    /// </summary>
    public void OnFlyState()
    {
        animator.SetTrigger("flystateIsOn");
        // The trigger enters flight, and flyState 1 starts the alternation in Update.
        animator.SetInteger("flyState", 1);
    }

    /// <summary>
    /// 开待机
    /// </summary>
    public void OnIdleState()
    {
        animator.SetInteger("idleState", 1);
        animator.SetInteger("flyState", 0);
    }
    public void OnRunState()
    {
        animator.SetInteger("idleState", 0);
        animator.SetInteger("flyState", 0);
    }
}
