/*
 * Provides translated UI strings keyed by short identifiers, picking the text for the
 * application's current system language and falling back to English. A single static table holds
 * all of them. Every instance shares that table, and it is filled the first time any
 * LabelLocalization component runs Awake. Every lookup goes through GetText. As a component, it
 * writes the translation of its Key into the Text component on its own GameObject during Start,
 * which Unity calls after Awake, so the table is ready by then. The static helpers read the same
 * table without needing a component, so they depend on some instance's Awake having filled it
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Quest1.GUI
{
	/// <summary>
	/// Each instance only localizes its own label, while the translation data lives in static
	/// members. Several labels in one scene therefore share one table and build it only once.
	/// </summary>
	public class LabelLocalization : MonoBehaviour
	{
		
	#region Public API region

		/// <summary>
		/// Matched against the table with the dictionary's default string comparer, so it must
		/// equal a key exactly, including case. "Time" finds an entry, but "time" does not and
		/// gives an empty label. It is read only once, in Start, so it must be set before then.
		/// </summary>
		public string Key;
	
	#endregion

	#region Unity methods region
	
		/// <summary>
		/// Unity calls Awake on an instance before its Start, so filling the table here means the
		/// lookup in Start always finds it populated.
		/// </summary>
		void Awake()
		{
			// Every instance makes this call, but only the first one builds anything. Later calls
			// return at once because the static field is no longer null.
			InitializeDictionary();
		}
	
		void Start()
		{
			// Needs a UnityEngine.UI.Text component on the same GameObject. Without one,
			// GetComponent returns null and the text assignment throws. The label is written once,
			// so a language change after Start does not refresh it.
			gameObject.GetComponent<UnityEngine.UI.Text>().text = GetText(Key);
		}	
	
	#endregion
	
	#region Private state region
	
		/// <summary>
		/// Two-level lookup: the outer table maps an identifier to its translations, and the inner
		/// one maps a language to text. For example, "Time" with Russian returns "Время". "noads"
		/// with German finds the key but has no German entry, so it returns the English "Ads". An
		/// unknown key returns an empty string instead of throwing.
		/// </summary>
		private static string GetText(string key)
		{
			// Read on every call rather than cached, so each lookup uses whatever language is
			// reported at that moment.
			var systemLang = MessageDictionary.GetApplicationSystemLanguage();
			// The static table must already exist here. It is built only by InitializeDictionary,
			// which runs from an instance's Awake.
			if (dictionary.ContainsKey(key))
			{
				var keyDictionary = dictionary[key];
				// The English fallback uses the indexer, so it relies on every entry having an
				// English value. Each entry added in InitializeDictionary has one. A new entry
				// without English would throw KeyNotFoundException for any language that entry
				// does not list.
				return keyDictionary.ContainsKey(systemLang) ? keyDictionary[systemLang] : keyDictionary[SystemLanguage.English];
			}
			else return string.Empty;
		}
	
	#endregion
	
	#region Public interface region
	
		/// <summary>
		/// The literal keys in these helpers must stay identical to the identifiers added in
		/// InitializeDictionary, because a mismatch silently yields an empty string instead of an
		/// error.
		/// </summary>
		public static string GetPriceLoadingText()
		{
			return LabelLocalization.GetText("priceload");
		}
		
		/// <summary>
		/// Returns the "Time" entry, for example "Zeit" when the language is German, or "Time" for
		/// a language not in that entry.
		/// </summary>
		public static string GetTextTime()
		{
			return LabelLocalization.GetText("Time");
		}
	
		/// <summary>
		/// Returns the "Score" entry. Its Russian text differs in meaning from the English word, so
		/// callers get different wording per language.
		/// </summary>
		public static string GetTextScore()
		{
			return LabelLocalization.GetText("Score");
		}
	
		public static string GetTextDoyoulike()
		{
			return LabelLocalization.GetText("Doyoulike");
		}
		
		public static string GetTextRate()
		{
			return LabelLocalization.GetText("Rate");
		}
	
		public static string GetTextMaildev()
		{
			return LabelLocalization.GetText("Maildev");
		}
	
		/// <summary>
		/// Passes the id through unchanged, so callers must use the exact upgrade keys. "2_5" gives
		/// "Horizontal jackhammer" for English and for any language not listed in that entry, and
		/// an id with no entry gives an empty string.
		/// </summary>
		public static string GetTextByLevelId(string id)
		{
			return LabelLocalization.GetText(id);
		}
	
	#endregion

	#region Private members
	
		/// <summary>
		/// Shared by all instances and by the static helpers. It stays null until the first
		/// InitializeDictionary call, then is filled once and never rebuilt or cleared. The outer
		/// key is the label identifier and the inner key is the language.
		/// </summary>
		private static Dictionary<string, Dictionary<SystemLanguage, string>> dictionary = null;
	
		/// <summary>
		/// Entries are added with Dictionary.Add, which throws ArgumentException on a repeated key.
		/// Each identifier may therefore appear only once in the outer table, and each language
		/// only once within an entry.
		/// </summary>
		private static void InitializeDictionary()
		{
			// Makes the build happen once while the static field holds a table, even though every
			// label instance calls this from its Awake.
			if (dictionary != null) return;
			
			dictionary = new Dictionary<string, Dictionary<SystemLanguage, string>>();
	
			// For simple words the identifier doubles as the English text. Renaming such a key
			// also changes its English label unless the English line is given its own literal.
			var item = "Music";
			var langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Музыка"); //ru
			langDict.Add(SystemLanguage.German, "Musik");
			langDict.Add(SystemLanguage.French, "Musique");
			langDict.Add(SystemLanguage.Italian, "Musica");
			// Each entry follows the same steps: a fresh inner dictionary, five languages, then
			// Add under the identifier. The variables are reassigned to a new dictionary before
			// each entry, so no two identifiers share an inner table.
			dictionary.Add(item, langDict);
	
			item = "Sound";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Звуки"); //ru
			langDict.Add(SystemLanguage.German, "Sound");
			langDict.Add(SystemLanguage.French, "Son");
			langDict.Add(SystemLanguage.Italian, "Suono");
			dictionary.Add(item, langDict);
	
			// Here the English text is its own literal rather than the identifier, so the key
			// "Mail" and the displayed words can change independently.
			item = "Mail";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "Write to us"); //en
			langDict.Add(SystemLanguage.Russian, "Написать нам"); //ru
			langDict.Add(SystemLanguage.German, "Schreibe den Entwicklern?");
			langDict.Add(SystemLanguage.French, "Écrire aux développeurs?");
			langDict.Add(SystemLanguage.Italian, "Scrivi a sviluppatori?");
			dictionary.Add(item, langDict);
	
			item = "Repeat";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Повторить"); //ru
			langDict.Add(SystemLanguage.German, "Wiederholen");
			langDict.Add(SystemLanguage.French, "Recommencer");
			langDict.Add(SystemLanguage.Italian, "Ripeti");
			dictionary.Add(item, langDict);
	
			item = "Next";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Продолжить"); //ru
			langDict.Add(SystemLanguage.German, "Nächster");
			langDict.Add(SystemLanguage.French, "Niveau");
			langDict.Add(SystemLanguage.Italian, "Prossimo");
			dictionary.Add(item, langDict);
	
			// Same steps with a second pair of variables. item2 and langDict2 are reassigned again
			// for each upgrade entry further down.
			var item2 = "Menu";
			var langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, item2); //en
			langDict2.Add(SystemLanguage.Russian, "Меню"); //ru
			langDict2.Add(SystemLanguage.German, "Menü");
			langDict2.Add(SystemLanguage.French, "Menu");
			langDict2.Add(SystemLanguage.Italian, "Menù");
			dictionary.Add(item2, langDict2);
	
			item = "Leaderboard";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Доска почета"); //ru
			langDict.Add(SystemLanguage.German, "Leader");
			langDict.Add(SystemLanguage.French, "Leaderboard");
			langDict.Add(SystemLanguage.Italian, "Classifica");
			dictionary.Add(item, langDict);
	
			item = "Cancel";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Отмена"); //ru
			langDict.Add(SystemLanguage.German, "Stornieren");
			langDict.Add(SystemLanguage.French, "Annuler");
			langDict.Add(SystemLanguage.Italian, "Annulla");
			dictionary.Add(item, langDict);
	
			// "Time", "Score", "Doyoulike", "Rate" and "Maildev" are the identifiers read by the
			// fixed static helpers, so renaming any of them breaks the matching helper.
			item = "Time";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Время"); //ru
			langDict.Add(SystemLanguage.German, "Zeit");
			langDict.Add(SystemLanguage.French, "Temps");
			langDict.Add(SystemLanguage.Italian, "Tempo");
			dictionary.Add(item, langDict);
	
			item = "Score";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Звезд"); //ru
			langDict.Add(SystemLanguage.German, "Ergebnis");
			langDict.Add(SystemLanguage.French, "But");
			langDict.Add(SystemLanguage.Italian, "Punto");
			dictionary.Add(item, langDict);
	
			// Sentence-length prompts are stored whole per language rather than assembled from
			// smaller keys, so each translation can order its words freely.
			item = "Doyoulike";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "Do you like this game?"); //en
			langDict.Add(SystemLanguage.Russian, "Вам нравится эта игра?"); //ru
			langDict.Add(SystemLanguage.German, "Mögen Sie die Anwendung?");
			langDict.Add(SystemLanguage.French, "Aimez-vous l'application?");
			langDict.Add(SystemLanguage.Italian, "Le piace l'applicazione?");
			dictionary.Add(item, langDict);
	
			item = "Rate";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "Would you rate this game?"); //en
			langDict.Add(SystemLanguage.Russian, "Хотите оценить игру?"); //ru
			langDict.Add(SystemLanguage.German, "Bewerte die Applikation?");
			langDict.Add(SystemLanguage.French, "Noter cette application?");
			langDict.Add(SystemLanguage.Italian, "Valutare l'applicazione?");
			dictionary.Add(item, langDict);
	
			item = "Maildev";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "Would you write to developers?"); //en
			langDict.Add(SystemLanguage.Russian, "Хотите написать разработчикам?"); //ru
			langDict.Add(SystemLanguage.German, "Willst du Entwicklern schreiben?");
			langDict.Add(SystemLanguage.French, "Vous voulez écrire aux développeurs?");
			langDict.Add(SystemLanguage.Italian, "Scriverai agli sviluppatori?");
			dictionary.Add(item, langDict);
	
			item = "No";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Нет"); //ru
			langDict.Add(SystemLanguage.German, "Nein");
			langDict.Add(SystemLanguage.French, "Non");
			langDict.Add(SystemLanguage.Italian, "No");
			dictionary.Add(item, langDict);
	
			item = "Yes";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Да"); //ru
			langDict.Add(SystemLanguage.German, "Ja");
			langDict.Add(SystemLanguage.French, "Oui");
			langDict.Add(SystemLanguage.Italian, "Sì");
			dictionary.Add(item, langDict);
	
			item = "Buy";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Купить"); //ru
			langDict.Add(SystemLanguage.German, "Kaufen");
			langDict.Add(SystemLanguage.French, "Acheter");
			langDict.Add(SystemLanguage.Italian, "Acquista");
			dictionary.Add(item, langDict);
	
			item = "Select";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, item); //en
			langDict.Add(SystemLanguage.Russian, "Выбрать"); //ru
			langDict.Add(SystemLanguage.German, "Wählen");
			langDict.Add(SystemLanguage.French, "Sélectionner");
			langDict.Add(SystemLanguage.Italian, "Selezionare");
			dictionary.Add(item, langDict);
	
			item = "SlctChrctr";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "Select character"); //en
			langDict.Add(SystemLanguage.Russian, "Выбрать персонажа"); //ru
			langDict.Add(SystemLanguage.German, "Wählen Charakter");
			langDict.Add(SystemLanguage.French, "Sélectionnez caractère");
			langDict.Add(SystemLanguage.Italian, "Seleziona carattere");
			dictionary.Add(item, langDict);
	
			// The embedded newline characters stay in the strings, so a UI Text shows these
			// translations on several lines. The French one breaks into three lines where the
			// others use two.
			item = "ChOpened";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "You opened\nnew chapter!"); //en
			langDict.Add(SystemLanguage.Russian, "Вы открыли\nновую главу!"); //ru
			langDict.Add(SystemLanguage.German, "Sie eröffnet\nneues Kapitel!");
			langDict.Add(SystemLanguage.French, "Vous avez\nouvert nouveau\nchapitre!");
			langDict.Add(SystemLanguage.Italian, "Hai aperto\nnuovo capitolo!");
			dictionary.Add(item, langDict);
	
			item = "UnlimJQ";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "Would you like to use jetpack?"); //en
			langDict.Add(SystemLanguage.Russian, "Хотите использовать реактивный ранец?"); //ru
			langDict.Add(SystemLanguage.German, "Möchten Sie Jetpack zu benutzen?");
			langDict.Add(SystemLanguage.French, "Voulez-vous utiliser jetpack?");
			langDict.Add(SystemLanguage.Italian, "Volete usare jetpack?");
			dictionary.Add(item, langDict);
	
			// A lowercase identifier. Lookups are case-sensitive, so "JT" or "Jt" would not find
			// this entry.
			item = "jt";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "jetpacks"); //en
			langDict.Add(SystemLanguage.Russian, "реактивных ранцев"); //ru
			langDict.Add(SystemLanguage.German, "jetpacks");
			langDict.Add(SystemLanguage.French, "jetpacks");
			langDict.Add(SystemLanguage.Italian, "jetpack");
			dictionary.Add(item, langDict);
	
			// Read through GetPriceLoadingText. The trailing dots are part of each stored string.
			item = "priceload";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "loading.."); //en
			langDict.Add(SystemLanguage.Russian, "загрузка.."); //ru
			langDict.Add(SystemLanguage.German, "lädt..");
			langDict.Add(SystemLanguage.French, "chargement..");
			langDict.Add(SystemLanguage.Italian, "caricamento..");
			dictionary.Add(item, langDict);
	
			item = "DayLvl";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "Gift levels"); //en
			langDict.Add(SystemLanguage.Russian, "Подарочные уровни"); //ru
			langDict.Add(SystemLanguage.German, "Geschenk Ebenen");
			langDict.Add(SystemLanguage.French, "Niveaux de cadeaux");
			langDict.Add(SystemLanguage.Italian, "Livelli regalo");
			dictionary.Add(item, langDict);
	
			// Only English and Russian are stored for this identifier. German, French, Italian and
			// any other language therefore all receive the English "Ads" through the fallback in
			// GetText.
			var itemAds = "noads";
			var langDictAds = new Dictionary<SystemLanguage, string>();
			langDictAds.Add(SystemLanguage.English, "Ads"); //en
			langDictAds.Add(SystemLanguage.Russian, "Рекл"); //ru
			dictionary.Add(itemAds, langDictAds);
	
			// Ordinary entry added after the two-language one; the pattern with all five languages
			// resumes here.
			item = "get";
			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "Get!"); //en
			langDict.Add(SystemLanguage.Russian, "Получить!"); //ru
			langDict.Add(SystemLanguage.German, "Erhalten!");
			langDict.Add(SystemLanguage.French, "Obtenir!");
			langDict.Add(SystemLanguage.Italian, "Ottenere!");
			dictionary.Add(item, langDict);
	
			#region upgrades
			// Identifiers of the form number_number are plain strings like any other key. They are
			// reached through GetTextByLevelId or by setting them as a label's Key, and must match
			// character for character.
			item2 = "1_3";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Movable box"); //en
			langDict2.Add(SystemLanguage.Russian, "Перемещаемый ящик"); //ru
			langDict2.Add(SystemLanguage.German, "Bewegliche Kasten");
			langDict2.Add(SystemLanguage.French, "Caisson mobile");
			langDict2.Add(SystemLanguage.Italian, "Scatola mobile");
			dictionary.Add(item2, langDict2);
	
			item2 = "1_4";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Circular saw"); //en
			langDict2.Add(SystemLanguage.Russian, "Циркулярная пила"); //ru
			langDict2.Add(SystemLanguage.German, "Kreissäge");
			langDict2.Add(SystemLanguage.French, "Scie circulaire");
			langDict2.Add(SystemLanguage.Italian, "Sega circolare");
			dictionary.Add(item2, langDict2);
	
			// Some translations repeat the English word, as French does here. A language present
			// with the same text is still a direct hit, not a fallback.
			item2 = "1_5";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Jackhammer"); //en
			langDict2.Add(SystemLanguage.Russian, "Ударная колонна"); //ru
			langDict2.Add(SystemLanguage.German, "Presslufthammer");
			langDict2.Add(SystemLanguage.French, "Jackhammer");
			langDict2.Add(SystemLanguage.Italian, "martello pneumatico");
			dictionary.Add(item2, langDict2);
	
			item2 = "1_6";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Knock ball"); //en
			langDict2.Add(SystemLanguage.Russian, "Шарик-вышибатель"); //ru
			langDict2.Add(SystemLanguage.German, "Klopfen Ball");
			langDict2.Add(SystemLanguage.French, "Frapper la balle");
			langDict2.Add(SystemLanguage.Italian, "Knock palla");
			dictionary.Add(item2, langDict2);
	
			item2 = "1_7";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Energy for jump"); //en
			langDict2.Add(SystemLanguage.Russian, "Энергия для прыжка"); //ru
			langDict2.Add(SystemLanguage.German, "Energie zum Sprung");
			langDict2.Add(SystemLanguage.French, "Énergie pour sauter");
			langDict2.Add(SystemLanguage.Italian, "Energia per il salto");
			dictionary.Add(item2, langDict2);
	
			item2 = "2_1";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Key to open the door"); //en
			langDict2.Add(SystemLanguage.Russian, "Ключ для открывания двери"); //ru
			langDict2.Add(SystemLanguage.German, "Taste, um die Tür zu öffnen");
			langDict2.Add(SystemLanguage.French, "Clé pour ouvrir la porte");
			langDict2.Add(SystemLanguage.Italian, "Chiave per aprire la porta");
			dictionary.Add(item2, langDict2);
	
			item2 = "2_3";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Star to open the following chapters"); //en
			langDict2.Add(SystemLanguage.Russian, "Звезды для открытия следующих глав"); //ru
			langDict2.Add(SystemLanguage.German, "Star Das folgende Kapitel zu öffnen");
			langDict2.Add(SystemLanguage.French, "Star pour ouvrir les chapitres suivants");
			langDict2.Add(SystemLanguage.Italian, "Stella per aprire i seguenti capitoli");
			dictionary.Add(item2, langDict2);
	
			item2 = "2_5";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Horizontal jackhammer"); //en
			langDict2.Add(SystemLanguage.Russian, "Ударная колонна горизонтальная"); //ru
			langDict2.Add(SystemLanguage.German, "Horizontal Presslufthammer");
			langDict2.Add(SystemLanguage.French, "Marteau-piqueur horizontale");
			langDict2.Add(SystemLanguage.Italian, "Martello pneumatico orizzontale");
			dictionary.Add(item2, langDict2);
	
			item2 = "3_1";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Signaling lasers"); //en
			langDict2.Add(SystemLanguage.Russian, "Лазеры сигнализации"); //ru
			langDict2.Add(SystemLanguage.German, "Signaling-Laser");
			langDict2.Add(SystemLanguage.French, "Signalisation lasers");
			langDict2.Add(SystemLanguage.Italian, "Segnalazione laser");
			dictionary.Add(item2, langDict2);
	
			// French and Italian store the English word, so output for those languages is
			// identical to the fallback even though the entries exist.
			item2 = "3_5";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Millwheel"); //en
			langDict2.Add(SystemLanguage.Russian, "Мельничное колесо"); //ru
			langDict2.Add(SystemLanguage.German, "Mühlrad");
			langDict2.Add(SystemLanguage.French, "Millwheel");
			langDict2.Add(SystemLanguage.Italian, "Millwheel");
			dictionary.Add(item2, langDict2);
	
			item2 = "3_7";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Island"); //en
			langDict2.Add(SystemLanguage.Russian, "Остров"); //ru
			langDict2.Add(SystemLanguage.German, "Insel");
			langDict2.Add(SystemLanguage.French, "Île");
			langDict2.Add(SystemLanguage.Italian, "Isola");
			dictionary.Add(item2, langDict2);
	
			item2 = "4_5";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Observer"); //en
			langDict2.Add(SystemLanguage.Russian, "Наблюдатель"); //ru
			langDict2.Add(SystemLanguage.German, "Beobachter");
			langDict2.Add(SystemLanguage.French, "Observateur");
			langDict2.Add(SystemLanguage.Italian, "Osservatore");
			dictionary.Add(item2, langDict2);
	
			item2 = "4_8";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Brave road"); //en
			langDict2.Add(SystemLanguage.Russian, "Дорога храбрых"); //ru
			langDict2.Add(SystemLanguage.German, "Brave Straße");
			langDict2.Add(SystemLanguage.French, "Route Brave");
			langDict2.Add(SystemLanguage.Italian, "Srada coraggiosa");
			dictionary.Add(item2, langDict2);
	
			item2 = "5_1";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Glass box"); //en
			langDict2.Add(SystemLanguage.Russian, "Стеклянный кубик"); //ru
			langDict2.Add(SystemLanguage.German, "Glaskasten");
			langDict2.Add(SystemLanguage.French, "Boîte de verre");
			langDict2.Add(SystemLanguage.Italian, "Scatola di vetro");
			dictionary.Add(item2, langDict2);
	
			// Last entry in the table. New identifiers can go anywhere in this method, since only
			// the keys matter for lookup and the order of Add calls has no effect on results.
			item2 = "5_4";
			langDict2 = new Dictionary<SystemLanguage, string>();
			langDict2.Add(SystemLanguage.English, "Teleport"); //en
			langDict2.Add(SystemLanguage.Russian, "Телепорт"); //ru
			langDict2.Add(SystemLanguage.German, "Teleportieren");
			langDict2.Add(SystemLanguage.French, "Teleport");
			langDict2.Add(SystemLanguage.Italian, "Teleport");
			dictionary.Add(item2, langDict2);
			#endregion //upgrades
	
		}
	
	#endregion
		
	}
}
