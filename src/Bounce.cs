using UnityEngine;

/// <summary>
/// Faire sautiller un objet sur sa position initiale.
/// </summary>
public class Bounce : MonoBehaviour 
{
	/// <summary>
	/// La hauteur ou la taille du saut en unité (un rebond).
	/// </summary>
	public float bounceForce = 0.5f;

	/// <summary>
	/// La courbe définissant la fonction.
	/// </summary>
	public AnimationCurve bounceCurve;

	/// <summary>
	/// Le temps écoulé depuis le début du rebond.
	/// </summary>
	private float elapsedTime;

	/// <summary>
	/// La position initiale de l'objet.
	/// </summary>
	private Vector3 initPos;

	/// <summary>
	/// La nouvelle position de l'objet appelé.
	/// </summary>
	private Vector3 newPos;

	/// <summary>
	/// Pour un rebond aléatoire activé ou non.
	/// </summary>
	public bool random = true;

	/// <summary>
	/// Initie les valeurs de l'objet au départ de la scène.
	/// </summary>
	void Start()
	{
		// Only the starting height is kept; each frame's y is rebuilt from it, so repeated jumps
		// never drift.
		initPos = transform.position;

		// Clamped to 0..1 because it is compared each frame with Random.value, which lies in that
		// range.
		if (frequency < 0)
		{
			frequency = 0;
		}
		else if (frequency > 1)
		{
			frequency = 1;
		}

		if (bounceCurve.length == 0)
		{
			Debug.LogError("No curve set in 'Sautillement.cs' script in '" + gameObject.name + "' GameObject !");
		}
		else
		{
			// The jump lasts as long as the time of the curve's last key.
			curveTime = bounceCurve.keys[bounceCurve.length - 1].time;
		}

		if(!random)
		{
			// Without randomness, the level's starting rate becomes a fixed interval between
			// jumps.
			minTime = RealmParameters.levelInstance.startingRate;
		}
	}

	/// <summary>
	/// La fréquence à laquelle l'effet hop se répète lorsque le random est sur activé.
	/// </summary>
	public float frequency = 0.1f;

	/// <summary>
	/// Le temps minimum de recharge pour le prochain Hop.
	/// </summary>
	public float minTime = 3;

	/// <summary>
	/// Pour déclencher ou non l'effet de rebond.
	/// </summary>
	private bool jump;

	/// <summary>
	/// Le temps maximum calculé à partir de la courbe choisie.
	/// </summary>
	private float curveTime;
	
	/// <summary>
	/// Pour chaque image, gère le temps de recharge et lance ou non l'effet de rebond.
	/// </summary>
	void Update() 
	{
		if (!jump)
		{
			elapsedTime += Time.deltaTime;

			if (elapsedTime >= minTime)
			{
				if (random)
				{
					// Once the cooldown has passed, this roll is made every frame. A frequency of
					// 0.1 therefore gives a 10% chance per frame, not per second.
					if (Random.value <= frequency)
					{
						jump = true;
						elapsedTime = 0;
					}
				}
				else
				{
					jump = true;
					elapsedTime = 0;
				}
			}
		}
		else
		{
			newPos = transform.position;
			// Only y is driven by the curve. x and z follow whatever else moves the object.
			newPos.y = initPos.y + bounceCurve.Evaluate(elapsedTime) * bounceForce;
			transform.position = newPos;

			elapsedTime += Time.deltaTime;

			if (elapsedTime >= curveTime)
			{
				elapsedTime = 0;
				jump = false;
			}
		}
	}

	/// <summary>
	/// Fait sauter l'objet le plus tôt possible.
	/// </summary>
	public void jumpSoon()
	{
		// This skips all but the last second of the cooldown. If the object is mid-jump, it shifts
		// where the jump is sampled on the curve instead.
		elapsedTime = minTime - 1;
	}
}
