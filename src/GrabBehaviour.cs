/*
 * Bin trigger for level mode. Each object entering the collider is judged against the bin's colour
 * and then destroyed. A match advances the shared sorting gauge and ends the level when the gauge
 * is full. A miss reports the object for memorizing. Both outcomes raise OnSort, show sprites[1]
 * or sprites[2] for displayTime of unpaused time, and play sounds[0] or sounds[1].
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class GrabBehaviour : MonoBehaviour {

    public Slider sortingGauge;
    public Trash.Colors trashId = Trash.Colors.Green;

    #region ForDisplay
    public AudioClip[] sounds;
    public AudioSource source;
    public Sprite[] sprites;
    public SpriteRenderer spriteRenderer;
    [Range(0.1f, 2f)]
    public float displayTime;

    [Space(15)]
    public FirstWasteDetection firstDetection;
    
    bool paused;
    #endregion

    // Use this for initialization
    void Start ()
    {
        GameEvents.OnLevelPauseOrResume += delegate(bool paused) { this.paused = paused; };
        // The gauge is looked up by tag at start, which replaces any value set in the Inspector.
        sortingGauge = GameObject.FindGameObjectWithTag("SortingGauge").GetComponent<Slider>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        WasteInfos wasteInfos = other.gameObject.GetComponent<WasteInfos>();

        GameObject entering = other.gameObject;
        // Only objects tagged Waste that firstDetection accepts are scored, but every entering
        // object is destroyed below.
        if (firstDetection.isDetected(entering) && entering.tag == "Waste")
        {
            if (wasteInfos.trashIndex == (int)trashId)
            {
                UpdateStatus(true, other.gameObject);
            }
            else
            {
                UpdateStatus(false, other.gameObject);
            }
        }

        Destroy(entering);
    }
    
	void UpdateStatus (bool matches, GameObject other)
	{
        if (matches)
        {
            sortingGauge.value++;
            // Example: with maxValue 20, the twentieth correct sort sets value to 20 and ends the
            // level before OnSort(true) is raised.
            if (sortingGauge.value == sortingGauge.maxValue)
            {
                GameEvents.ExecuteOnLevelEnd();
            }
            GameEvents.ExecuteOnSort(true);

            StartCoroutine(ChangeSprite(sprites[1]));
            PlaySound(0);
        }
        else
        { 
            GameEvents.ExecuteOnSort(false);
            GameEvents.ExecuteOnMemorizeWrongSort(other);

            StartCoroutine(ChangeSprite(sprites[2]));
            PlaySound(1);
        }
	}

    IEnumerator ChangeSprite(Sprite sprite)
    {
        spriteRenderer.sprite = sprite;
        // Starting one frame's delta below zero cancels the first increment, so the display time
        // is counted from the next frame on.
        float currentTime = -Time.deltaTime;
        while (currentTime < displayTime)
        {
            if (!paused)
            {
                currentTime += Time.deltaTime;
            }
            yield return null;
        }
        spriteRenderer.sprite = sprites[0];
    }

    void PlaySound(int id)
    {
        source.clip = sounds[id];
        source.audio.Play();
    }
}
