using UnityEngine;
using System;

/// <summary>
/// Keeps a running score by matching waste names against bin names and draws it with OnGUI.
/// </summary>
public class Score : MonoBehaviour {
	
	public GUIStyle apparence;  //Parametres du GUITEXT
	private int points;//Score actuel du joueur
	public int mauvaisPoint = -1; //recompense pour un mauvais tri
	public int bonPoint = 1; //recompense pour un bon tri
	

	
	
	
	[Serializable] //Serializable permet de rendre cette classe modifiable depuis l'Inspecter
	public class element {
		public GameObject objet;
		public float bonus;
		public float malus;
		
	}
		
	// les dechets lourds ont =2 et les legers =1
	public element[] poubelleJaune = { //tableau des dechets légers et lourds de la poubelle jaune
				new element(){bonus=1, malus=-1}, //elements les plus recursif et vicieux
				new element(){bonus=1, malus=-1},// fait le tri dans le code
				new element(){bonus=1, malus=-1},// mais il faut qu'a Poubelle correspond la bonne liste de dechets
				new element(){bonus=1, malus=-1},// le tri dans le prefab vas descendre de hierarchie en hierarchie
				new element(){bonus=1, malus=-1}// trouver le parent avec le script Score, concerver le nom, comparer ce nom avec la liste de gauche dans l'inspecter
				};
	public element[] poubelleNoire = { //tableau des dechets légers et lourds de la poubelle noire
				new element(){bonus=1, malus=-1},
				new element(){bonus=1, malus=-1},
				new element(){bonus=1, malus=-1},
				new element(){bonus=1, malus=-1}
				};
	public element[] poubelleVerte = { //tableau des dechets légers et lourds de la poubelle verte
				new element(){bonus=1, malus=-1}
				};


	public Rect position = new Rect(Screen.width,20,195,113);
	public string texte = "Score : ";
	public Color pointsPositifs = Color.green;
	public Color pointsNegatifs = Color.red;
		
	
	/// <summary>
	/// Returns true only for a correct sort.
	/// </summary>
	public bool MajScore(GameObject dechet, GameObject poubelle)
	{
		string s1 = poubelle.name;
		string keywords = dechet.name;
		
		// The bin is picked by the suffix of its name. A waste matches when its name starts with a
		// listed prefab's name, so "Can(Clone)" matches "Can".
		if(s1.EndsWith("Jaune"))
		{
			foreach(element elem in poubelleJaune) {
				// Each objet must be set in the inspector; a null entry throws here.
				if(keywords.StartsWith(elem.objet.name))
				{
					Debug.Log("Nom liste : " + elem.objet.name + "Nom collider : " + keywords);
					rajoutePoint(poubelle);
					return true;
				}
			}
			// No match in that bin's list costs mauvaisPoint.
			retirePoint(poubelle);
		}
		else if(s1.EndsWith("Noire"))
		{
			foreach(element elem in poubelleNoire) {
				if(keywords.StartsWith(elem.objet.name))
				{
					Debug.Log("Nom liste : " + elem.objet.name + "Nom collider : " + keywords);
					rajoutePoint(poubelle);
					return true;
				}
			}
			retirePoint(poubelle);
		}
		
		else if(s1.EndsWith("Verte"))
		{
			foreach(element elem in poubelleVerte) {
				if(keywords.StartsWith(elem.objet.name))
				{
					Debug.Log("Nom liste : " + elem.objet.name + "Nom collider : " + keywords);
					rajoutePoint(poubelle);
					return true;
				}
			}
			retirePoint(poubelle);
		}
		else
		{
			// A bin with any other name changes no points.
			Debug.Log("C'est la voix qui te parle ! Tu n'a pas respecté la Convention de Nommage des Poubelles\n" +
				"il faut que tu renommes le GameObject fils de la poubelle de façon à ce qu'il finisse par \"Jaune\", \"Noire\" ou \"Verte\".");
		}
		return false;
	}
	
	void rajoutePoint(GameObject poubelle)
	{
		points += bonPoint;
		Debug.Log("Score actuel : " + points);
		// With the default steps of 1, the colour changes only when crossing zero: reaching 0
		// turns it green and reaching -1 turns it red.
		if(points == 0)
		{
			apparence.normal.textColor = pointsPositifs;
		}
	}
	
	void retirePoint(GameObject poubelle)
	{
		points += mauvaisPoint;
		Debug.Log("Score actuel : " + points);
		if(points == -1)
		{
			apparence.normal.textColor = pointsNegatifs;
		}
	}
	
	void OnGUI(){
		GUI.Label(position, texte + points.ToString(), apparence);

	}
	
	void Start(){

			apparence.normal.textColor = pointsPositifs;
	
	}
	
}
