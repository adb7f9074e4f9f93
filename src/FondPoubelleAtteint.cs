using UnityEngine;

/// <summary>
/// Swaps the bin's face by sort result and returns it to neutral after a short delay.
/// </summary>
public class FondPoubelleAtteint : MonoBehaviour 
{

	public GameObject reglesScore; // from 'Interface' GameObject. Hold the rules of the points gained
	public Sprite spriteNeutre;
	public Sprite spriteContent;
	public Sprite spriteTriste;
	/// <summary>
	/// Starts at -1, but the first state change sets it back to zero.
	/// </summary>
	float tempsChangementEtat=-1.0F;
	public float tempsMaxChangementEtat=0.7F;
	Score score;
	
	Etat etat;
	enum Etat {Neutre,Content,Triste}


	// Appelée lors du lancement de l'application
	void Start()
	{
		score=reglesScore.GetComponent<Score>();
	}

	// Appelée à chaque tour de boucle
	void Update () 
	{
	
		if(etat!=Etat.Neutre)
		{
			tempsChangementEtat+=Time.deltaTime;
			if(tempsChangementEtat>=tempsMaxChangementEtat)
			{
				changementEtat(Etat.Neutre);
			}
		}
	}
	
	// Appelée lors d'une collision avec le collider
	void OnCollisionEnter2D(Collision2D obj)
	{
        if (obj.gameObject.tag == "Waste") // "Dechet" was the previous tag
		{
			// Destroy only takes effect at the end of the frame, so the object is still usable in
			// the scoring call below.
			Destroy(obj.gameObject); // Waste is destroyed
			// A true result means a correct sort and a happy face; otherwise sad.
			if(score.MajScore(obj.gameObject,gameObject)==true)
			{
				changementEtat(Etat.Content);
			}
			else
			{
				changementEtat(Etat.Triste);
			}
		}
	}


	// Change de visage en fonction de l'état rentré en paramètres
	void changementEtat(Etat etat){
		
		if(etat==Etat.Content)
		{
			GetComponentInChildren<SpriteRenderer>().sprite=spriteContent;
			this.etat=Etat.Content;
		}
		else if(etat==Etat.Triste)
		{
			GetComponentInChildren<SpriteRenderer>().sprite=spriteTriste;
			this.etat=Etat.Triste;
		}
		else
		{
			GetComponentInChildren<SpriteRenderer>().sprite=spriteNeutre;
			this.etat=Etat.Neutre;
		}
		// Every change, neutral included, restarts the delay.
		tempsChangementEtat=0;
	}
	
	
}
