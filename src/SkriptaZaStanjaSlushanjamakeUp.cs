using UnityEngine;

public class SkriptaZaStanjaSlushanjamakeUp : StateMachineBehaviour
{
    private float entryTime;
    private float currentTime;
    private float timeSpentInState;
    private float durrationOfAnim;
    private float timeToTryToListen;

    int count;

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentTime = Time.time;
        timeSpentInState = currentTime - entryTime;
        if (timeSpentInState >= timeToTryToListen)
        {
            entryTime = Time.time;
            GameObject.Find("TexturePainter").SendMessage("UkljuciSlusanje", "bilosta");
        }

    }


    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        entryTime = Time.time;
        durrationOfAnim = stateInfo.length;
        timeToTryToListen = 0.5f;
        Debug.Log("duration of anim is " + durrationOfAnim);
    }
}
