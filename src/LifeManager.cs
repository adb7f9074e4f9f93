using UnityEngine;

/// <summary>
/// Spawns the hearts centred on the gauge and removes one for each wrong sort outside the boss
/// phase.
/// </summary>
public class LifeManager : MonoBehaviour
{
    public GameObject lifeGauge;
    public GameObject heartPrefab;

    public int lifeNumber;
    public float spaceBetweenHearts;
    
    [HideInInspector] public GameObject[] hearts;

    // Use this for initialization
    void Start ()
    {
        // Example: with 4 lives and spacing 1, the start point is 2.5 left. The first heart sits
        // at -1.5, then -0.5, 0.5, 1.5.
        Vector3 shiftFirst = lifeGauge.transform.position + Vector3.left * spaceBetweenHearts * lifeNumber * 0.5f;
        hearts = new GameObject[lifeNumber];

        // Half a step further left keeps the row centred for any count.
        shiftFirst += Vector3.left * spaceBetweenHearts * 0.5f;

        for (int i = 0; i < lifeNumber; i++)
        {
            shiftFirst += Vector3.right * spaceBetweenHearts;
            hearts[i] = Instantiate(heartPrefab, shiftFirst, Quaternion.identity) as GameObject;
            hearts[i].transform.parent = lifeGauge.transform;
        }

        GameEvents.OnComboPhase += CanLooseALife;
        GameEvents.OnBossPhase += CannotLooseALife;
        CanLooseALife();
    }

    void CanLooseALife()
    {
        GameEvents.OnSort += LooseALife;
    }

    void CannotLooseALife()
    {
        GameEvents.OnSort -= LooseALife;
    }

    void LooseALife(bool noLifeLost)
    {
        if (!noLifeLost)
        {
            lifeNumber--;
            // The heart is dimmed rather than removed, with the index taken after the decrement.
            SpriteRenderer sr = hearts[lifeNumber].GetComponent<SpriteRenderer>();
            sr.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        }

        if (lifeNumber <= 0)
        {
            GameEvents.ExecuteOnLevelEnd();
        }
    }
}
