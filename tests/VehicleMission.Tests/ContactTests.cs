/*
 * Checks how Vlad becomes a contact: a call at garage 1 with the door props placed gets a
 * greeting, saves contactCreatedFranklin and opens the doors, while a call from elsewhere only
 * sends the addresses and saves nothing. Doors, Garage1 and ContactMade are shared with the other
 * test classes, which start from a session already past that first call.
 */
using Xunit;

namespace VehicleMission.Tests
{
	public class ContactTests
	{
		/// <summary>
		/// Each command spawns a door prop by model number at X Y Z, one per garage.
		/// </summary>
		internal static readonly string[] Doors =
		{
			"prop 1991494706 523.8579 167.7482 100.5352", "prop -982531572 947.2633 -1697.976 29.33645",
			"prop -190780785 258.6733 2589.273 44.954", "prop -1212275031 -1360.1 -757.478 22.3"
		};
		internal const string Garage1 = "goto 516.55 169.23 99.37";

		/// <summary>Franklin, at garage 1 with the doors placed, makes Vlad his contact.</summary>
		internal static Session ContactMade(string ini = "")
		{
			var game = new Session(ini);
			game.Run(Doors);
			// The wait of 2600 ms gives the dialled contact time to answer.
			game.Run(Garage1, "tick 5", "call Vlad", "wait 2600");
			return game;
		}

		[Fact]
		public void CallAtGarageMakesContactAndDoorsFollowDistanceAndCalls()
		{
			using (var game = new Session())
			{
				game.Run(Doors);
				string near = game.Run(Garage1, "tick 5", "call Vlad", "wait 2600", "status");
				Assert.Contains("[message] Vlad | Privet! |", near);
				Assert.Contains("contactCreatedFranklin=True", Session.IniText);
				// All four doors open after the answered call.
				Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(near, "state open").Count);
				// Moving 100 m away locks them again; coming back shows the prompt, and a new call
				// opens them.
				Assert.Contains("state locked", game.Run("goto 516.55 269.23 99.37", "tick 5", "status"));
				string back = game.Run(Garage1, "tick 5");
				Assert.Contains("to open garage doors", back);
				string call = game.Run("call Vlad", "wait 2600", "status");
				Assert.DoesNotContain("state locked", call);
			}
		}

		[Fact]
		public void FarCallGivesAddressesAndSavesNothing()
		{
			using (var game = new Session())
			{
				string call = game.Run("tick 5", "call Vlad", "wait 2600");
				Assert.Contains("[message] Vlad | Addresses | ", call);
				Assert.DoesNotContain("contactCreated", Session.IniText);
			}
		}

		[Fact]
		public void ContactIsPerCharacterAndWantedKeepsDoorsShut()
		{
			using (var game = ContactMade())
			{
				// Arriving with a wanted level of 2 makes the call answer with a warning while the
				// doors stay shut.
				game.Run("goto 516.55 269.23 99.37", "tick 5", Garage1, "wanted 2");
				string wanted = game.Run("call Vlad", "wait 2600", "status");
				Assert.Contains("Lose the cops!", wanted);
				Assert.DoesNotContain("state open", wanted);
				// Switching to Michael asks him to call Vlad, since the saved contact key names
				// only Franklin.
				string michael = game.Run("wanted 0", "player michael", "tick 5");
				Assert.Contains("[subtitle] Call ~y~Vlad~w~.", michael);
				Assert.DoesNotContain("contactCreatedMichael", Session.IniText);
			}
		}
	}
}
