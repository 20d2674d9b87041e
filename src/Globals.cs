/*
 * Keeps process-wide settings in static members and moves them to and from a settings.ini file.
 * ReadPreferences overwrites each member from the file, or creates the file from the in-code
 * defaults when it is absent. WritePreferences saves the current values under the same section and
 * key names. The feed values sit behind properties that lock one shared object, while the
 * database, Flow, enabled and interval values are plain public fields with no locking.
 */
using System;
using System.IO;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using BLSoft;

namespace dummyReader
{
	// Generic global variables
	public class Globals
	{

		#region Database Credentials

		/// <summary>
		/// These defaults stay in use until ReadPreferences replaces them. On first run, when no
		/// settings file exists, they are written out as they are.
		/// </summary>
		public static string MySQLServer = "localhost";
		public static string MySQLUserid = "Updater";
		public static string MySQLPassword = "CHANGE_ME";
		public static string MySQLPort = "3306";
		public static string DatabaseName = "superticker";
		/// <summary>
		/// The initializers assign the backing fields directly, not through the properties. So no
		/// lock is taken while the class is initialized, even though locker is declared last.
		/// </summary>
		private static string _apikey = String.Empty;
		private static string _season = String.Empty;

		private static bool _updateScores = true;
		private static bool _updateStats = true;
		private static bool _readFrequent = true;
		private static bool _uat = false;
		private static string _leagueCode = "00";

		public static string flowURL = "localhost/chameleon";
		public static string contentGroup = "Global";

		#endregion

		#region hush apikey from public

		/// <summary>
		/// Each get or set locks the shared locker, so a single read or write is serialized. A
		/// series of sets, as in ReadPreferences, is not atomic as a whole, so another thread may
		/// see a mix of old and new values.
		/// </summary>
		public static string apikey
		{
			get
			{
				lock (locker)
				{
					return _apikey;
				}

			}
			set
			{
				lock (locker)
				{
					_apikey = value;
				}

			}
		}


		#endregion

		#region hush season from public

		public static string season
		{
			get
			{
				lock (locker)
				{
					return _season;
				}

			}
			set
			{
				lock (locker)
				{
					_season = value;
				}

			}
		}


		#endregion

		#region hush updateScores from public

		public static bool updateScores
		{

			get
			{
				lock (locker)
				{
					return _updateScores;
				}

			}
			set
			{
				lock (locker)
				{
					_updateScores = value;
				}

			}
		}


		#endregion

		#region hush updateStats from public

		public static bool updateStats
		{

			get
			{
				lock (locker)
				{
					return _updateStats;
				}

			}
			set
			{
				lock (locker)
				{
					_updateStats = value;
				}

			}
		}


		#endregion

		#region hush readFrequent from public

		public static bool readFrequent
		{

			get
			{
				lock (locker)
				{
					return _readFrequent;
				}

			}
			set
			{
				lock (locker)
				{
					_readFrequent = value;
				}

			}
		}


		#endregion

		#region hush uat from public

		public static bool uat
		{

			get
			{
				lock (locker)
				{
					return _uat;
				}

			}
			set
			{
				lock (locker)
				{
					_uat = value;
				}

			}
		}


		#endregion

		#region hush leagueCode from public

		public static string leagueCode
		{

			get
			{
				lock (locker)
				{
					return _leagueCode;
				}

			}
			set
			{
				lock (locker)
				{
					_leagueCode = value;
				}

			}
		}


		#endregion

		public static bool enabled = true;
		public static int clockInterval = 1;

		// Default file paths
		public static string dataDir = Directory.CreateDirectory(Application.CommonAppDataPath).Parent.FullName;
		/// <summary>
		/// Static initializers run in textual order, so dataDir is already set when this path is
		/// built. The file sits in the parent of the common application data folder, which
		/// CreateDirectory ensures exists.
		/// </summary>
		static string settingsINI = dataDir + @"\settings.ini";

		public static void ReadPreferences()
		{

			// Check to see if a subscriber-specific ini file exist
			if (!File.Exists(settingsINI))
			{
				// With no file present, the file is created from the current values and nothing is
				// read, so the values keep their declared defaults.
				WritePreferences();
				return;
			}

			// Read external configuration for subscriber
			IniFile ini = new IniFile(settingsINI);

			// Database configuration
			MySQLServer = ini.ReadValue("MySQL", "Server", MySQLServer);
			// Each key is read with the member's current value as the third argument. That
			// argument's type (string, int or bool) picks the ReadValue overload, so clockInterval
			// and the flags are read as int and bool.
			MySQLUserid = ini.ReadValue("MySQL", "Userid", MySQLUserid);
			MySQLPassword = ini.ReadValue("MySQL", "Password", MySQLPassword);
			MySQLPort = ini.ReadValue("MySQL", "Port", MySQLPort);
			DatabaseName = ini.ReadValue("MySQL", "Database", DatabaseName);


			// Flow configuration
			flowURL = ini.ReadValue("Flow", "URL", flowURL);
			contentGroup = ini.ReadValue("Flow", "Content Group", contentGroup);

			// Data feed controls
			clockInterval = ini.ReadValue("Datafeed", "Read Interval", clockInterval);
			enabled = ini.ReadValue("Datafeed", "Enabled", enabled);

			// Section and key names here must match those in WritePreferences exactly, or a saved
			// value would not be found on the next read.
			apikey = ini.ReadValue("Datefeed", "APIKEY", apikey);
			season = ini.ReadValue("Datafeed", "Season", season);
			updateScores = ini.ReadValue("Datafeed", "Update Scores", updateScores);
			updateStats = ini.ReadValue("Datafeed", "Update Stats", updateStats);
			readFrequent = ini.ReadValue("Datafeed", "Read In-Progress Games Frequently", readFrequent);
			uat = ini.ReadValue("Datafeed", "UAT", uat);
			leagueCode = ini.ReadValue("Datafeed", "League Code", leagueCode);

		}

		// Write INI file
		public static void WritePreferences()
		{
			// Write preferences to external configuration file
			IniFile ini = new IniFile(settingsINI);

			// Database configuration
			ini.WriteValue("MySQL", "Server", MySQLServer);
			ini.WriteValue("MySQL", "Userid", MySQLUserid);
			ini.WriteValue("MySQL", "Password", MySQLPassword);
			ini.WriteValue("MySQL", "Port", MySQLPort);
			ini.WriteValue("MySQL", "Database", DatabaseName);

			// Flow configuration
			ini.WriteValue("Flow", "URL", flowURL);
			ini.WriteValue("Flow", "Content Group", contentGroup);

			// Data feed controls
			ini.WriteValue("Datafeed", "Read Interval", clockInterval);
			ini.WriteValue("Datafeed", "Enabled", enabled);

			// This uses the same section string that ReadPreferences reads for this key, so the
			// two must change together.
			ini.WriteValue("Datefeed", "APIKEY", apikey);
			ini.WriteValue("Datafeed", "Season", season);
			ini.WriteValue("Datafeed", "Update Scores", updateScores);
			ini.WriteValue("Datafeed", "Update Stats", updateStats);
			ini.WriteValue("Datafeed", "Read In-Progress Games Frequently", readFrequent);
			ini.WriteValue("Datafeed", "UAT", uat);
			ini.WriteValue("Datafeed", "League Code", leagueCode);
		}

		#region For locking variables

		/// <summary>
		/// Every locking property shares this object. It guards only the property backing fields,
		/// not the public fields above.
		/// </summary>
		private static readonly Object locker = new Object();

		#endregion
	}
}
