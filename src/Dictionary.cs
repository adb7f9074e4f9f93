/*
 * Holds a French and an English string table whose entries line up by index, and looks strings up
 * in them so UI code can pass in text in either language and get the entry for
 * Language.CurrentLanguage. A lookup first finds a string's index by exact comparison, then reads
 * that index from the target table. The constructor appends both tables to the static list
 * all_dicos, which every static method reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dictionary
{

	/// <summary>
	/// Position i here must mean the same as position i in english_dico, since lookups carry an
	/// index from one table to the other; both hold 36 entries, 0 to 35.
	/// </summary>
	public string[] french_dico = new string[]
	{	"RETOUR AU MENU", // 0
			"REJOUER", 
			"Continuer" , //2 
			"REPRENDRE",
			"Paramètres" ,
            "Menu Pause" , //5 
			"Fin de la Partie" ,
			"Meilleur score" , //7 
			"Ton score" ,
            "Vous aimez cette démo ?\nAidez-nous à lancer le jeu :" , //9
			"► Faites un don" ,
			"Tu n'as pas battu le record !!\nEssaye encore !" , //11
			"Nouveau record !!!\nBien joué !" ,
			"Quitter ?", //13
			"Oui",	//14
			"Non", //15
			"Choisissez\nvotre langue :", //16
			"Français", //17
			"Anglais", //18
			"Quitter la partie ?", //19
            "Quitter ?", //20
            "Langue", //21
            "Jouer en ligne",//22
            "Jouer hors ligne", //23
            "Connexion réussie",//24
            "La connexion a échouée", //25
            "Connexion en cours...", //26
            "Déconnection effectuée", //27
            "Bruits", //28
            "Musique", //29
			"Retour", //30
			"QUITTER", //31
            "Niveaux", //32
			"n'est pas encore disponible !", //33
            "Venez tester notre jeu en <color=#FFF462>bêta</color> en vous inscrivant sur notre site.", //34
            "JE VEUX MOOPEEZER !" //35
	};
	
	public string[] english_dico = new string[]
	{	"BACK TO MENU", // 0
			"REPLAY", 
			"Resume" ,// 2
			"RESUME",
			"Parameters" ,
            "Pause Menu" , // 5
			"Game Over" ,
            "Best score" ,// 7
            "Your score",
            "Do you like this demo?\nHelp us release the game :",//9
			"► Make a donation" ,
			"You did not improve on your best score.\nWhy don't you try again?" ,// 11
			"New record !!!\nGood game !" ,
			"Exit ?",//13
			"Yes", //14
			"No", //15
			"Choose your language :", //16
			"French", //17
			"English", //18
			"Quit this level ?", //19
            "Exit ?", //20
            "Language", //21
            "Play online", //22
            "Play offline", //23
            "Connection succeeded",//24
            "Failed to connect", //25
            "Connecting...", //26
            "Correctly disconnected", //27
            "Sounds", //28
            "Music", //29
            "Back", //30
            "QUIT", //31
            "Levels", //32
            "is not available yet!", //33
            "Please come and register on our website to test our <color=#FFF462>beta</color> version.", //34
            "I WANT TO MOOPEEZ!" //35
	};

	/// <summary>
	/// French is appended first and English second, so list position 0 is French and 1 is English;
	/// Language.CurrentLanguage cast to int must follow the same numbering.
	/// </summary>
	public Dictionary() {
		all_dicos.Add (french_dico);
		all_dicos.Add (english_dico);
		Debug.Log ("Dictionary is correcty set up");
	}

	static List<string[]> all_dicos = new List<string[]>();
	public static Dictionary instancy = new Dictionary();

	public static string[] GetCurrentDictionnary()
	{
		// Returns the whole table for the current language, picked by casting the enum to its list
		// position.
		return all_dicos[(int)Language.CurrentLanguage];
	}

	public static Language.e_language GetLanguage(string text)
	{
		// Returns the first language, in list order, whose table holds the text exactly; if none
		// does, it logs an error and returns -1 cast to the enum, which callers must not use as an
		// index.
		for (int i = 0; i < all_dicos.Count; i++) {
			if(IsExists(text, (Language.e_language)i))
				return (Language.e_language)i;
		}
		
		Debug.LogError ("Error, item is not in any dictionary");
		return (Language.e_language)(-1);
	}

	public static string GetItem(int index)
	{
		// An index at or past the table length logs an error and returns "Not found" instead of
		// reading.
		if (index < all_dicos [(int)Language.CurrentLanguage].Length) {
			return all_dicos[(int)Language.CurrentLanguage][index];
		}
		
		Debug.LogError ("Error, item out of bounds");
		return "Not found";
	}
	
	public static string GetItem(string text)
	{
		// Translates by position: the index of text is found in any table, then read from the
		// current one. With English current, "Oui" is found at 14 and "Yes" comes back. A string
		// listed twice, such as "Quitter ?" at 13 and 20, resolves to its first index.
		int searchedIndex = GetIndex (text);
		
		if (searchedIndex == -1) {
			Debug.LogError ("Error, item \"" +text+"\" not found");
			return "Not found";
		}
		
		return all_dicos [(int)Language.CurrentLanguage][searchedIndex];
	}

	public static string GetTranslation(string text, Language.e_language src_lang, Language.e_language dest_lang)
	{
		// Unlike GetItem, the index is searched only in src_lang's table and then read from
		// dest_lang's.
		int searchedIndex = GetIndex (text, src_lang);
		
		if (searchedIndex == -1) {
			Debug.LogError ("Error, item \"" +text+"\" not found in "+src_lang.ToString());
			return "Not found";
		}
		
		return all_dicos [(int)dest_lang][searchedIndex];
	}
	
	public static int GetIndex(string searched)
	{
		int index;
		// Tables are searched in list order and the first hit wins, so a French position takes
		// priority when a string appears in both.
		foreach (string[] currentDico in all_dicos) {
			index = GetIndex(searched, currentDico);
			if(index != -1)	return index;
		}
		
		return -1;
	}
	
	public static int GetIndex(string searched, string[] dico)
	{
		for (int i = 0; i < dico.Length; i++) {
			// Matching is case-sensitive, so "Oui" does not match "OUI".
			if(string.Compare(dico[i],searched) == 0) 
				return i;
		}
		return -1;
	}
	
	public static int GetIndex(string searched, Language.e_language lang)
	{
		string[] dico = all_dicos [(int)lang];

		for (int i = 0; i < dico.Length; i++) {
			if(string.Compare(dico[i],searched) == 0) 
				return i;
		}
		return -1;
	}
	
	/// <summary>
	/// Lets GetLanguage test one table for the text without needing its index.
	/// </summary>
	public static bool IsExists(string searched, Language.e_language lang)
	{
		string[] dico = all_dicos [(int)lang];
		
		foreach(string currentWord in dico) {
			if(string.Compare(currentWord,searched) == 0) 
				return true;
		}
		return false;
	}
}
