using UnityEngine;

/* RealmParameters et LevelParameters ont le même rôle
 * Une variable static est affectée à la classe, elle ne fonctionne pas comme d'hab on dirait
 * Une variable static n'a qu'une occurence, qu'une unique valeur à tout moment, pour toutes les instances de cette classe crois-je
 * CreateInstance() ne crée pas d'instance, mais charge l'objet d'où les paramètres proviendront
 */
public class RealmParameters : MonoBehaviour {

	/// <summary>
	/// Defaults to 0, which is GREEN_TRAINING. loadLevel sets it before loading a scene.
	/// </summary>
	public static int currentRealmID;

	
	public const int GREEN_TRAINING = 0;
	public const int GREEN_INFINITE = 1;
	public RealmParametersObject greenRealm;
	public RealmParametersObject greenInfinite;
	public RealmParametersObject blueRealm;
	public RealmParametersObject greyRealm;
	public RealmParametersObject redRealm;

	/// <summary>
	/// Loaded from the "ObjectReferences" prefab in Resources when the statics first initialize.
	/// That prefab must carry a RealmParameters component.
	/// </summary>
	public static RealmParameters instance = CreateInstance();

	
	private static RealmParameters CreateInstance () {
		return ((GameObject)Resources.Load("ObjectReferences")).GetComponent<RealmParameters>();
	}

	public static void SetCurrentRealmID(int value){
		currentRealmID = value;
	}
	
	private static RealmParametersObject GetCurrentRealmParameters(){
		// Only IDs 0 and 1 are mapped; every other ID returns greenRealm.
		switch(currentRealmID){
			case GREEN_TRAINING:
				return instance.greenRealm;
			case GREEN_INFINITE:
				return instance.greenInfinite;
			default :
				return instance.greenRealm;
		}
	}

	public static RealmParametersObject.Parameters levelInstance {
		get { return GetLevelInstance(); }
	}

	static RealmParametersObject.Parameters GetLevelInstance(){
		RealmParametersObject currentRealmParameters = GetCurrentRealmParameters();
		int levelNumber = (PlayerPrefs.GetInt("Level To Play") >= 1 && PlayerPrefs.GetInt("Level To Play") <= currentRealmParameters.levels.Length) ? PlayerPrefs.GetInt("Level To Play")-1 : 0;

		return currentRealmParameters.levels[levelNumber];
	}

	/// <summary>
	/// Resolved again on each read, so it follows changes to currentRealmID.
	/// </summary>
	public static RealmParametersObject realmInstance {
		get { return GetRealmInstance(); }
	}
	
	static RealmParametersObject GetRealmInstance(){
		return GetCurrentRealmParameters();
	}
}
