using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrolls an image's material texture at speed offset units per second in the chosen direction.
/// </summary>
public class ScrollImage : MonoBehaviour 
{
	public enum Direction{Up, Down, Left, Right};
	public Direction direction = Direction.Right;

	[Range(0.01f, 20)]
	public float speed = 1;

	public Image image;
	private float offset;
	private Vector2 direction_vector;

	void Start()
	{
		// Each vector is the negation of the named direction, so Up uses -Vector2.up.
		if(direction == Direction.Up)
		{
			direction_vector = -Vector2.up;
		}
		else if(direction == Direction.Down)
		{
			direction_vector = Vector2.up;
		}
		else if(direction == Direction.Left)
		{
			direction_vector = Vector2.right;
		}
		else
		{
			direction_vector = -Vector2.right;
		}
	}

	void Update () 
	{
		offset += Time.deltaTime * speed;
		if(offset >= 1)
		{
			// The offset is kept in [0, 1), which is enough for a repeating texture.
			offset -= 1;
		}

		image.material.mainTextureOffset = direction_vector * offset;
	}
}
