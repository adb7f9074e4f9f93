/*
 * Animates a sprite from one shared clock, Time.timeSinceLevelLoad times speed. This clock samples
 * separate curves for opacity, translation along one axis, rotation around one axis, and scale on
 * X and/or Y. Each channel is rebuilt from the values captured in Start, so changes do not build
 * up from frame to frame. Whether an effect repeats depends on each curve's wrap settings.
 */
using UnityEngine;
using System;

[Serializable]
public class SeveralAxis
{
	public bool x;
	public bool y;
}

public class EyeCatchingAnim : MonoBehaviour 
{
	public float speed = 1.1f;
	public float strength = 1f;
	public AnimationCurve opacity;

	public AnimationCurve translation;
	public Axis2 translationAxis;

	public AnimationCurve rotation;
	public Axis3 rotationAxis = Axis3.Z;

	public AnimationCurve scale;
	public SeveralAxis scaleAxis;

	SpriteRenderer spriteRenderer;
	
	Color white;
	
	Vector2 initPos;
	Vector2 curPos;
	
	Quaternion initRot;
	Quaternion curRot;

	Vector2 initScale;
	Vector2 curScale;

	void Start () 
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		white = Color.white;

		initPos = transform.position;
		curPos = initPos;

		initRot = transform.rotation;
		curRot = initRot;

		initScale = transform.localScale;
		curScale = initScale;
	}
	
	void Update () 
	{
		white.a = opacity.Evaluate(Time.timeSinceLevelLoad * speed);
		// The sprite's colour is replaced by white with the sampled alpha, so any tint it had is
		// dropped.
		spriteRenderer.color = white;

		// Only one axis moves. Any value other than X moves along Y.
		if(translationAxis == Axis2.X)
		{
			curPos.x = initPos.x + translation.Evaluate(Time.timeSinceLevelLoad * speed) * strength;
		}
		else
		{
			curPos.y = initPos.y + translation.Evaluate(Time.timeSinceLevelLoad * speed) * strength;
		}

		// Assigning the Vector2 sets the z position to 0.
		transform.position = curPos;
		
		// The curve value is a fraction of a turn: 0.25 adds 90 degrees. The base is the total
		// angle of the starting rotation, applied to the chosen axis only. Any value other than X
		// or Y rotates around Z.
		if(rotationAxis == Axis3.X)
		{
			curRot = Quaternion.Euler(Quaternion.Angle(Quaternion.identity, initRot) + rotation.Evaluate(Time.timeSinceLevelLoad * speed) * 360, 0, 0); 
		}
		else if(rotationAxis == Axis3.Y)
		{
			curRot = Quaternion.Euler(0, Quaternion.Angle(Quaternion.identity, initRot) + rotation.Evaluate(Time.timeSinceLevelLoad * speed) * 360, 0); 
		}
		else
		{
			curRot = Quaternion.Euler(0, 0, Quaternion.Angle(Quaternion.identity, initRot) + rotation.Evaluate(Time.timeSinceLevelLoad * speed) * 360);
		}
		transform.rotation = curRot;

		if(scaleAxis.x)
		{
			// The curve value is added to the starting scale, not multiplied by it: a start of 1
			// with a curve value of 0.2 gives 1.2.
			curScale.x = initScale.x + scale.Evaluate(Time.timeSinceLevelLoad * speed);
		}

		if(scaleAxis.y)
		{
			curScale.y = initScale.y + scale.Evaluate(Time.timeSinceLevelLoad * speed);
		}

		transform.localScale = curScale;
	}

}
