using UnityEngine;

/// <summary>
/// Moves the bin from device tilt, keeping its x within the limits.
/// </summary>
public class DisplacementAccelerometer : MonoBehaviour
{
	public float speed = 20; //La vitesse à laquelle il prend sa vitesse.

    private bool activateAcce;
	
	public float MinPos = -13;
	public float MaxPos = -2;

    #region Encapsulation

    //Set et get pour savoir si le mode accelerometre est actif ou pas 
    public bool ActivateAcce
    {
        get { return activateAcce; }
        set { activateAcce = value; }
    }

    #endregion

    void Update()
    {
        if (activateAcce)
        {
            // The tilt is normalised, so speed depends on the tilt's direction rather than how far
            // it leans.
            Vector3 moveValue = Vector3.right * Input.acceleration.normalized.x * Time.deltaTime * speed;

            Vector3 newPos = transform.position + moveValue;//la nouvelle position "new pos"
            newPos.x = Mathf.Clamp(newPos.x, MinPos, MaxPos);//La position selon les contrainte que je mets

            transform.position = newPos;
        }
	}
	
}
