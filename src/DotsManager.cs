/*
 * Keeps a fixed ring of dotsLimit dots, each created on first use and afterwards moved and
 * restarted in turn.
 */
using UnityEngine;

public class DotsManager : MonoBehaviour
{
    public static DotsManager instance;
    public GameObject dot;
    DestroyDot[] dots;
    public int dotsLimit;
    int currentDotID;

    void Awake()
    {
        // Set in Awake so callers from Start onward find it.
        instance = this;
    }

    void Start()
    {
        dots = new DestroyDot[dotsLimit];
        currentDotID = 0;
    }

    public void CreateDot(Transform wasteTransform)
    {
        if (dots[currentDotID] == null)
        {
            GameObject newDot = (GameObject)Instantiate(dot, wasteTransform.position, Quaternion.identity);
            dots[currentDotID] = newDot.GetComponent<DestroyDot>();
            newDot.transform.parent = transform;
        }

        dots[currentDotID].ResetDot(wasteTransform.position);
        currentDotID++;
        // Wraps to slot 0, so with dotsLimit 3 the slots go 0, 1, 2, 0.
        if (currentDotID > dotsLimit - 1)
        {
            currentDotID = 0;
        }
    }
}
