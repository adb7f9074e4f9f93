/*
 * Bin trigger for endless mode. Entering objects are always destroyed, and only tagged Waste
 * objects that firstDetection accepts are judged against the bin's colour. It updates no gauge and
 * reports no wrong object. It only raises OnSort, shows sprites[1] or sprites[2] for displayTime
 * of unpaused time, and plays sounds[0] or sounds[1].
 */
using UnityEngine;
using System.Collections;

public class GrabBehaviourInfinite : MonoBehaviour {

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
    void Start()
    {
        // This handler is the only writer of the pause flag. While the flag is true, ChangeSprite
        // stops its clock.
        GameEvents.OnLevelPauseOrResume += delegate (bool paused) { this.paused = paused; };
    }

    void OnTriggerEnter2D (Collider2D other)
	{
        WasteInfos wasteInfos = other.gameObject.GetComponent<WasteInfos>();

        GameObject entering = other.gameObject;
        if (firstDetection.isDetected(entering) && entering.tag == "Waste")
        {
            if (wasteInfos.trashIndex == (int)trashId)
            {

                UpdateStatus(true);
            }
            else
            {
                UpdateStatus(false);
            }
        }

        Destroy(entering);
	}
    
	void UpdateStatus (bool matches)
	{
        if (matches)
        {
            GameEvents.ExecuteOnSort(true);

            StartCoroutine(ChangeSprite(sprites[1]));
            PlaySound(0);
        }
        else
        {
            GameEvents.ExecuteOnSort(false);

            StartCoroutine(ChangeSprite(sprites[2]));
            PlaySound(1);
        }
    }

    IEnumerator ChangeSprite(Sprite sprite)
    {
        spriteRenderer.sprite = sprite;
        // The timer starts one frame's delta below zero, so the first unpaused frame brings it to
        // zero. A pause keeps the result sprite on screen until play resumes.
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
