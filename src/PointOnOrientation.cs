/*
 * Turns a four-way orientation into two Animator booleans, point_right and point_up.
 */
using UnityEngine;

public class PointOnOrientation : MonoBehaviour 
{
	public enum e_orientation
	{
		up_left = 0,
		up_right,
		down_right,
		down_left
	}

	public e_orientation orientation = e_orientation.down_right;

	private Animator animator;

	/// <summary>
	/// The animator is fetched before the first update because ActualizeOrientation needs it.
	/// </summary>
	void Awake()
	{
		animator = gameObject.GetComponent<Animator>();
		ActualizeOrientation();
	}

	public e_orientation Orientation{
		get{return orientation;}
		// Setting through the property updates the animator immediately; writing the field does
		// not.
		set{orientation = value; ActualizeOrientation();}
	}

	private void ActualizeOrientation()
	{
		if (orientation == e_orientation.up_left)
		{
			animator.SetBool("point_right", false);
			animator.SetBool("point_up", true);
		}
		else if (orientation == e_orientation.up_right)
		{
			animator.SetBool("point_right", true);
			animator.SetBool("point_up", true);
		}
		else if(orientation == e_orientation.down_left)
		{
			animator.SetBool("point_right", false);
			animator.SetBool("point_up", false);
		}
		else
		{
			// down_right and any other value fall through to this case.
			animator.SetBool("point_right", true);
			animator.SetBool("point_up", false);
		}
	}
}
