using UnityEngine;

public class MakeSpriteRenderersGrey : MonoBehaviour 
{
	/// <summary>
	/// Référence aux renderers.
	/// </summary>
	public SpriteRenderer[] spritesToChange;

	/// <summary>
	/// Couleur des sprites avant la modification.
	/// </summary>
	Color[] startingColors;
	
	/// <summary>
	/// Couleur des sprites après la modification.
	/// </summary>
	public Color greyTone;
	// Use this for initialization
	void Start () 
	{
		// Initialisation du tableau de stockage des couleurs de départ.
		GetCurrentSpritesColors();
	}

	/// <summary>
	/// Fonction permettant de mettre à jour les couleurs de départ enregistrées.
	/// </summary>
	public void GetCurrentSpritesColors()
	{
		// This is public so the colours can be re-captured after they change. Calling it while the
		// sprites are grey would store the grey as the starting colour.
		startingColors = new Color[spritesToChange.Length];

		// Récupération de la couleur de départ de toutes les images.
		for(int i = spritesToChange.Length - 1; i >= 0; i--)
		{
			startingColors[i] = spritesToChange[i].color;
		}
	}

	/// <summary>
	/// Changement de couleur des sprites pour les couleurs grises.
	/// </summary>
	public void SpritesToGrey()
	{
		for(int i = spritesToChange.Length - 1; i >= 0; i--)
		{
			spritesToChange[i].color = greyTone;
		}
	}
	
	/// <summary>
	/// Changement de couleur des sprites pour les couleurs de départ.
	/// </summary>
	public void SpritesBackToColor()
	{
		for(int i = spritesToChange.Length - 1; i >= 0; i--)
		{
			// Indices must match those captured, so the array must not change size after capture.
			spritesToChange[i].color = startingColors[i];
		}
	}
}
