/*
 * Bobs an object up and down and tilts it around Z. It samples two curves at the level time,
 * scaled by speed and shifted by timeOffset. intensity scales both motions.
 */
using UnityEngine;

public class FloatingObject : MonoBehaviour 
{
	public float speed = 0.5f;
	public float intensity = 1f;

	public AnimationCurve translation;
	public float translationStrength = 2.5f;
	private float translationOffset = 0.25f;

	public AnimationCurve rotation;
	public float rotationStrength = 8f;
	public float timeOffset;
	private float maxAngle = 20;

	private Vector3 initPosition;
	private Vector3 curPos;

	// Use this for initialization
	void Start () 
	{
		// maxAngle becomes about 0.349 here, and Update multiplies it as is. A curve value of 1
		// with rotationStrength 8 and intensity 1 gives about 2.79 degrees.
		maxAngle = Mathf.Deg2Rad * maxAngle;
		initPosition = transform.position;
		curPos = initPosition;
	}

	void Update()
	{
		// Translation is sampled 0.25 ahead of rotation. Only y changes; x and z keep their
		// starting values.
		curPos.y = translation.Evaluate(Time.timeSinceLevelLoad * speed + translationOffset + timeOffset) * translationStrength * intensity;
		curPos.y += initPosition.y;

		transform.position = curPos;

		transform.rotation = Quaternion.AngleAxis(rotation.Evaluate(Time.timeSinceLevelLoad * speed + timeOffset) * maxAngle * rotationStrength * intensity, Vector3.forward);
	}

}
