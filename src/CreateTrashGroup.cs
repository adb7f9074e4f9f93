/*
 * Builds a trash group when it wakes, using the current level's trash list. It moves this object
 * to the template's position and copies the template's components onto itself, putting a collider
 * that matches the level's trash count in place of any polygon collider. It then spawns one trash
 * per level entry into successive slots and adds the moopeez after the last one. CopyComponentTo
 * adds each copied component and fills it by reflection.
 */
using UnityEngine;

public class CreateTrashGroup : MonoBehaviour 
{
	public GameObject[] individualTrashes;
	public Collider2D[] trashColliders;
	public GameObject moopeez;
	public GameObject trashgroup;
	
	void Awake()
	{
        RealmParametersObject.Parameters level = RealmParameters.levelInstance;
        Component[] components = trashgroup.GetComponents(typeof(Component));
        // Transform is the first component on every GameObject, so index 0 is the template's
        // Transform. The loop below starts at 1 to skip it.
        this.gameObject.transform.position = (components[0] as Transform).position;
        
        for (int i = 1; i < components.Length; i++)
        {
            if (components[i].GetType() == typeof(PolygonCollider2D))
            {
                // The collider is picked by trash count, so three trashes use trashColliders[2].
                CopyComponentTo(trashColliders[level.trashes.Length - 1], this.gameObject);
            }
            else
            {
                CopyComponentTo(components[i], this.gameObject);
            }
        }

        int trashIndex = 0;

        foreach (Trash.Colors trash in level.trashes)
        {
            // The prefab comes from the color value minus one, while the position comes from the
            // running slot index. Trashes therefore fill the slots from left to right in level
            // order.
            GameObject instantiatedTrash = Instantiate(individualTrashes[(int)trash-1], individualTrashes[trashIndex++].transform.position, Quaternion.identity) as GameObject;
            instantiatedTrash.transform.parent = this.gameObject.transform;

            // trashIndex was already incremented, so this is true only after the last trash. The
            // moopeez is placed at that trash plus the prefab's own local offset.
            if (trashIndex == level.trashes.Length)
            {
                GameObject instantiatedMoopeez = Instantiate(moopeez, instantiatedTrash.transform.position + moopeez.transform.localPosition, Quaternion.identity) as GameObject;
                instantiatedMoopeez.transform.parent = this.gameObject.transform;
            }
        }
	}
	
	void CopyComponentTo(Component source, GameObject destination)
	{
		System.Type type = source.GetType();
		// GetFields returns only public fields. Built-in components such as PolygonCollider2D hold
		// their data in properties, so points is copied separately below.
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
