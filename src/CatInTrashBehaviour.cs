/*
 * Forwards a mouse click on this object to the parent CatInTrashHandler, but only while
 * canBeClicked is set.
 */
using UnityEngine;

public class CatInTrashBehaviour : MonoBehaviour 
{
	CatInTrashHandler handler;

	public bool canBeClicked;

	// Use this for initialization
	void Start () 
	{
		handler = GetComponentInParent<CatInTrashHandler>();
		Debug.Log(handler);
	}
	
	void OnMouseDown()
	{
		if(canBeClicked)
		{
			handler.CatClicked();
		}
	}
}
