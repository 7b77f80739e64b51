/*
 * Plays the Transport scenario through Session commands and reads positions back from status text.
 * TransportMission starts the scenario and locates the flatbed, Position parses the last X/Y/Z
 * after a prefix, and At formats a command at an offset from a point. Two helpers run inside the
 * game's AppDomain through DoCallBack and hand results back with SetData, and one test calls
 * TransportScenario directly in the test's own domain.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using GTA;
using GTA.Math;
using Xunit;

namespace VehicleMission.Tests
{
	public class TransportTests
	{
		/// <summary>Franklin with the contact, in debug mode, starts missions until one is a
		/// Transport; gives the flatbed's position.</summary>
		static Session TransportMission(out Vector3 flatbed)
		{
			var game = ContactTests.ContactMade();
			MissionTests.StartScenario(game, "Transport");
			flatbed = Position(game.Run("status"), @"Vehicle FLATBED \w+ at ");
			return game;
		}

		static Vector3 Position(string seen, string before)
		{
			// Takes the last match, so the latest status line wins when seen holds several; with
			// no match Last throws.
			var m = Regex.Matches(seen, before + @"X:(\S+) Y:(\S+) Z:(\S+)").Cast<Match>().Last().Groups;
			return new Vector3(F(m[1].Value), F(m[2].Value), F(m[3].Value));
		}

		static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
		/// <summary>
		/// Offsets only X and Y; Trim drops the trailing space an empty speed leaves.
		/// </summary>
		static string At(string command, Vector3 p, float dx, float dy = 0, string speed = "")
			=> string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4}", command, p.X + dx, p.Y + dy, p.Z, speed).Trim();

		[Fact]
		public void StolenFlatbedUnloadsByHornOnlyPast150mAndTheCarIsDeliveredForPay()
		{
			using (var game = TransportMission(out Vector3 f))
			{
				game.Run(At("goto", f, 0, -150), "tick 40");
				// Taking the flatbed from 3 m west starts a pursuit, and no destination is shown
				// yet.
				string taken = game.Run(At("goto", f, -3), "enter", "tick 5", "status");
				Assert.Contains("[subtitle] Lose the pursuit before unloading.", taken);
				Assert.DoesNotContain("Transport destination", taken);
				// 140 m east of the flatbed's start gives no unload prompt, while 155 m below
				// does.
				Assert.DoesNotContain("[help]", game.Run(At("goto", f, 140), "tick 5"));
				Assert.Contains("[help] Press ~INPUT_VEH_HORN~ to unload", game.Run(At("goto", f, 155), "tick 5"));
				// Out of the flatbed the horn unloads nothing.
				Assert.Matches(@"Vehicle \w+ CannotBeTriedToEnter at .* mission", game.Run("leave", "tick 2", "control VehicleHorn", "wait 2000", "status"));
				game.Run("enter", "tick 5");
				// The horn inside the flatbed unloads the car; its position is read from the
				// status after the player gets out.
				Vector3 car = Position(game.Run("control VehicleHorn", "wait 2000", "leave", "status"), "810 66 at ");
				Assert.Contains("[message] Vlad | Special delivery |", game.Run(At("goto", car, 2), "enter", "wait 3000"));
				string paid = game.Run("goto 480 169 99.37", "tick 3", ContactTests.Garage1, "tick 3", "leave", "tick 2", "goto 530 180 99.37", "tick 3", "status");
				Assert.Contains("[message] Vlad | Vehicle delivered |", paid);
				Assert.True(int.Parse(Regex.Match(paid, @"money (\d+)").Groups[1].Value) > 0);
			}
		}

		[Fact]
		public void FlatbedReachingItsGarageFailsTheMission()
		{
			using (var game = TransportMission(out _))
			{
				// Only the second Z press is followed by Vlad's failure message.
				Assert.DoesNotContain("[message]", game.Run("key Z", "tick 3"));
				string arrived = game.Run("key Z", "tick 3", "status");
				Assert.Matches(@"\[message\] Vlad \| \.\.\. \| .*(radars|on - site|vanished|Operation canceled|no reason to be there)", arrived);
				Assert.DoesNotContain("Transport destination", arrived);
				Assert.DoesNotContain(" 477 66 at", arrived);
			}
		}

		[Fact]
		public void OnlyATouchFasterThan4MetresASecondTurnsTheConvoyHostile()
		{
			using (var game = TransportMission(out Vector3 f))
			{
				// Bumping the flatbed at 3.5 m/s from an Adder 30 m east brings no Escort.
				string slow = game.Run(At("goto", f, 30), "spawn ADDER", "enter", "tick 30", At("drive", f, 0, 0, "3.5"), "tick 5", "status");
				Assert.DoesNotContain("\"Escort\"", slow);
				// Backing out and hitting it again at 4.5 m/s makes the driver flee and the escort
				// appear.
				string fast = game.Run(At("drive", f, 30, 0, "3"), At("drive", f, 0, 0, "4.5"), "tick 3", "status");
				Assert.Contains("[ticker] ~y~Flatbed driver~w~: aggressive escape.", fast);
				Assert.Contains("\"Escort\"", fast);
			}
		}

		/// <summary>
		/// Static and capture-free, so DoCallBack can run these in the game's domain, where they
		/// read that domain's statics and store the result for GetData.
		/// </summary>
		static void MissionSpot() => AppDomain.CurrentDomain.SetData("spot", new[] { VEM.missionLocation.X, VEM.missionLocation.Y });
		static void SpotTypes() => AppDomain.CurrentDomain.SetData("types", Locations.LocationList.Select(l => (int)l.Scenario).ToArray());

		[Fact]
		public void ATransportFromADriveOrParkingSpotLeavesThatSpotItsType()
		{
			using (var game = ContactTests.ContactMade())
			{
				float[] spot;
				// Transports are started until one begins at a spot not listed as a Transport
				// location.
				do
				{
					MissionTests.StartScenario(game, "Transport");
					game.Run("key Pause+Scroll");
					game.Domain.DoCallBack(MissionSpot);
					spot = (float[])game.Domain.GetData("spot");
				} while (Locations.LocationList.Any(l => l.X == spot[0] && l.Y == spot[1] && l.Scenario == Location.ScenarioType.Transport));
				game.Domain.DoCallBack(SpotTypes);
				// Every location keeps its scenario type in the game's list, compared with the
				// list as loaded in the test's own domain.
				Assert.Equal(Locations.LocationList.Select(l => (int)l.Scenario), (int[])game.Domain.GetData("types"));
			}
		}

		[Fact]
		public void DestinationIsDrawnOnlyFromThoseOver1000mAway()
		{
			Vector3 from = TransportScenario.c6687.garagePosition1;
			// A flatbed at garagePosition1 of c6687 is put in missionScenarioVehicles[0] before
			// destinations are drawn.
			VEM.missionScenarioVehicles[0] = World.CreateVehicle(new Model("flatbed"), from);
			var scenario = new TransportScenario();
			var picks = Enumerable.Range(0, 300).Select(i => scenario.GetDestination()).Distinct().ToList();
			var far = TransportScenario.DestinationList.Where(d => d.garagePosition1.DistanceTo(from) > 1000).ToList();
			// The far set must leave at least two out and keep at least two, so the filter matters
			// both ways.
			Assert.InRange(far.Count, 2, TransportScenario.DestinationList.Count - 2);
			// 300 distinct draws are expected to reach exactly the far destinations.
			Assert.Equal(far.Count, picks.Count);
			Assert.All(picks, d => Assert.Contains(d, far));
		}

		[Fact]
		public void DebugHomeLoadsAndUnloadsTheNearestCarAndXRecordsADestination()
		{
			using (var game = new Session())
			{
				game.Run("key Pause+Scroll", "goto 100 100 30", "spawn FLATBED 100 100 30 0", "enter", "spawn ADDER 110 100 30");
				string seen = "";
				// Home is pressed up to 40 times until the Adder shows as loaded on the flatbed at
				// Y 97.9.
				for (int i = 0; i < 40 && !seen.Contains("ADDER CannotBeTriedToEnter at X:100 Y:97.9 Z:30.77"); i++)
					seen = game.Run("key Home", "tick 5", "status");
				Assert.Contains("ADDER CannotBeTriedToEnter at X:100 Y:97.9 Z:30.77", seen);
				// One more Home puts it down unlocked at Y 90.
				Assert.Contains("ADDER Unlocked at X:100 Y:90 Z:30", game.Run("key Home", "wait 1000", "status"));
				// Three X presses at three points record one destination, written to the ini as a
				// single TransportDestination line.
				Assert.Contains("[subtitle] ~g~Lokacja dodana", game.Run("key X", "goto 110.5 120.25 31", "key X", "goto 120 140 32", "key X"));
				Assert.Contains("new TransportDestination(new Vector3(100f, 100f,30f),0f, new Vector3(110.5f, 120.25f,31f),0f, new Vector3(120f, 140f,32f),0f);", Session.IniText);
			}
		}
	}
}
