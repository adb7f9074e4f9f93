using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps an image between two sprites to follow a toggle's state: sprites[1] when it is on,
/// sprites[0] when it is off.
/// </summary>
public class DisplayToggleSprite : MonoBehaviour 
{
	public Image targetGraphic;
	public Toggle toggle;
	private bool isActive;
	public Sprite[] sprites = new Sprite[2];

	// Use this for initialization
	void Start () 
	{
		isActive = toggle.isOn;

		SwitchSprite(isActive);
	}

	public void SwitchSprite()
	{
		// Shows the sprite for the state after the flip. When active, it shows sprites[0] and then
		// becomes inactive.
		if(isActive)
		{
			targetGraphic.sprite = sprites[0];
		}
		else
		{
			targetGraphic.sprite = sprites[1];
		}

		isActive = !isActive;
	}

	public void SwitchSprite(bool active)
	{
		if(active)
		{
			targetGraphic.sprite = sprites[1];
		}
		else
		{
			targetGraphic.sprite = sprites[0];
		}
		isActive = active;
	}
}
