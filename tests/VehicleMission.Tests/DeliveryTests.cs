/*
 * Covers delivering listed cars to garage 1: pay rounded to hundreds, the delivery count saved per
 * character, the garage cooldown, pay that falls with damage, a wreck that costs money and stays
 * listed, the refusal when wanted, add-on cars, and how a fresh list is picked. Deliver is the
 * shared drive-in-and-walk-away script used by the board and language tests too.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace VehicleMission.Tests
{
	public class DeliveryTests
	{
		/// <summary>Adder, Akuma, Alpha, Asbo and Asea listed.</summary>
		internal const string FirstFive = "[WantedCars]\nwantedCar0=0\nwantedCar1=1\nwantedCar2=2\nwantedCar3=3\nwantedCar4=4\n";

		/// <summary>Drives a new Adder into garage 1, walks away; returns what was seen.</summary>
		internal static string Deliver(Session game, string model, params string[] beforeArrival)
		{
			// The car spawns at 480 169, outside garage 1, and the player enters it before
			// beforeArrival runs.
			game.Run("goto 480 169 99.37", "spawn " + model, "enter", "tick 3");
			game.Run(beforeArrival);
			// Leaving the car and walking to 530 180 completes the delivery.
			return game.Run(ContactTests.Garage1, "tick 3", "leave", "tick 2", "goto 530 180 99.37", "tick 3", "status");
		}

		static int Money(string status) => int.Parse(Regex.Match(status, @"money (-?\d+)").Groups[1].Value);

		[Fact]
		public void PerfectDeliveryPaysRoundedRewardCountsAndCoolsGarageDown()
		{
			using (var game = ContactTests.ContactMade(FirstFive))
			{
				Assert.Contains("route", game.Run("goto 480 169 99.37", "spawn ADDER", "enter", "tick 3", "status"));
				string seen = game.Run(ContactTests.Garage1, "tick 3", "leave", "tick 2", "goto 530 180 99.37", "tick 3", "status");
				Assert.Contains("[subtitle] Walk away.", seen);
				Assert.Contains("[message] Vlad | Vehicle delivered |", seen);
				int money = Money(seen);
				// A perfect Adder pays a multiple of 100 within the bounds the test allows.
				Assert.True(money % 100 == 0 && money >= 54400 && money <= 68900, "paid " + money);
				Assert.Contains("deliveriesCompletedFranklin=1", Session.IniText);
				Assert.Contains("still processing the previous delivery", game.Run(ContactTests.Garage1, "tick 3"));
			}
		}

		[Fact]
		public void ConditionSetsMessageAndPayAndAWreckCostsAndStaysListed()
		{
			using (var game = ContactTests.ContactMade(FirstFive + "[Settings]\nDeliveryCooldownInGameHours=0\n"))
			{
				string damaged = Deliver(game, "ADDER", "damage 500 1000");
				int paid = Money(damaged);
				// The damaged Adder pays something, but less than 15% of 362500, and still in
				// hundreds.
				Assert.True(paid > 0 && paid < 362500 * 15 / 100 && paid % 100 == 0, "paid " + paid);
				game.Run("goto 516.55 169.23 99.37", "tick 3", "call Vlad", "wait 2600");
				string wreck = Deliver(game, "AKUMA", "damage 0 0");
				// The wrecked Akuma takes 500 off the balance, and its index stays in the list.
				Assert.Equal(paid - 500, Money(wreck));
				Assert.Contains("wantedCar1=1", Session.IniText);
			}
		}

		[Fact]
		public void ArrivingWantedIsToldToLoseTheCops()
		{
			using (var game = ContactTests.ContactMade(FirstFive))
			{
				string seen = Deliver(game, "ADDER", "wanted 1");
				Assert.Contains("[subtitle] Lose the cops!", seen);
				Assert.DoesNotContain("Walk away.", seen);
			}
		}

		[Fact]
		public void AddOnCarIsListedAndTheListComesBackAfterARestart()
		{
			string ini = "[ADDONVEHICLE1]\nModelName=MYCAR\nDisplayName=Obey My Car\nPrice=100000\nZoneType=Rich\n" +
				FirstFive.Replace("wantedCar0=0", "wantedCar0=" + Cars.CarList.Count);
			string first, second;
			using (var game = ContactTests.ContactMade(ini))
				first = game.Run("goto 0 0 70", "tick 3", "call Vlad", "wait 2600");
			// keepIni reuses the saved ini, so the second session must show the same list up to
			// Asea.
			using (var game = new Session(keepIni: true))
			{
				game.Run(ContactTests.Doors);
				second = game.Run("tick 3", "call Vlad", "wait 2600");
			}
			Assert.Contains("• Obey My Car", first);
			Assert.Equal(Regex.Match(first, "Wanted Vehicles.*?Asea", RegexOptions.Singleline).Value,
				Regex.Match(second, "Wanted Vehicles.*?Asea", RegexOptions.Singleline).Value);
		}

		[Fact]
		public void FreshListHasFiveDistinctEligibleCarsAndOutOfRangeIndexIsClamped()
		{
			// Only slot 1 is given, and 99999 is clamped to the last index; the other four are
			// picked fresh.
			using (new Session("[WantedCars]\nwantedCar1=99999\n"))
			{
				var picks = Enumerable.Range(0, 5).Select(i => int.Parse(Regex.Match(Session.IniText, "wantedCar" + i + @"=(\d+)").Groups[1].Value)).ToList();
				Assert.Equal(Cars.CarList.Count - 1, picks[1]);
				var cars = picks.Where((p, i) => i != 1).Select(p => Cars.CarList[p]).ToList();
				// Fresh picks exclude DLC cars, protected-only cars and display names containing
				// DRIFT, and all five names differ.
				Assert.All(cars, c => Assert.False(c.DLC || c.ProtectedOnly || c.DisplayName.ToUpper().Contains("DRIFT")));
				Assert.Equal(5, picks.Select(p => Cars.CarList[p].DisplayName).Distinct().Count());
			}
		}

		[Fact]
		public void CooldownEndsAfterTheSetGameHours()
		{
			using (var game = ContactTests.ContactMade(FirstFive + "[Settings]\nDeliveryCooldownInGameHours=1\n"))
			{
				Deliver(game, "ADDER");
				// After 114000 ms the one-hour cooldown still holds, and 8000 ms more ends it.
				Assert.Contains("still processing", game.Run(ContactTests.Garage1, "wait 114000", "call Vlad", "wait 2600"));
				Assert.Contains("state open", game.Run("wait 8000", "call Vlad", "wait 2600", "status"));
			}
		}
	}
}
