/*
 * Destroys any object tagged "Waste" that leaves this trigger and reports a failed sort.
 */
using UnityEngine;

public class HitAndDie : MonoBehaviour 
{
	void OnTriggerExit2D(Collider2D obj)
	{
		if(obj.gameObject.tag == "Waste")
		{
			Destroy(obj.gameObject);
			GameEvents.ExecuteOnSort(false);
		}
	}
}
