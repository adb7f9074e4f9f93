/*
 * ScriptableObject asset describing one realm: per-level settings, read elsewhere by level number
 * minus one, plus a played flag; the Range attributes only limit values edited in the inspector.
 */
using UnityEngine;
using System;

public class RealmParametersObject : ScriptableObject {

	public Parameters[] levels;

	[Space(10)]
	public bool alreadyPlayedRealm;

	[Serializable]
	public class Parameters {
		public Trash.Colors[] trashes;
		public GameObject[] wastes;
		[Range(1, 100)]
		public int wastesToSort;
		[Range(1, 20)]
		[Tooltip("Number of step needed to reach fastest rate")]
		public int stepCount;
		[Range(0.48f, 5f)]
		public float fastestRate;
		[Range(0.48f, 5f)]
		public float startingRate;
		[Space(10)]
		[Range(0, 3)]
		public int starsCount;
		public int bestScore;
		public bool alreadyPlayedLevel;
		public int scoreFor3Starts;
	}
}
