/*
 * Destroys anything that enters this object's trigger after 0.21 seconds. The plastic flag decides
 * whether it plays the happy or the sad clip and shows the matching sprite. Update brings back the
 * normal sprite once more than one real-time second has passed since the last reaction.
 */
using UnityEngine;

public class collision : MonoBehaviour 
{
	[Header("Sprites")]
	public Sprite poubelleTriste;
	public Sprite poubelleNormale;
	public Sprite poubelleContente;
	public Sprite currentSprite;

	[Header("Audio")]
	public AudioClip crieContent;
	public AudioClip criTriste;

	public bool estPoubellePlastique;

	private SpriteRenderer spriteRenderer;
	private float _timeSinceSadness;

	// Use this for initialization
	void Start ()
	{
		spriteRenderer = transform.GetComponent<SpriteRenderer>();
		currentSprite = poubelleNormale;
	}

	// Update is called once per frame
	void Update ()
	{
		// The normal sprite is reassigned every frame once the delay has passed, not just once.
		if (ShouldBeNormal ()) 
		{
			MakeMeNormal();
		}
	}

	bool ShouldBeNormal()
	{
		// realtimeSinceStartup ignores timeScale, so the one-second delay still runs out while the
		// game is paused. _timeSinceSadness starts at 0, so the normal sprite is shown from the
		// start.
		return Time.realtimeSinceStartup - _timeSinceSadness > 1;
	}

	void ToggleSprite()
	{
		if (currentSprite == poubelleNormale)
		{
			spriteRenderer.sprite = poubelleTriste;
		} 
		else 
		{
			spriteRenderer.sprite = poubelleNormale;
		}
	}

	void MakeMeSad()
	{
		AudioSource.PlayClipAtPoint(criTriste, transform.position);
		spriteRenderer.sprite = poubelleTriste;
		_timeSinceSadness = Time.realtimeSinceStartup;
	}

	void MakeMeNormal()
	{
		spriteRenderer.sprite = poubelleNormale;
	}

	void MakeMeHappy()
	{
		AudioSource.PlayClipAtPoint(crieContent, transform.position);
		spriteRenderer.sprite = poubelleContente;
		// Happy and sad reactions share this timestamp, so each one holds its sprite for one
		// second.
		_timeSinceSadness = Time.realtimeSinceStartup;
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		// Every entering collider is destroyed whatever its type. The sprite and sound depend only
		// on estPoubellePlastique.
		Destroy (collider.gameObject, 0.21f);
		if (estPoubellePlastique)
		{
			MakeMeHappy ();
		} 
		else 
		{
			MakeMeSad ();
		}
	}
}
