/*
 * Trash colors are numbered from 1, so none uses the default 0.
 */
using UnityEngine;

public class Trash : MonoBehaviour {

	public enum Colors{
		Green = 1,
		Black = 2,
		Yellow = 3
	};
}
