/*
 * Hides every trash and its matching waste list, then reactivates only the ones whose color value
 * minus one appears in the level's trash list.
 */
using UnityEngine;

public class DisableUnusedTrashes : MonoBehaviour 
{
	public GameObject[] trashes;
	public GameObject[] wasteListes;
	
	void Awake()
	{
        RealmParametersObject.Parameters level = RealmParameters.levelInstance;
	
		for (int i = 0 ; i < trashes.Length ; i++)
		{
			trashes[i].SetActive(false);
			// wasteListes is indexed in step with trashes, so it needs at least as many entries.
			wasteListes[i].SetActive(false);
		}
		
		for (int i = 0 ; i < level.trashes.Length ; i++)
		{
			trashes[((int)level.trashes[i])-1].SetActive(true);
			wasteListes[((int)level.trashes[i])-1].SetActive(true);
		}
	}
}
