/*
 * Counts malus steps. addComboMalus adds to the counter, and isComboMalus returns true and resets
 * the counter only when it equals comboMalus exactly.
 */
using UnityEngine;

public class RuleBehaviour : MonoBehaviour {

    public int comboMalus = 3;
    public float secondMalus = -3f;
    int counter = 0;

	// Use this for initialization
	void Start () {	
	}

    public bool isComboMalus()
    {
        if (counter == comboMalus)
        {
            counter = 0;
            return true;
        }
        else
            return false;
    }

    public void addComboMalus(int numberOfTime)
    {
        counter += numberOfTime;
    }

    public void resetComboMalus()
    {
        counter = 0;
    }
}
