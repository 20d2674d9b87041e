/*
 * Reading comes first, so Globals already holds the stored values when a season from the command
 * line is written back by WritePreferences and the settings are then printed.
 */
using System;

namespace dummyReader
{
	// Loads the settings, saves a season given as the one argument, and prints what Globals holds.
	public class Program
	{
		public static void Main(string[] args)
		{
			Globals.ReadPreferences();
			// With no argument or several, nothing is saved and the stored values are only
			// printed.
			if (args.Length == 1)
			{
				Globals.season = args[0];
				Globals.WritePreferences();
			}

			// Printing follows any save, so the output shows the season just given.
			Console.WriteLine("dataDir=" + Globals.dataDir);
			Console.WriteLine("MySQLServer=" + Globals.MySQLServer);
			Console.WriteLine("MySQLUserid=" + Globals.MySQLUserid);
			Console.WriteLine("MySQLPassword=" + Globals.MySQLPassword);
			Console.WriteLine("MySQLPort=" + Globals.MySQLPort);
			Console.WriteLine("DatabaseName=" + Globals.DatabaseName);
			Console.WriteLine("flowURL=" + Globals.flowURL);
			Console.WriteLine("contentGroup=" + Globals.contentGroup);
			Console.WriteLine("clockInterval=" + Globals.clockInterval);
			Console.WriteLine("enabled=" + Globals.enabled);
			Console.WriteLine("apikey=" + Globals.apikey);
			Console.WriteLine("season=" + Globals.season);
			Console.WriteLine("updateScores=" + Globals.updateScores);
			Console.WriteLine("updateStats=" + Globals.updateStats);
			Console.WriteLine("readFrequent=" + Globals.readFrequent);
			Console.WriteLine("uat=" + Globals.uat);
			Console.WriteLine("leagueCode=" + Globals.leagueCode);
		}
	}
}
