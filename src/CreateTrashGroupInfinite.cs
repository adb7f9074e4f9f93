/*
 * Builds a trash group like the level version, but the number of trashes comes from numberOfTrash
 * instead of the level list. It moves to the template's position and copies the template's
 * components, putting a count-chosen collider in place of any polygon collider. It then spawns the
 * first numberOfTrash prefabs with the moopeez after the last one.
 */
using UnityEngine;

public class CreateTrashGroupInfinite : MonoBehaviour 
{
	public GameObject[] individualTrashes;
    public Collider2D[] trashColliders;
	public GameObject moopeez;
	public GameObject trashgroup;
	public int numberOfTrash = 3;
	
	void Awake()
	{
        RealmParametersObject.Parameters level = RealmParameters.levelInstance;
        Component[] components = trashgroup.GetComponents(typeof(Component));
        this.gameObject.transform.position = (components[0] as Transform).position;
        
        for (int i = 1; i < components.Length; i++)
        {
            if (components[i].GetType() == typeof(PolygonCollider2D))
            {
                // Unlike the level variant, the index here is the trash count itself, so three
                // level trashes select trashColliders[3].
                CopyComponentTo(trashColliders[level.trashes.Length], this.gameObject);
            }
            else
            {
                CopyComponentTo(components[i], this.gameObject);
            }
        }

		// Prefabs are taken in array order at their own positions. numberOfTrash must not exceed
		// individualTrashes.Length.
		for (int i = 0; i < numberOfTrash; i++)
		{
			GameObject instantiatedTrash = Instantiate(individualTrashes[i], individualTrashes[i].transform.position, Quaternion.identity) as GameObject;
            instantiatedTrash.transform.parent = this.gameObject.transform;

            // This is true only on the final iteration, so exactly one moopeez is spawned, offset
            // from the last trash.
            if (i == numberOfTrash - 1)
			{
                GameObject instantiatedMoopeez = Instantiate(moopeez, instantiatedTrash.transform.position + moopeez.transform.localPosition, Quaternion.identity) as GameObject;
                instantiatedMoopeez.transform.parent = this.gameObject.transform;
			}
		}
	}
	
	void CopyComponentTo(Component source, GameObject destination)
	{
		System.Type type = source.GetType();
		// Only public fields are copied by reflection. The polygon points are handled explicitly
		// below.
		System.Reflection.FieldInfo[] fields = type.GetFields();
		Component copy = destination.AddComponent( type );
		foreach( System.Reflection.FieldInfo field in fields )
		{
			field.SetValue(copy, field.GetValue(source));
		}

        if (type == typeof(PolygonCollider2D))
        {
            (copy as PolygonCollider2D).points = (source as PolygonCollider2D).points;
        }
	}
}
