using UnityEngine;

public class Test : MonoBehaviour {

	/// <summary>
	/// Touches TestSingleton.Instance once at start.
	/// </summary>
	void Start () {
		
		// Call the Singleton "I" which depends of itself
		string name = TestSingleton.Instance.gameObject.name;
	}
}
