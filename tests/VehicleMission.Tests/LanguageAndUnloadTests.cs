/*
 * Checks that a Polish game gets Polish texts from the first call through delivery to the mission
 * offer, that quitting during a mission removes the mod's blips, entities and camera changes, and
 * that the English and Polish string tables match row for row in their placeholders. The table
 * check sets the private static language field by reflection and calls the public lookup directly.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace VehicleMission.Tests
{
	public class LanguageAndUnloadTests
	{
		[Fact]
		public void PolishGameGivesPolishTextsFromCallToMission()
		{
			using (var game = new Session(DeliveryTests.FirstFive + "[Settings]\nDeliveriesToUnlockMissions=1\n", "Polish"))
			{
				game.Run(ContactTests.Doors);
				Assert.Contains("[message] Vlad | Adresy | ", game.Run("tick 3", "call Vlad", "wait 2600"));
				Assert.Contains("| Privet! |", game.Run(ContactTests.Garage1, "tick 3", "call Vlad", "wait 2600"));
				string delivered = DeliveryTests.Deliver(game, "ADDER", "wait 8000");
				Assert.Contains("| Pojazd dostarczony |", delivered);
				// The Polish message here has an empty title followed by text.
				Assert.Matches(@"\[message\] Vlad \|  \| \S", game.Run("wait 8000"));
				Assert.Contains("| Dostawa specjalna |", game.Run("goto 0 0 70", "tick 3", "call Vlad", "wait 2600"));
			}
		}

		[Fact]
		public void QuitDuringAMissionRemovesEverythingTheModMade()
		{
			using (var game = new Session(MissionTests.Ready))
			{
				MissionTests.StartScenario(game, @"\w+");
				string before = game.Run("tick 5", ContactTests.Garage1, "tick 3", "call Vlad", "wait 2600", "goto 520 175 99.37", "tick 2", "control Context", "tick 2", "status");
				// Before quit the Ped section holds mission entities and the player is in the
				// inspect view.
				Assert.Contains(" mission\n", before.Substring(before.IndexOf("Ped 0x")));
				Assert.Contains("visible False control False", before);
				string after = game.Run("quit", "status");
				Assert.DoesNotContain("[blip]", after);
				Assert.Contains("camera gameplay", after);
				Assert.Contains("visible True control True", after);
				// After quit only one line still ends with the mission marker.
				Assert.Equal(1, Regex.Matches(after, " mission\n").Count);
			}
		}

		static readonly FieldInfo Language = typeof(VEM).GetField("scriptLanguage", BindingFlags.NonPublic | BindingFlags.Static);

		/// <summary>The placeholders that the row's wordings use, or null past the last row.</summary>
		static string Placeholders(int language, int row)
		{
			Language.SetValue(null, language);
			try
			{
				// The lookup is called 60 times per row and the placeholders are merged, so a row
				// that varies its wording is covered.
				return string.Join(",", Enumerable.Range(0, 60).SelectMany(i => Regex.Matches(VEM.GetStringToLanguage(row), @"\{\d\}").Cast<Match>())
					.Select(m => m.Value).Distinct().OrderBy(v => v));
			}
			catch (IndexOutOfRangeException) { return null; }
		}

		[Fact]
		public void EnglishAndPolishTablesHaveTheSameRowsAndPlaceholders()
		{
			int row = 0;
			// Rows are walked until English runs out; Polish must match each row and end at the
			// same place.
			for (; Placeholders(0, row) != null; row++)
				Assert.True(Placeholders(0, row) == Placeholders(1, row), "row " + row);
			Assert.True(row > 40);
			Assert.Null(Placeholders(1, row));
		}
	}
}
