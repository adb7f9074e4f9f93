/*
 * ScriptableObject holding an untyped object list that starts with one entry.
 */
using System.Collections.Generic;
using UnityEngine;


public class CustomAsset : ScriptableObject {
    
    public List<System.Object> datas = new List<System.Object>() { new System.Object() };
}
