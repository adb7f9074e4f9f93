/*
 * Builds, at scene load, a stacked column of the level's wastes under the list of each one's bin
 * colour, using copies cut down to their first two components. It then gives each used colour's
 * SlideList a scroll Limit from how far its column reached.
 */
using UnityEngine;

public class CreateWasteLists : MonoBehaviour
{
    public Transform[] lists;
    public float spacing;
    public Vector3 startingPos;

    SlideList[] slideScripts;
    WasteInfos[] wasteInfos;

    void Awake()
    {
        RealmParametersObject.Parameters levelParameters = RealmParameters.levelInstance;
        Trash.Colors[] trashes = levelParameters.trashes;
        slideScripts = new SlideList[trashes.Length];

        for (int i = 0; i < trashes.Length; i++)
        {
            // Colour values are one-based, so colour 1 maps to lists[0].
            slideScripts[i] = lists[(int)trashes[i] - 1].GetComponentInParent<SlideList>();
        }

        GameObject[] wastes = levelParameters.wastes;
        wasteInfos = new WasteInfos[wastes.Length];
        for (int i = 0; i < wastes.Length; i++)
            wasteInfos[i] = wastes[i].gameObject.GetComponent<WasteInfos>();

        int index;
        Vector3[] positions = new Vector3[] { startingPos, startingPos, startingPos };

        for (int i = 0; i < wastes.Length; i++)
        {
            index = wasteInfos[i].trashIndex - 1;
            // Half the sprite height (height / 100 × scale) is moved before placing and the other
            // half plus spacing after: height 200 at scale 1 places the copy 1 below, then moves 1
            // plus spacing further.
            positions[index] += Vector3.down * (wastes[i].GetComponent<SpriteRenderer>().sprite.rect.height / 100 / 2 * wastes[i].transform.localScale.y);

            GameObject wasteCopy = (GameObject)Instantiate(wastes[i], positions[index], Quaternion.identity);
            Component[] compArray = wasteCopy.GetComponents(typeof(Component));
            // Starting at 2 keeps the Transform and the component cast to SpriteRenderer below.
            for (int j = 2; j < compArray.Length; j++)
                Destroy(compArray[j]);

            wasteCopy.layer = 8;
            wasteCopy.transform.SetParent(lists[index], false);

            Sprite wasteSprite = ((SpriteRenderer)compArray[1]).sprite;

            positions[index] += Vector3.down * (wasteSprite.rect.height / 100 / 2 * wastes[i].transform.localScale.y + spacing);
        }

        for (int i = 0; i < slideScripts.Length; i++)      
            slideScripts[i].Limit = -(positions[(int)trashes[i] - 1].y + spacing) - startingPos.y + 2.2f;
    }
}
