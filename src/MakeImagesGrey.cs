using UnityEngine;
using UnityEngine.UI;


public class MakeImagesGrey : MonoBehaviour 
{
	/// <summary>
	/// Référence aux images.
	/// </summary>
	public Image[] imagesToChange;

	/// <summary>
	/// Couleur des images avant la modification.
	/// </summary>
	Color[] startingColors;

	/// <summary>
	/// Couleur des images après la modification.
	/// </summary>
	public Color greyTone;
	
	// Use this for initialization
	void Start () 
	{
		// Initialisation du tableau de stockage des couleurs de départ.
		startingColors = new Color[imagesToChange.Length];

		// Récupération de la couleur de départ de toutes les images.
		for(int i = imagesToChange.Length - 1; i >= 0; i--)
		{
			// Colours are captured in Start. ImagesBackToColor relies on Start having run, and on
			// the array keeping its size afterwards.
			startingColors[i] = imagesToChange[i].color;
		}
	}
	
	/// <summary>
	/// Changement de couleur des images pour les couleurs grises.
	/// </summary>
	public void ImagesToGrey()
	{
		for(int i = imagesToChange.Length - 1; i >= 0; i--)
		{
			imagesToChange[i].color = greyTone;
		}
	}

	/// <summary>
	/// Changement de couleur des images pour les couleurs de départ.
	/// </summary>
	public void ImagesBackToColor()
	{
		for(int i = imagesToChange.Length - 1; i >= 0; i--)
		{
			// Colours are restored by index, so the order of imagesToChange must stay as it was at
			// Start.
			imagesToChange[i].color = startingColors[i];
		}
	}
}
