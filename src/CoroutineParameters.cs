/*
 * Plain holder bundling a bool, int, float and string together.
 */
using UnityEngine;

public class CoroutineParameters {

	public bool mBool;
	public int mInt;
	public float mFloat;
	public string mString;
}
