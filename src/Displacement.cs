using UnityEngine;

/// <summary>
/// Moves the bin with the arrow keys, gliding to a stop after release and staying within the
/// position limits.
/// </summary>
public class Displacement : MonoBehaviour 
{
	public float acceleration = 10; //La vitesse à laquelle il prend sa vitesse.
	public float deceleration = 5;

    private bool activateClav;
	private int directionValue;
	private float newPos;
	private float currentPos;
	private float coef;
	
	public float minPos = -13;
	public float maxPos = -2;
	private bool inDeceleration;

    #region Encapsulation

    //Set et get pour savoir si le mode clavier est actif ou pas
    public bool ActivateClav
    {
        get { return activateClav; }
        set { activateClav = value; }
    }

    #endregion

    void Start()
    {
    }

	void Update() 
	{
        if (activateClav)
        {
            directionValue = GetDirectionValue();
            currentPos = transform.position.x;

            if (inDeceleration)
            {
                // With no key held the multiplier eases toward zero, so the last direction fades
                // out instead of stopping sharply.
                coef = Mathf.Lerp(coef, 0, Time.deltaTime * deceleration);
            }

            else
            {
                // While a key is held, speed is constant with no build-up.
                coef = 1;
            }

            //New Pos est la nouvelle valeur de pos ajouter le temps * le pareil *.
            newPos = acceleration * Time.deltaTime * directionValue * coef;


            //clamp lui sert a ne pas passer les valeurs mais comme cela verifie au fur et a mesure on ne peut pas avoir de bug etant donne que l on reajoute deux double negatif qui vont donc forcement revenir dans le droit chemin
            //Vect just sert a dire ou il va. Le vecteur de mouvement.
            //transform just prend comme info Vect et va dans cette direction et cette distance. comme transform ne se moque jamais des limitations, Vect l'empeche de l'atteindre (tout en le forcant allez la ou lui dit vect) de le depasser car il a etait deja stopper par Vect 
            newPos = Mathf.Clamp(currentPos + newPos, minPos, maxPos) - currentPos;
            // Clamping the target position then moving by the difference means the step can never
            // cross a limit, e.g. at -2.1 a 0.5 step becomes 0.1.
            transform.Translate(newPos, 0, 0);
        }
	}

	int GetDirectionValue()
	{
		// Right wins when both arrows are held.
		if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
		{
			inDeceleration = false;			
			
			if (Input.GetKey(KeyCode.RightArrow))
			{
				return 1;
			}
			
			else
			{
				return -1;
			}
		}
		
		else
		{
			inDeceleration = true;
			// Keeps the last direction so the deceleration carries on that way.
			return directionValue;
		}
	}
}
