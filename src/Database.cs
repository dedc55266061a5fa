/*
 * Holds translated UI strings in one static dictionary, keyed first by language name and then by
 * text key, shared by every Database instance. Instance() returns a single object built by a
 * nested class's static initializer. Init calls CheckLanguage, which reads the saved language
 * choice from PlayerPrefs, picks a language name, and on its first call for that instance fills
 * the dictionary from a CSV resource. GetTranslatedOrDefaultText then looks keys up in the chosen
 * language and falls back to English. AddTranslations is a hardcoded alternative loader that fills
 * the same dictionary under the same six language names, so only one of the two loaders can run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class Database: ScriptableObject{

	/// <summary>
	/// Static, so it outlives any one Database object; both loaders call Add for each language
	/// name, so a second fill throws ArgumentException on the first duplicate language key.
	/// </summary>
	public static Dictionary<string,Dictionary<string,string>> Texts = new Dictionary<string,Dictionary<string,string>>();

  	private class Nested{
		/// <summary>
		/// The static readonly field is assigned once by the runtime's type initializer, so
		/// Instance() always returns the same object; CreateInstance finds the class by its name
		/// string.
		/// </summary>
		internal static readonly Database instance = (Database)ScriptableObject.CreateInstance("Database");
    }

	/// <summary>
	/// Set by both loaders and read by CheckLanguage to skip reloading; it belongs to the instance,
	/// while Texts is static.
	/// </summary>
	private bool alreadyInitialized = false;
	
	/// <summary>
	/// Assigned from PlayerPrefs in CheckLanguage; while no value is saved it stays at the enum's
	/// default value.
	/// </summary>
	private GameLanguage language;
	/// <summary>
	/// Outer key into Texts used by GetTranslatedOrDefaultText; starts as "English", and
	/// CheckLanguage leaves it unchanged for any enum value the switch has no case for.
	/// </summary>
	private string gameLanguage = "English";
	
	/// <summary>
	/// Unity calls Awake while CreateInstance builds the object, so this runs before Instance()
	/// first hands it out.
	/// </summary>
	private void Awake(){
		DontDestroyOnLoad(this);
	}
	
    /// <summary>
    /// The shown entry point that triggers loading; it logs and leaves all the work to
    /// CheckLanguage.
    /// </summary>
    public void Init(){
		Debug.Log("Database Init Called!!");
		
		CheckLanguage();
    }

	// This method is responsible to check the game language from Config Panel.
	// It will choose the appropriate language source for use.
	// If language set to auto then we will query the Unity API for get the system's language.
	// There are some cases that our translation csv doesn't have the language that the system's language
	// has so in this cases we will up the language to English.
	public void CheckLanguage(){
		// The stored int is cast straight to GameLanguage, so a number with no matching case falls
		// through the switch and keeps the previous gameLanguage.
		if(PlayerPrefs.HasKey("language")){
			language = (GameLanguage)PlayerPrefs.GetInt("language");
		}
		
		// Under Auto the SystemLanguage enum name becomes the Texts key: SystemLanguage.Greek
		// gives "Greek", which is loaded, while SystemLanguage.Italian gives "Italian", which is
		// not; gameLanguage is still set to "Italian", and the move to English happens per lookup
		// in GetTranslatedOrDefaultText.
		string sysLanguage = Application.systemLanguage.ToString();
		switch (language){
			case GameLanguage.Auto:
				gameLanguage = sysLanguage;
				break;
			case GameLanguage.English:
				gameLanguage = "English";
				break;
			case GameLanguage.Greek:
				gameLanguage = "Greek";
				break;
			case GameLanguage.German:
				gameLanguage = "German";
				break;
			case GameLanguage.Spanish:
				gameLanguage = "Spanish";
				break;
			case GameLanguage.French:
				gameLanguage = "French";
				break;
			case GameLanguage.Russian:
				gameLanguage = "Russian";
				break;
		}

		// Loading fills every language at once, so it does not depend on which language was just
		// chosen; later calls only re-read the language setting.
		if(!alreadyInitialized)	
			AddTranslationsFromCSV();
	}
	
	// This method is responsible to get the text from our Translations Dictionary.
	// If there isn't the right language set in this Dictionary then we up the language to English
	// as our system's source of truth.
	// Issues with this approach: If I got a word in Russian and the Key is missing in Russian Dictionary, then we take value from English.
	public string GetTranslatedOrDefaultText(string key){
        string textToReturn = string.Empty;

        // Three outcomes: the language is loaded and has the key, so its own text is returned; the
        // language is loaded but lacks the key; or the language is not loaded at all. The last two
        // both read English. Example: "Spanish" loaded from a CSV whose Spanish column is blank
        // for a key gives the English text for that key.
        if (Texts.ContainsKey(gameLanguage))
        {
            if (Texts[gameLanguage].ContainsKey(key))
            {
                textToReturn = Texts[gameLanguage][key];
            }
            else
            {
                // English is indexed directly, so a key absent from English as well throws
                // KeyNotFoundException, as does any lookup before a loader has added "English".
                textToReturn = Texts["English"][key];
            }
        }
        else
        {
            // Reached for names that were never loaded, such as an unsupported system language
            // under Auto.
            textToReturn = Texts["English"][key];
        }
		// string.Empty comes back only when the stored text itself is empty, as an English cell
		// left blank in the CSV would be.
		return textToReturn;
	}

	// With this method we will load the texts from a csv file "translations.csv" and add them to our Texts Dictionary.
	// Dictionary has the form of Dictionary<lenguage,Dictionary<key,translationText>>
    public void AddTranslationsFromCSV()
    {
		// One dictionary per CSV column; English gets an entry for every row, the others only for
		// non-empty cells.
		Dictionary<string,string> Texts_English = new Dictionary<string,string>();
		Dictionary<string,string> Texts_Greek = new Dictionary<string,string>();
		Dictionary<string,string> Texts_German = new Dictionary<string,string>();
		Dictionary<string,string> Texts_Spanish = new Dictionary<string,string>();
		Dictionary<string,string> Texts_French = new Dictionary<string,string>();
		Dictionary<string,string> Texts_Russian = new Dictionary<string,string>();
		
		// Resources.Load takes the asset path inside a Resources folder without its extension; if
		// nothing is found or the asset is not a TextAsset, the as-cast gives null and reading
		// .text throws.
		TextAsset translationsAsset =  Resources.Load("translations") as TextAsset;
		// Splits on '\r' and '\n' and drops the empty lines, so LF and CRLF files and a trailing
		// newline all read the same.
		string[] lines = translationsAsset.text.Split(new char[]{'\r','\n'}, StringSplitOptions.RemoveEmptyEntries);
		
		// Starts at 1 to skip the header row.
		for(int i=1 ; i < lines.Length ; i++){
			// Splits on the commas outside quotes; a text with a comma comes in quotes, with any
			// quote in it doubled. Every row needs all seven columns.
			string[] words = Regex.Split(lines[i], ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)"); //Key,English,Greek,German,Spanish,French,Russian
			// The lookahead accepts a comma only when an even number of quote characters follows
			// it up to the end of the line, which is how a comma is known to sit outside quotes.
			for(int w=0 ; w < words.Length ; w++){
				// Example: the line Title,"Hello, ""you""",… yields Title and "Hello, ""you""",
				// and this step turns the second into Hello, "you". A field made of a single quote
				// character would make Substring get length -1 and throw.
				if(words[w].StartsWith("\""))
					words[w] = words[w].Substring(1, words[w].Length - 2).Replace("\"\"", "\"");
			}
			
			// The file holds line breaks as the two characters backslash and n; each becomes
			// Environment.NewLine, so Line one\nLine two shows on two lines.
			string Text_English = words[1].Replace("\\n",Environment.NewLine);
			// Column 0 is the key; a key repeated on a later row makes Add throw ArgumentException
			// and stops the load.
			Texts_English.Add(words[0],Text_English);

			// A blank cell leaves the key out of that language, so lookups in that language fall
			// back to the English text; columns 3 to 6 follow the same rule.
			if(words[2] != string.Empty){
				string Text_Greek = words[2].Replace("\\n",Environment.NewLine);
				Texts_Greek.Add(words[0],Text_Greek);
			}
			
			if(words[3] != string.Empty){
				string Text_German = words[3].Replace("\\n",Environment.NewLine);
				Texts_German.Add(words[0],Text_German);
			}

			if(words[4] != string.Empty){
				string Text_Spanish = words[4].Replace("\\n",Environment.NewLine);
				Texts_Spanish.Add(words[0],Text_Spanish);
			}
			
			if(words[5] != string.Empty){
				string Text_French = words[5].Replace("\\n",Environment.NewLine);
				Texts_French.Add(words[0],Text_French);
			}
			
			// Column 6 is the last one read; any further columns in a row are unquoted but never
			// stored.
			if(words[6] != string.Empty){
				string Text_Russian = words[6].Replace("\\n",Environment.NewLine);
				Texts_Russian.Add(words[0],Text_Russian);
			}

		}
		
		// Texts is only changed after every row has parsed, so an exception in any row leaves it
		// as it was. A language with no non-empty cells still gets an empty dictionary, which
		// counts as loaded, so all its keys take the English fallback inside the first branch of
		// GetTranslatedOrDefaultText.
		Texts.Add("English",Texts_English);
		Texts.Add("Greek",Texts_Greek);
		Texts.Add("German",Texts_German);
		Texts.Add("Spanish",Texts_Spanish);
		Texts.Add("French",Texts_French);
		Texts.Add("Russian",Texts_Russian);

		// Set only after all six language Adds have succeeded.
		alreadyInitialized = true;
    }
	
    //This is how we initialize the Dictionaries that hold the Key/Texts in every language
	//It's convenient if we don't want to purchase a reader for xml or csv files.
	//Everytime we need to change something in a text we kust check the source code and seek
	//for the appropriate key and change the text.
	public void AddTranslations(){
		/*
            Start Menu
        */
	
		Dictionary<string,string> Texts_English = new Dictionary<string,string>();
		Dictionary<string,string> Texts_Greek = new Dictionary<string,string>();
		Dictionary<string,string> Texts_German = new Dictionary<string,string>();
		Dictionary<string,string> Texts_Spanish = new Dictionary<string,string>();
		// Spanish, French and Russian receive no entries in this method but are still added to
		// Texts below, so those languages count as loaded and every lookup in them returns
		// English.
		Dictionary<string,string> Texts_French = new Dictionary<string,string>();
		Dictionary<string,string> Texts_Russian = new Dictionary<string,string>();
		
		// Keys must match the ones used by callers and by the other languages exactly, since the
		// default string comparer is case-sensitive; Add throws ArgumentException if a key repeats
		// within one language.
		Texts_English.Add("StartGame","Start Game");
		Texts_English.Add("Leaderboards","Leaderboards");
		Texts_English.Add("Options","Options");
		Texts_English.Add("Achievements","Achievements");
		
		
		Texts_English.Add("VeryEasyMode","Very Easy Mode");
		Texts_English.Add("EasyMode","Easy Mode");
		Texts_English.Add("NormalMode","Normal Mode");
		Texts_English.Add("HardMode","Hard Mode");
		Texts_English.Add("BackToMenu","Back To Menu");
		Texts_English.Add("Back","Back");
		
		/*
            Options
        */

        Texts_English.Add("MusicOn","Music On");
		Texts_English.Add("MusicOff","Music Off");
		Texts_English.Add("SoundsOn","Sounds On");
		Texts_English.Add("SoundsOff","Sounds Off");
		
		/*
            Chapters
        */
		
		Texts_English.Add("HighScore","High Score: ");
		Texts_English.Add("AlreadyCompleted","Already Completed");
		// Like HighScore, the stored value ends in ": ", so text shown after it needs no separator
		// of its own.
		Texts_English.Add("Score","Score: ");
		
		/*
            World
        */
		Texts_English.Add("VeryEasyModeChooseLevel","Very Easy Mode / Choose Level");
		Texts_English.Add("EasyModeChooseLevel","Easy Mode / Choose Level");
		Texts_English.Add("NormalModeChooseLevel","Normal Mode / Choose Level");
		Texts_English.Add("HardModeChooseLevel","Hard Mode / Choose Level");
		Texts_English.Add("ResumeGame","Resume Game");
		Texts_English.Add("RestartGame","Restart Game");
		Texts_English.Add("JoystickSideLeft","Joystick Side: Left");
		Texts_English.Add("JoystickSideRight","Joystick Side: Right");
		Texts_English.Add("BackToMainMenu","Back To Main Menu");
		Texts_English.Add("TimeIsAlmostUp","Time is Almost Up, Hurry up!");
		Texts_English.Add("YouLost","You Lost :(");
		Texts_English.Add("PlayAgain","Play Again ? ");
		
		/*
            Loading Backgrounds
        */
        
		Texts_English.Add("SynchronizingWithGameCenter","Synchronizing with Game Center");
		Texts_English.Add("SynchronizingWithGooglePlay","Synchronizing with Google Play");
		// These values carry "\r\n" and "\n" as real characters typed into the source, unlike the
		// CSV loader, which turns the two-character sequence backslash-n into Environment.NewLine.
		Texts_English.Add("PleaseWaitLoading","Please Wait.\r\nLoading...");
		Texts_English.Add("PleaseWaitLoadingScores","Please Wait.\r\nLoading Scores...");
		Texts_English.Add("PleaseWaitLoadingAchievements","Please Wait.\r\nLoading Achievements...");
		Texts_English.Add("PleaseWaitLoadingAchievementDescriptions","Please Wait.\r\nLoading Achievement Descriptions...");
		
		/*
            What-Is-This-Panel
        */
		
		Texts_English.Add("PassThroughToChangeYourColor","Pass through\nto change\nyour color");
		
		/*
            Tutorial-Panel
        */
		
		Texts_English.Add("VeryEasyMainText","To be able to pass through\nthe force field you must be\nthe same color as the field");
		// Each "\n" fixes where a line breaks; the break points are chosen per string and per
		// language, so a translation can use a different number of lines.
		Texts_English.Add("EasyMainText1","Some fields are locked.\nBut you can unlock them by using\nthe keys of same color as the field");
		Texts_English.Add("EasyMainText2","In order to pick up the key you\nmust be the same color as the key");
		Texts_English.Add("NormalMainText1","There is also one-way fields.\nThese fields you can pass through\nthem from one-side only and you\nmust be the same color as them.");
		Texts_English.Add("HardMainText1","Teleporters are used to move from\none point to another, hence the name.\nTo use them you must be the\nsame color as them.");
		Texts_English.Add("HardMainText2","Not all teleporters take you\nback from where you came\nUse this one again.");
		
		
		/*
            No Lives Panel
        */
		
		Texts_English.Add("NoLives","No lives :(");
		Texts_English.Add("GetMoreLives","Get More Lives");
		// One key per ad count, so each language words each count separately instead of inserting
		// a number into one string.
		Texts_English.Add("WatchAds3","Watch 3 Ads for 1 Life");
		Texts_English.Add("WatchAds2","Watch 2 Ads for 1 Life");
		Texts_English.Add("WatchAds1","Watch 1 Ads for 1 Life");
		Texts_English.Add("PurchaseLives","Purchase Lives");
		Texts_English.Add("Choose","Choose");
		Texts_English.Add("Buy33Lives","Buy 33 Lives");
		Texts_English.Add("Buy99Lives","Buy 99 Lives");
		Texts_English.Add("BuyUnlimitedLives","Buy Unlimited Lives");
        Texts_English.Add("RestorePurchases", "Restore Purchases");




		/*
            Start Menu
        */
		Texts_Greek.Add("StartGame","Έναρξη");
		// Greek uses the same keys as English; any key left out here would come back as the
		// English text at lookup.
		Texts_Greek.Add("Leaderboards","Κατατάξεις");
		Texts_Greek.Add("Options","Επιλογές");
		Texts_Greek.Add("Achievements","Επιτυχίες");
		
		
		Texts_Greek.Add("VeryEasyMode","Πολύ Εύκολο");
		Texts_Greek.Add("EasyMode","Εύκολο");
		Texts_Greek.Add("NormalMode","Κανονικό");
		Texts_Greek.Add("HardMode","Δύσκολο");
		Texts_Greek.Add("BackToMenu","Επιστροφή στο Μενού");
		Texts_Greek.Add("Back","Πίσω");
		
		/*
            Options
        */
		
		
		Texts_Greek.Add("MusicOn","Μουσική Ναι");
		Texts_Greek.Add("MusicOff","Μουσική Όχι");
		Texts_Greek.Add("SoundsOn","Ήχοι Ναι");
		Texts_Greek.Add("SoundsOff","Ήχοι Όχι");
		
		/*
            Chapters
        */
		
		Texts_Greek.Add("AlreadyCompleted","Ηδη ολοκληρωμένο");
		
		// The order of Adds within a language does not matter; lookup goes by key only.
		Texts_Greek.Add("HighScore","Μέγιστο Σκόρ: ");
		Texts_Greek.Add("Score","Σκόρ: ");
		
		/*
            World
        */
		

		Texts_Greek.Add("VeryEasyModeChooseLevel","Πολύ Εύκολο / Επιλέξτε Επίπεδο");
		Texts_Greek.Add("EasyModeChooseLevel","Εύκολο / Επιλέξτε Επιπέδο");
		Texts_Greek.Add("NormalModeChooseLevel","Κανονικό / Επιλέξτε Επίπεδο");
		Texts_Greek.Add("HardModeChooseLevel","Δύσκολο / Επιλέξτε Επίπεδο");
		
		
		
		
		Texts_Greek.Add("ResumeGame","Συνέχεια");
		Texts_Greek.Add("RestartGame","Νέο Ξεκίνημα");
		Texts_Greek.Add("JoystickSideLeft","Χειριστήριο: Αριστερά");
		Texts_Greek.Add("JoystickSideRight","Χειριστήριο: Δεξιά");
		Texts_Greek.Add("BackToMainMenu","Επιστροφή στο Μενού");
		Texts_Greek.Add("TimeIsAlmostUp","Ο χρόνος εξαντλείται, βιαστείτε!");
		Texts_Greek.Add("YouLost","Χάσατε :(");
		Texts_Greek.Add("PlayAgain","Ξαναπαίξε ; ");
		
		/*
            Loading Backgrounds
        */
        
        
		Texts_Greek.Add("SynchronizingWithGameCenter","Συγχρονισμός με Game Center");
		Texts_Greek.Add("SynchronizingWithGooglePlay","Συγχρονισμός με Google Play");
		Texts_Greek.Add("PleaseWaitLoading","Παρακαλώ περιμένετε.\r\nΦόρτιση...");
		Texts_Greek.Add("PleaseWaitLoadingScores","Παρακαλώ περιμένετε.\r\nΦόρτιση Σκόρ...");
		Texts_Greek.Add("PleaseWaitLoadingAchievements","Παρακαλώ περιμένετε.\r\nΦόρτιση Επιτυχίων...");
		Texts_Greek.Add("PleaseWaitLoadingAchievementDescriptions","Παρακαλώ περιμένετε.\r\nΦόρτιση Περιγραφών Επιτυχίων...");
		
		
		/*
            What-Is-This-Panel
        */
		
				
		Texts_Greek.Add("PassThroughToChangeYourColor","Περάστε από\nμέσα για να\nαλλάξετε το\nχρώμα σας.");
		
		/*
            Tutorial-Panel
        */
		
		
		Texts_Greek.Add("VeryEasyMainText","Για να μπορείτε να περάσετε\nμέσα από το Πεδίο Ενέργειας\nθα πρέπει να είστε το ίδιο\nχρώμα με το πεδίο.");
		Texts_Greek.Add("EasyMainText1","Μερικά πεδία είναι κλειδωμένα.\nΑλλά μπορείτε να τα ξεκλειδώσετε\nχρησιμοποιώντας κλειδιά του\nίδιου χρώματος με το πεδίο.");
		Texts_Greek.Add("EasyMainText2","Για να πάρετε το κλειδί θα πρέπει\nνα είστε το ίδιο χρώμα με το κλειδί.");
		Texts_Greek.Add("NormalMainText1","Υπάρχουν επίσης μονής κατεύθυνσης\nπεδία. Αυτά τα πεδία μπορείτε να\nπεράσετε από μέσα τους από τη μία\nπλευρά μόνο και πρέπει να\nείστε ίδιο χρώμα με αυτά.");
		Texts_Greek.Add("HardMainText1","Οι τηλεμεταφορείς χρησιμοποιούνται\nγια τη μετακίνηση από ένα σημείο σε\nένα άλλο, εξ ου και το όνομα.\nΓια να τους χρησιμοποιήσετε θα\nπρέπει να είστε ίδιο\nχρώμα με αυτούς.");
		Texts_Greek.Add("HardMainText2","Δεν σας μεταφέρουν όλοι οι\nτηλεμεταφορείς πίσω από εκεί\nπου ήρθατε.\nΞαναχρησιμοποιήστε αυτόν.");
		
		/*
            No Lives Panel
        */
		
		Texts_Greek.Add("NoLives","Χωρίς ζωές :(");
		Texts_Greek.Add("GetMoreLives","Πάρε ζωές");
		Texts_Greek.Add("WatchAds3","Δες 3 Διαφημίσεις για 1 ζωή");
		Texts_Greek.Add("WatchAds2","Δες 2 Διαφημίσεις για 1 ζωή");
		Texts_Greek.Add("WatchAds1","Δες 1 Διαφημίση για 1 ζωή");
		Texts_Greek.Add("PurchaseLives","Αγόρασε ζωές");
		Texts_Greek.Add("Choose","Επιλέξτε");
		Texts_Greek.Add("Buy33Lives","Αγοράστε 33 Ζωές");
		Texts_Greek.Add("Buy99Lives","Αγοράστε 99 Ζωές");
		Texts_Greek.Add("BuyUnlimitedLives","Αγοράστε Απεριόριστες Ζωές");
        Texts_Greek.Add("RestorePurchases", "Επαναφορά Αγορών");




		/*
            Start Menu
        */
		Texts_German.Add("StartGame","Spiel Beginnen");
		Texts_German.Add("Leaderboards","Bestenlisten");
		Texts_German.Add("Options","Optionen");
		Texts_German.Add("Achievements","Leistungen");
		
		
		Texts_German.Add("VeryEasyMode","Sehr Easy Mode");
		Texts_German.Add("EasyMode","Easy Mode");
		Texts_German.Add("NormalMode","Normal Mode");
		Texts_German.Add("HardMode","Hard Mode");
		Texts_German.Add("BackToMenu","Zurück zum Menü");
		Texts_German.Add("Back","Zurück");
		
		/*
            Options
        */
        Texts_German.Add("MusicOn", "Musik Auf");
		Texts_German.Add("MusicOff","Musik Off");
		Texts_German.Add("SoundsOn","Sounds Auf");
		Texts_German.Add("SoundsOff","Sounds Off");
		
		/*
            Chapters
        */
		
		Texts_German.Add("HighScore","Highscore: ");
		Texts_German.Add("AlreadyCompleted","Schon Fertig");
		Texts_German.Add("Score","Ergebnis: ");
		
		/*
            World
        */
		Texts_German.Add("VeryEasyModeChooseLevel","Sehr Easy Mode / Wähle Pegel");
		Texts_German.Add("EasyModeChooseLevel","Easy Mode / Wähle Pegel");
		Texts_German.Add("NormalModeChooseLevel","Normal Mode / Wähle Pegel");
		Texts_German.Add("HardModeChooseLevel","Hard Mode / Wähle Pegel");
		Texts_German.Add("ResumeGame","Spiel Fortsetzen");
		Texts_German.Add("RestartGame","Neu Starten");
		Texts_German.Add("JoystickSideLeft","Joystick Side: Links");
		Texts_German.Add("JoystickSideRight","Joystick Side: Recht");
		Texts_German.Add("BackToMainMenu","Zurück zum Hauptmenü");
		Texts_German.Add("TimeIsAlmostUp","Die Zeit ist fast abgelaufen, beeilen Sie sich!");
		Texts_German.Add("YouLost","Du hast verloren :(");
		Texts_German.Add("PlayAgain","Nochmal spielen ? ");
		
		/*
            Loading Backgrounds
        */
        
		Texts_German.Add("SynchronizingWithGameCenter","Synchronizing with Game Center");
		// Several German values hold the English wording; they are returned as stored, because the
		// English fallback only applies when a key is absent.
		Texts_German.Add("SynchronizingWithGooglePlay","Synchronizing with Google Play");
		Texts_German.Add("PleaseWaitLoading","Please Wait.\r\nLoading...");
		Texts_German.Add("PleaseWaitLoadingScores","Please Wait.\r\nLoading Scores...");
		Texts_German.Add("PleaseWaitLoadingAchievements","Please Wait.\r\nLoading Achievements...");
		Texts_German.Add("PleaseWaitLoadingAchievementDescriptions","Please Wait.\r\nLoading Achievement Descriptions...");
		
		/*
            What-Is-This-Panel
        */
		
		Texts_German.Add("PassThroughToChangeYourColor","Pass through\nto change\nyour color");
		
		/*
            Tutorial-Panel
        */
		
		Texts_German.Add("VeryEasyMainText","To be able to pass through\nthe force field you must be\nthe same color as the field");
		Texts_German.Add("EasyMainText1","Some fields are locked.\nBut you can unlock them by using\nthe keys of same color as the field");
		Texts_German.Add("EasyMainText2","In order to pick up the key you\nmust be the same color as the key");
		Texts_German.Add("NormalMainText1","There is also one-way fields.\nThese fields you can pass through\nthem from one-side only and you\nmust be the same color as them.");
		Texts_German.Add("HardMainText1","Teleporters are used to move from\none point to another, hence the name.\nTo use them you must be the\nsame color as them.");
		Texts_German.Add("HardMainText2","Not all teleporters take you\nback from where you came\nUse this one again.");
		
		
		/*
            No Lives Panel
        */
		
		
		
		Texts_German.Add("NoLives","No lives :(");
		Texts_German.Add("GetMoreLives","Get More Lives");
		Texts_German.Add("WatchAds3","Watch 3 Ads for 1 Life");
		Texts_German.Add("WatchAds2","Watch 2 Ads for 1 Life");
		Texts_German.Add("WatchAds1","Watch 1 Ads for 1 Life");
		Texts_German.Add("PurchaseLives","Purchase Lives");
		Texts_German.Add("Choose","Choose");
		Texts_German.Add("Buy33Lives","Buy 33 Lives");
		Texts_German.Add("Buy99Lives","Buy 99 Lives");
		Texts_German.Add("BuyUnlimitedLives","Buy Unlimited Lives");
        Texts_German.Add("RestorePurchases", "Restore Purchases");
		
		
		
		
        // These Adds throw ArgumentException if AddTranslationsFromCSV has already filled Texts,
        // since both use the same six language names; the same holds the other way round.
        Texts.Add("English", Texts_English);
        Texts.Add("Greek", Texts_Greek);
        Texts.Add("German", Texts_German);
        Texts.Add("Spanish", Texts_Spanish);
		Texts.Add("French",Texts_French);
		Texts.Add("Russian",Texts_Russian);
		
		// Set so that a later CheckLanguage skips the CSV load, which would otherwise throw on the
		// duplicate language keys.
		alreadyInitialized = true;
		
	}
	
	/// <summary>
	/// Returns the single object built by Nested; it does not call Init, so Texts stays empty until
	/// Init or one of the loaders runs.
	/// </summary>
	public static Database Instance(){
		return Nested.instance;
	}
}
