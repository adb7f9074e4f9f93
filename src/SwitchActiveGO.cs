/*
 * Switches two groups of objects in opposite ways. Each enabledState entry gets the requested
 * state and each disabledState entry gets the reverse. The groups can be switched all at once or
 * at one index. OnEnable sizes the isActive flags to the longer group.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SwitchActiveGO : MonoBehaviour 
{
	private bool[] isActive;

	public GameObject[] enabledState;
	public GameObject[] disabledState;

	public void OnEnable()
	{
		// The longer array, or enabledState on a tie, supplies the initial flags.
		if(enabledState.Length >= disabledState.Length)
		{
			isActive = new bool[enabledState.Length];

			for(int i = 0; i < enabledState.Length; i ++)
			{
				isActive[i] = enabledState[i].activeSelf;
			}
		}
		else
		{
			isActive = new bool[disabledState.Length];
			
			for(int i = 0; i < disabledState.Length; i ++)
			{
				isActive[i] = disabledState[i].activeSelf;
			}
		}
	}

	public void Activate(bool state)
	{

		for(int i = 0; i < enabledState.Length; i++)
		{
			enabledState[i].SetActive(state);
		}

		for(int i = 0; i < disabledState.Length; i++)
		{
			disabledState[i].SetActive(!state);
		}

		for(int i = 0; i < isActive.Length; i ++)
		{
			isActive[i] = state;
		}
	}

	/// <summary>
	/// The index must be below the longer array's length. For example, with three enabled and two
	/// disabled objects, index 2 switches only enabledState[2].
	/// </summary>
	public void Activate(bool state, int index)
	{
		if(index < enabledState.Length)
		{
			enabledState[index].SetActive(state);
		}
		isActive[index] = state;

		if(index < disabledState.Length)
		{
			disabledState[index].SetActive(!state);
		}
	}
	}
