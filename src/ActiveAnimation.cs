/*
 * Sets the assigned Animator's "activate" trigger each time Activate is called.
 */
using UnityEngine;

public class ActiveAnimation : MonoBehaviour 
{
	public Animator animator;
	
	public void Activate()
	{
		animator.SetTrigger ("activate");
	}
}
