/*
 * At scene load, records the start position of each container child's first child, then moves the
 * target of the level's i-th trash colour to the i-th recorded position.
 */
using UnityEngine;

public class InitWasteTargets : MonoBehaviour
{
    public Transform targetsContainer;
    Transform[] targets;
    Vector3[] targetsPos;

    void Awake()
    {
        RealmParametersObject.Parameters levelParameters = RealmParameters.levelInstance;

        targets = new Transform[targetsContainer.childCount];
        targetsPos = new Vector3[targetsContainer.childCount];

        for (int i = 0; i < targetsPos.Length; i++)
        {
            targets[i] = targetsContainer.GetChild(i).GetChild(0);
            targetsPos[i] = targets[i].position;
        }

        for (int i = 0; i < levelParameters.trashes.Length; i++)
        {
            // Colours are one-based, so colour 2 at slot 0 moves targets[1] to targetsPos[0].
            int index = (int)levelParameters.trashes[i] - 1;
            targets[index].position = targetsPos[i];
        }
    }
}
