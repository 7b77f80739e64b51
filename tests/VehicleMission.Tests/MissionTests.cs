/*
 * Runs each mission scenario through to its end. StartScenario restarts debug missions until the
 * wanted scenario comes up; At reads positions from the status trace so the player can be
 * teleported next to the target; DeliverTarget takes it to garage 1, and AssertPaidWithBonus
 * checks the pay. Parking, Drive, Protect and PoliceParking each have their own test, followed by
 * the unlock, cooldown and character-switch rules and a check that each scenario gets a fitting
 * car.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace VehicleMission.Tests
{
	public class MissionTests
	{
		/// <summary>
		/// Franklin already has the contact and five cars are listed.
		/// </summary>
		internal const string Ready = DeliveryTests.FirstFive + "[Contacts]\ncontactCreatedFranklin=True\n";

		/// <summary>Debug mode on, garage 1's door placed; missions started and ended until the
		/// subtitle names the scenario, with the player off the map, so that no target is found at
		/// once (debug mode finds it from 200 m). Returns that subtitle line.</summary>
		internal static string StartScenario(Session game, string scenario)
		{
			// Doors[0] is garage 1's door; going to 6000 -6000 keeps the target from being found
			// at once.
			game.Run("key Pause+Scroll", ContactTests.Doors[0], "goto 6000 -6000 0");
			// Up to 300 restarts before giving up.
			for (int i = 0; i < 300; i++)
			{
				// A mission is given a moment to set up (the transport builds its convoy over frames)
				// before it is ended for the next one.
				Match m = Regex.Match(game.Run("key NumPad1", "key NumPad0", "wait 1500"), @"\[subtitle\] (\S+), ([\d,]+)\$, (\w+), " + scenario + "\n");
				if (m.Success) return m.Value;
			}
			throw new InvalidOperationException("no " + scenario + " mission");
		}

		/// <summary>"X Y Z" of the first position after the pattern, moved by dx along X.</summary>
		internal static string At(string seen, string pattern, float dx = 0, string after = "")
		{
			Match m = Regex.Match(seen, pattern + @" at X:(\S+) Y:(\S+) Z:(\S+)" + after);
			Assert.True(m.Success, pattern + " not in " + seen);
			// The last three groups are always X, Y and Z, even when the pattern has its own
			// groups; numbers are parsed with the invariant culture.
			float F(int i) => float.Parse(m.Groups[m.Groups.Count - 3 + i].Value, CultureInfo.InvariantCulture);
			return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", F(0) + dx, F(1), F(2));
		}

		static float[] Xyz(string xyz) => xyz.Split(' ').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();

		/// <summary>
		/// A vehicle line with its name and one more word; Mission marks lines of mission entities.
		/// </summary>
		const string Target = @"Vehicle \S+ \w+";
		const string Mission = " mission\n";

		/// <summary>Takes the confirmed target into garage 1 and walks away; returns what was seen.</summary>
		internal static string DeliverTarget(Session game)
		{
			// Clearing the wanted level first lets the call open the garage.
			game.Run("wanted 0", ContactTests.Garage1, "tick 5", "call Vlad", "wait 2600");
			return game.Run(ContactTests.Garage1, "tick 3", "leave", "tick 2", "goto 530 180 99.37", "tick 5", "status");
		}

		static void AssertPaidWithBonus(string seen)
		{
			// The trace must show a perfect condition, the reward and a bonus.
			Match m = Regex.Match(seen, @"Max:(\d+)\nCondition: 1\nReward: (\d+)\nBonus: ([\d.]+)");
			Assert.True(m.Success, seen);
			float max = float.Parse(m.Groups[1].Value), bonus = float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture);
			// The bonus is 35% of Max to whole units: a Max of 200000 gives 70000.
			Assert.Equal(0.35f * max, bonus, 0);
			Assert.Contains("money " + m.Groups[2].Value + " ", seen);
			// After that prop line, no mission entity lines remain.
			Assert.DoesNotContain(" mission\n", seen.Substring(seen.IndexOf("Prop 0x76B3CC32")));
		}

		[Fact]
		public void ParkingTargetTakesAParkedCarsSpotAndIsDelivered()
		{
			using (var game = new Session(Ready))
			{
				StartScenario(game, "Parking");
				// Out of debug mode, which finds the target from 200 m, it waits 15 m from the zone's centre.
				string status = game.Run("key Pause+Scroll", "status");
				// The zone centre is read from the BigCircle line and the car from the target's
				// mission line.
				float[] zone = Xyz(At(status, "BigCircle 66")), car = Xyz(At(status, Target, 0, Mission));
				// Flat distance on X and Y only, within 0.1 of 15 m.
				Assert.Equal(15f, (float)Math.Sqrt(Math.Pow(car[0] - zone[0], 2) + Math.Pow(car[1] - zone[1], 2)), 1);
				Assert.Contains("Status: Parked", game.Run("goto " + At(status, "BigCircle 66"), "tick 5", "call Vlad", "wait 2600"));
				// A car spawned 20 m along X inside the zone is reported as parked and is gone
				// from the status afterwards.
				Assert.Contains("Vehicle parked", game.Run("key Pause+Scroll", "spawn ASEA " + At(status, "BigCircle 66", 20), "tick 30"));
				Assert.DoesNotContain("ASEA", game.Run("status"));
				game.Run("goto " + At(game.Run("status"), Target, 3, Mission), "enter", "wait 2600");
				AssertPaidWithBonus(DeliverTarget(game));
			}
		}

		[Fact]
		public void DriveTargetIsTakenFromItsDriverAndDelivered()
		{
			using (var game = new Session(Ready))
			{
				StartScenario(game, "Drive");
				game.Run("goto " + At(game.Run("status"), "BigCircle 66"), "tick 30");
				string status = game.Run("status");
				string target = At(status, Target, 0, Mission);
				// A ped stands at the target's X, so the car is driven when the player takes it.
				Assert.Matches(@"Ped \S+ at X:" + target.Split(' ')[0], status);
				string taken = game.Run("goto " + At(status, Target, 3, Mission), "enter", "wait 2600", "status");
				Assert.Contains("| Special delivery |", taken);
				AssertPaidWithBonus(DeliverTarget(game));
			}
		}

		[Fact]
		public void ProtectTargetTurnsGuardsHostileAndBringsPursuers()
		{
			using (var game = new Session(Ready))
			{
				int price = int.Parse(Regex.Match(StartScenario(game, "Protect"), @", ([\d,]+)\$").Groups[1].Value.Replace(",", ""));
				string target = At(game.Run("status"), Target, 3, Mission);
				string guarded = game.Run("goto " + At(game.Run("status"), Target, 50, Mission), "tick 30", "status");
				// Guards by price: 250000 or more gives 4, 170000 gives 3, 100000 gives 2, else 1;
				// e.g. 180000 gives 3 guards and 4 mission peds.
				int guards = price >= 250000 ? 4 : price >= 170000 ? 3 : price >= 100000 ? 2 : 1;
				Assert.Equal(guards + 1, Regex.Matches(guarded, "Ped .*" + Mission).Count);
				Assert.Contains("| Special delivery |", game.Run("goto " + target, "enter", "tick 5"));
				// Staying 60 m away for 60 ticks brings pursuers.
				Assert.Contains("\"Pursuer\"", game.Run("goto " + At(game.Run("status"), Target, 60, Mission), "tick 60", "status"));
				AssertPaidWithBonus(DeliverTarget(game));
			}
		}

		[Fact]
		public void ImpoundCarIsTowedFromTheStationResprayedAndDelivered()
		{
			using (var game = new Session(Ready))
			{
				StartScenario(game, "PoliceParking");
				// In the SANDY zone the station is staffed by sheriff peds and cars, not city
				// police.
				string status = game.Run("zone SANDY", "goto 704 -1107 22", "enter", "goto " + At(game.Run("status"), Target, 8, Mission), "tick 30", "status");
				Assert.Matches("Ped (" + new GTA.Model("s_m_y_sheriff_01") + "|" + new GTA.Model("s_f_y_sheriff_01") + ")", status);
				Assert.DoesNotMatch("Ped (" + new GTA.Model("s_m_y_cop_01") + "|" + new GTA.Model("s_f_y_cop_01") + ")", status);
				Assert.Matches("Vehicle SHERIFF2? ", status);
				// Near the target on foot a flatbed prompt appears; Context loads it, and 200 m on
				// the horn unloads it.
				Assert.Contains("onto the flatbed", game.Run("leave", "goto " + At(status, Target, 2, Mission), "tick 3"));
				game.Run("control Context", "tick 30");
				Assert.Contains("to unload", game.Run("goto " + At(game.Run("status"), Target, 200, Mission), "tick 3"));
				string unloaded = game.Run("control VehicleHorn", "tick 40", "leave", "status");
				game.Run("goto " + At(unloaded, Target, 2, Mission), "enter", "wait 2600");
				// The garage asks for a new colour before taking the car.
				Assert.Contains("change the color", game.Run(ContactTests.Garage1, "tick 5"));
				game.Run("color 12", "tick 3");
				AssertPaidWithBonus(DeliverTarget(game));
			}
		}

		[Fact]
		public void EnteringTheImpoundCarAtTheStationSetsOffTheAlarm()
		{
			using (var game = new Session(Ready))
			{
				StartScenario(game, "PoliceParking");
				game.Run("goto " + At(game.Run("status"), Target, 8, Mission), "tick 30");
				// Entering the target at the station raises a wanted level.
				Assert.DoesNotContain("wanted 0", game.Run("goto " + At(game.Run("status"), Target, 1, Mission), "enter", "tick 5", "status"));
			}
		}

		[Fact]
		public void DestroyedTargetEndsTheMission()
		{
			using (var game = new Session(Ready))
			{
				StartScenario(game, "Drive");
				game.Run("goto " + At(game.Run("status"), "BigCircle 66"), "tick 30");
				game.Run("goto " + At(game.Run("status"), Target, 3, Mission), "enter", "wait 2600");
				// Damage of 0 and -4000 destroys the target, which ends the mission with a short
				// message.
				string seen = game.Run("damage 0 -4000", "tick 3", "status");
				Assert.Contains("[message] Vlad | ... |", seen);
				Assert.DoesNotMatch("Vehicle .*" + Mission, seen);
			}
		}

		[Fact]
		public void MissionsUnlockAtTheDeliveryCountAndStartOnACall()
		{
			// Two deliveries against a threshold of 3 still get the list; three get the mission.
			using (var game = new Session(Ready + "[Data]\ndeliveriesCompletedFranklin=2\n[Settings]\nDeliveriesToUnlockMissions=3\n"))
				Assert.Contains("| Wanted Vehicles |", game.Run("tick 3", "call Vlad", "wait 2600"));
			using (var game = new Session(Ready + "[Data]\ndeliveriesCompletedFranklin=3\n[Settings]\nDeliveriesToUnlockMissions=3\n"))
				Assert.Contains("| Special delivery |", game.Run("tick 3", "call Vlad", "wait 2600"));
		}

		[Fact]
		public void EndedMissionWaitsItsCooldownAndASwitchedCharacterEndsOne()
		{
			using (var game = new Session(Ready + "[Data]\ndeliveriesCompletedFranklin=4\n[Settings]\nDeliveriesToUnlockMissions=3\nMissionCooldownInGameMinutes=10\n"))
			{
				game.Run("tick 3", "call Vlad", "wait 2600", "key Pause+Scroll", "key NumPad1");
				// With a 10 game-minute cooldown the offer arrives between 16000 and 22000 ms
				// after the end.
				Assert.DoesNotContain("Work to do", game.Run("wait 16000"));
				Assert.Contains("| Work to do |", game.Run("wait 6000"));
				game.Run("call Vlad", "wait 2600");
				// Switching to Trevor ends Franklin's mission and removes its vehicles.
				Assert.Contains("Character changed, mission deleted", game.Run("player trevor", "tick 3"));
				Assert.DoesNotMatch("Vehicle .*" + Mission, game.Run("status"));
			}
		}

		[Fact]
		public void MissionCarsFitTheirScenario()
		{
			using (var game = new Session(Ready))
			{
				game.Run("key Pause+Scroll");
				// Forty tries; restarts without a subtitle are skipped.
				for (int i = 0; i < 40; i++)
				{
					Match m = Regex.Match(game.Run("key NumPad1", "key NumPad0", "wait 1500"), @"\[subtitle\] (\S+), [\d,]+\$, (\w+), (\w+)");
					if (!m.Success) continue;
					Car car = Cars.CarList.First(c => c.DisplayName == m.Groups[1].Value);
					switch (m.Groups[3].Value)
					{
						case "Protect": Assert.True(car.ProtectedOnly, car.DisplayName); break;
						// Parking and Drive cars cost over 60000 and fit the zone level in the
						// subtitle; PoliceParking and Transport ones cost over 185000.
						case "Parking": case "Drive": Assert.True(car.Price > 60000 && car.ZoneType.ToString() == m.Groups[2].Value, car.DisplayName); break;
						case "PoliceParking": case "Transport": Assert.True(car.Price > 185000, car.DisplayName); break;
					}
				}
			}
		}
	}
}
