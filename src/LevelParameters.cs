using UnityEngine;

/* LevelParameters et RealmParameters ont le même rôle.
 * LevelParameters est une ancienne version de RealmParameters remise au gout du jour -> mais l'ancienne version était incompatible avec la nouvelle //méchant tweak à 50€ c ça
 * levelInstance est toujours récupérable en appelant une instance de RealmParameters(RealmParameters.levelInstance) sauf qu'il faut au préalable savoir de quel royaume l'on parle
 */
public class LevelParameters : MonoBehaviour {

	public RealmParametersObject realmParameters;
	
	private static int levelNumber = 1;
	/// <summary>
	/// Static, so other scripts can read the current level's settings without a reference. It is
	/// set in Awake.
	/// </summary>
	public static RealmParametersObject.Parameters levelParameters;


	void Awake() {
		levelNumber = PlayerPrefs.GetInt("Level To Play");
		// A missing key reads as 0, so a first run falls back to level 1.
		if(levelNumber <= 0) levelNumber = 1;
		
		// A level number past the realm's level count falls back to the first level instead of
		// throwing.
		levelParameters = (levelNumber <= realmParameters.levels.Length) ? realmParameters.levels[levelNumber-1] : realmParameters.levels[0];
	}
	
	public static int LevelNumber { get { return levelNumber; } }
}
