/*
 * Checks, through sessions started from ini text, when a car from the wanted list is announced or
 * spawned in place of a parked or moving car. Listed fills the list and gives Franklin the
 * contact, Spawning turns on spawning every second, and Ring parks eight ASEA cars around the
 * origin.
 */
using System.Linq;
using Xunit;

namespace VehicleMission.Tests
{
	public class WantedSpawnTests
	{
		/// <summary>Alpha (Mid) and Adder (Rich) listed; Franklin has the contact.</summary>
		const string Listed = "[WantedCars]\nwantedCar0=2\nwantedCar1=0\nwantedCar2=0\nwantedCar3=0\nwantedCar4=0\n[Contacts]\ncontactCreatedFranklin=True\n";
		const string Spawning = "[Settings]\nSpawnVehiclesFromWantedList=true\nWantedListSpawnIntervalSeconds=1\n";
		/// <summary>
		/// Eight points at z 70: four on the axes 80 m out and four diagonal at 57 m each way,
		/// about 80.6 m out.
		/// </summary>
		static readonly string[] Ring = new[] { "80 0", "0 80", "-80 0", "0 -80", "57 57", "-57 57", "57 -57", "-57 -57" }.Select(p => "spawn ASEA " + p + " 70").ToArray();

		[Fact]
		public void ListedCarWithin50mAndLevelWithThePlayerIsAnnounced()
		{
			using (var game = new Session(Listed + "[Settings]\nShowNearbyWantedVehicleNotifications=true\n"))
			{
				// No announcement for an Alpha 80 m out, one at z 80 while the rest are at 70, or
				// an unlisted ASEA.
				Assert.DoesNotContain("Nearby", game.Run("spawn ALPHA 80 0 70", "spawn ALPHA 0 10 80", "spawn ASEA 20 0 70", "wait 1500"));
				Assert.Contains("[ticker] Nearby: ~y~ALPHA", game.Run("spawn ALPHA 30 0 70", "wait 1500"));
			}
			using (var game = new Session(Listed))
				Assert.DoesNotContain("Nearby", game.Run("spawn ALPHA 30 0 70", "wait 1500"));
		}

		[Fact]
		public void ParkedCarInARichZoneIsReplacedByAListedCarLockedAsBreakable()
		{
			using (var game = new Session(Listed + Spawning))
			{
				string seen = game.Run(new[] { "zone VINE", "key Pause+Scroll" }.Concat(Ring).Concat(new[] { "wait 10000", "status" }).ToArray());
				Assert.Contains("zaparkowany.", seen);
				// The listed car stands at one of the ring points and can be broken into.
				Assert.Matches(@"Vehicle (ALPHA|ADDER) CanBeBrokenInto at X:-?(80|0|57) Y:-?(80|0|57) Z:70", seen);
			}
		}

		[Fact]
		public void RunningTrafficCarIsReplacedByAListedCarWithADriver()
		{
			using (var game = new Session(Listed + Spawning))
			{
				string seen = game.Run("zone VINE", "key Pause+Scroll", "goto 80 0 70", "spawn ASEA 80 0 70", "enter", "leave", "player trevor", "goto 0 0 70", "wait 20000", "status");
				Assert.Contains("w trasie.", seen);
				Assert.Matches(@"Vehicle (ALPHA|ADDER) \w+ at X:80 Y:0 Z:70", seen);
				Assert.Matches(@"Ped \S+ at X:80 Y:0 Z:70", seen);
			}
		}

		[Fact]
		public void ZoneClassDecidesWhichListedCarsMaySpawn()
		{
			using (var game = new Session(Listed + Spawning))
			{
				string poor = game.Run(new[] { "zone DAVIS", "key Pause+Scroll" }.Concat(Ring).Concat(new[] { "wait 10000" }).ToArray());
				Assert.DoesNotContain("zaparkowany", poor);
				string unknown = game.Run("zone NOWHERE", "wait 10000", "status");
				// In an unlisted zone the Alpha may spawn but the Adder may not.
				Assert.Contains("ALPHA zaparkowany.", unknown);
				Assert.DoesNotContain("ADDER zaparkowany", unknown);
			}
		}
	}
}
