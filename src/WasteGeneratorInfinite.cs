/*
 * Spawns a random entry of the scene-set wasteList at this position each time the unpaused count
 * reaches frequency, then bounces and restarts the count. Unlike the level generator it reads no
 * level parameters and never assigns frequency itself.
 */
using UnityEngine;

public class WasteGeneratorInfinite : MonoBehaviour
{
    [HideInInspector]
    public float frequency;
    float remainingTime;
    public Transform wasteContainer;
    public Bounce bounce;
    public GameObject[] wasteList;
    public float timeBeforeFirstThrow = 2.5f;

    int random;
    Rect position;
    bool paused;
    bool generatorOff;

    void Start()
    {
        GameEvents.OnLevelPauseOrResume += (bool paused) => { this.paused = paused; };
        GameEvents.OnLevelEnd += StopGenerator;
        // The count rises from this value, so the first throw waits frequency minus
        // timeBeforeFirstThrow.
        remainingTime = timeBeforeFirstThrow;
    }

    void Update()
    {
        // After level end the count freezes, so no further wastes spawn.
        if (!paused && !generatorOff)
        {
            remainingTime += Time.deltaTime;
        }
        if (remainingTime >= frequency)
        {
            random = Random.Range(0, wasteList.Length);
            GameObject go = (GameObject)Instantiate(wasteList[random], transform.position, Quaternion.identity);
            go.transform.parent = wasteContainer;

            bounce.jumpSoon();
            remainingTime = 0.0f;
        }
    }

    void StopGenerator()
    {
        generatorOff = true;
    }

    /// <summary>
    /// Returns the count, which rises from 0 toward frequency.
    /// </summary>
    public float _remainingTime
    {
        get { return remainingTime; }
    }
}
