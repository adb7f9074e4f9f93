/*
 * Spawns a random waste from the level's list at this position whenever the unpaused count reaches
 * frequency. Each spawn is parented under wasteContainer, triggers the bounce and the cat, and
 * restarts the count. AddWasteToList can grow the pool during play.
 */
using UnityEngine;

public class WasteGenerator : MonoBehaviour
{
    [HideInInspector]
    public float frequency;
    float remainingTime;
    public Transform wasteContainer;
    public Bounce bounce;

    public float timeBeforeFirstThrow = 2.5f;

    GameObject[] baseWasteList;
    GameObject[] wasteList;
    int random;
    Rect position;
    bool paused;
    bool generatorOff;

    public CatInTrashHandler _catInTrashHandler;

    void Start()
    {
        GameEvents.OnLevelPauseOrResume += (bool paused) => { this.paused = paused; };
        GameEvents.OnLevelEnd += StopGenerator;

        RealmParametersObject.Parameters levelParameters = RealmParameters.levelInstance;
        // Both fields start as the same array from the level parameters.
        wasteList = baseWasteList = levelParameters.wastes;
        frequency = levelParameters.startingRate;
        // The count rises from timeBeforeFirstThrow, so with frequency 4 the first throw comes
        // after 1.5 seconds, and at once if frequency is 2.5 or less.
        remainingTime = timeBeforeFirstThrow;
    }

    void Update()
    {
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

            _catInTrashHandler.ShowCat();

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

    /// <summary>
    /// Copies the base into a list one longer with newWaste last, then makes that the base, so a
    /// base of 3 becomes 4 with the new waste at index 3 and later additions keep it.
    /// </summary>
    public void AddWasteToList(GameObject newWaste)
    {
        wasteList = new GameObject[baseWasteList.Length + 1];
        wasteList[wasteList.Length - 1] = newWaste;
        for (int i = (wasteList.Length - 2); i >= 0; i--)
        {
            wasteList[i] = baseWasteList[i];
        }

        baseWasteList = wasteList;
    }
}
