/*
 * Public wrapper letting events open a URL via Application.OpenURL.
 */
using UnityEngine;

public class URLActions : MonoBehaviour {

	public void OpenURL (string url) {
        Application.OpenURL(url);
    }
	
}
