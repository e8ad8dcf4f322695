/*
 * Resets the animator's State integer to zero whenever this state is entered.
 */
using UnityEngine;

/// <summary>
/// MeleeAtk
/// </summary>
public class MeleeAtk : StateMachineBehaviour 
{
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetInteger("State", 0);
	}
}
