/*
 * Starts a session with wantedCar2 set to 7 and checks the loaded scripts, four garage blips and
 * four props, that Vlad answers, and that the ini then holds all five wanted-car entries with that
 * value kept.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace VehicleMission.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartCreatesTheScriptsBlipsBoardsContactAndSavedList()
		{
			using (var game = new Session("[WantedCars]\nwantedCar2=7\n"))
			{
				foreach (string script in new[] { "VEM", "RaceScenario", "TransportScenario" })
					Assert.Contains(" " + script, game.Start);
				string status = game.Run("tick 30", "status");
				Assert.Equal(4, Regex.Matches(status, "\"Vlad's Garage\"").Count);
				Assert.Equal(4, Regex.Matches(status, "Prop 0x4F9B8C0A").Count);
				Assert.Contains("[phone] calling Vlad", game.Run("call Vlad"));
				string ini = Session.IniText;
				Assert.Equal(5, Enumerable.Range(0, 5).Count(i => Regex.IsMatch(ini, "wantedCar" + i + "=\\d+")));
				Assert.Contains("wantedCar2=7", ini);
			}
		}
	}
}
