/*
 * Per-waste data whose points are multiplied by 100 once in Start.
 */
using UnityEngine;

public class WasteInfos : MonoBehaviour
{
    public int index;
    public int trashIndex;
    public int points = 1;

    void Start()
    {
        points *= 100;
    }
}
