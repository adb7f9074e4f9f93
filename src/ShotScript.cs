/*
 * Throws a spawned waste toward the bin for its trashIndex. Awake finds that bin and its
 * Target_Min and Target_Max local positions; Start keeps the body kinematic and collider off for
 * restTime, then pushes toward a random point between them and destroys the waste after lifeTime.
 * The level end event also destroys it, and pausing saves and restores velocity.
 */
using UnityEngine;
using System.Collections;

public class ShotScript : MonoBehaviour
{
    public float lifeTime = 7;
    public float restTime = 1;
    public float time = 2;
    WasteInfos wasteInfos_script;
    GameObject trashDestination;
    Vector2 target = new Vector2();
    Vector2 force = new Vector2();
    Vector2 target_min, target_max;
    Vector2 velocity = Vector2.zero;
    bool launched;
    bool wait;

    void Awake()
    {
        wait = false;
        GameEvents.OnLevelPauseOrResume += FreezeOrMoveObject;
        GameEvents.OnLevelEnd += DestroyWaste;

        wasteInfos_script = gameObject.GetComponent<WasteInfos>();
        switch (wasteInfos_script.trashIndex)
        {
            case 1:
                trashDestination = GameObject.Find("For_Green_Trash");
                break;
            case 2:
                trashDestination = GameObject.Find("For_Black_Trash");
                break;
            case 3:
                trashDestination = GameObject.Find("For_Yellow_Trash");
                break;
            default:
                Debug.LogError("Wrong trash index !");
                break;
        }
        // With an unknown index the bounds stay zero, so the throw aims at (0, 0).
        if (trashDestination != null)
        {
            target_min =trashDestination.transform.FindChild("Target_Min").localPosition;
            target_max=trashDestination.transform.FindChild("Target_Max").localPosition;
        }
    }

    public void FreezeOrMoveObject(bool pause)
    {
        wait = pause;
        if (pause)
            velocity = rigidbody2D.velocity;
        else
            rigidbody2D.velocity = velocity;

        if (launched)
            rigidbody2D.isKinematic = pause;
    }

    IEnumerator Start()
    {
        collider2D.enabled = false;
        rigidbody2D.isKinematic = true;
        yield return StartCoroutine(WaitForSecondsIfNotPaused(restTime));        
        rigidbody2D.isKinematic = false;
        collider2D.enabled = true;

        target.x = Random.Range(target_min.x, target_max.x);
        target.y = Random.Range(target_min.y, target_max.y);

        force.x = target.x / time;
        // Launch speed reaching the target after time seconds under gravity 9.81: x / time and (y
        // + 4.905·time²) / time; target (4, 1) with time 2 gives (2, 10.31).
        force.y = (target.y + 4.905f * time * time) / time;
        rigidbody2D.AddForce(force*100);      
        velocity = rigidbody2D.velocity;

        launched = true;
        yield return StartCoroutine(WaitForSecondsIfNotPaused(lifeTime));
        Destroy(gameObject);
    }

    IEnumerator WaitForSecondsIfNotPaused(float waitingTime)
    {
        // Starting one delta below zero makes the first unpaused frame bring the counter to about
        // 0, so that frame doesn't count.
        float counter = -Time.deltaTime;
        while (counter < waitingTime)
        {
            if (!wait)
                counter += Time.deltaTime;
            yield return null;
        }
    }

    void DestroyWaste()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        // Both static events are dropped so a destroyed waste gets no callbacks.
        GameEvents.OnLevelEnd -= DestroyWaste;
        GameEvents.OnLevelPauseOrResume -= FreezeOrMoveObject;
    }
}
