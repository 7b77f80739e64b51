/*
 * Exercises the debug keys: Pause with Scroll held toggles debug mode, which also opens the garage
 * doors, and once it is on, F12, L, I, E, the NumPad keys, O and T each act as checked here.
 * InAdder seats the player in a spawned Adder at a fixed place, so that saved locations carry
 * known coordinates. The theory calls the private capture-area method on a new VEM built over an
 * empty ini.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace VehicleMission.Tests
{
	public class DebugKeyTests
	{
		const string Contact = "[Contacts]\ncontactCreatedFranklin=True\n";
		/// <summary>
		/// The heading of 91.6 shows up rounded to 92 in the NumPad notes and as 91.6f in the T
		/// note.
		/// </summary>
		static readonly string[] InAdder = { "goto 100 -203 30.75", "spawn ADDER 100.25 -200.5 30.75 91.6", "enter", "key Pause+Scroll" };

		[Fact]
		public void PauseWithScrollHeldTogglesDebugInEitherOrderAndOpensTheDoors()
		{
			using (var game = new Session(Contact))
			{
				game.Run(ContactTests.Doors);
				Assert.Contains("state locked", game.Run(ContactTests.Garage1, "tick 5", "status"));
				string on = game.Run("key Pause", "key F12", "key Pause+Scroll", "status");
				// Pause alone and F12 outside debug mode print nothing, so exactly one ticker line
				// appears.
				Assert.Equal(new[] { "[ticker] Debug Mode: True" }, on.Split('\n').Where(l => l.StartsWith("[ticker]")).Select(l => l.TrimEnd()));
				Assert.DoesNotContain("state locked", on);
				Assert.Contains("Debug Mode: False", game.Run("key Scroll+Pause"));
			}
		}

		[Fact]
		public void F12MakesANewListAndLTogglesTheOverlay()
		{
			using (var game = new Session(Contact + DeliveryTests.FirstFive))
			{
				Assert.Contains("New Vehicle List", game.Run("key Pause+Scroll", "key F12"));
				// F12 replaced the list read from the ini; the carriage returns are removed so the
				// check does not depend on line endings.
				Assert.DoesNotContain("wantedCar0=0\nwantedCar1=1\nwantedCar2=2\n", Session.IniText.Replace("\r", ""));
				Assert.Contains("[text] Stage: LookingForCar", game.Run("key L", "tick 2"));
				// The second L hides the overlay and the third shows it again, now reporting the
				// player on foot.
				Assert.DoesNotContain("[text]", game.Run("key L", "goto 10 10 70", "tick 2"));
				Assert.Contains("[text] Car: ~r~On foot", game.Run("key L", "tick 2"));
			}
		}

		[Fact]
		public void ISeatsThePlayerInAListedCarAtTheNearestGarage()
		{
			using (var game = new Session(Contact))
			{
				string seen = game.Run("goto 900 -1600 30", "key Pause+Scroll", "key L", "key I", "tick 3", "status");
				Assert.Contains("player franklin at X:945.9 Y:-1697.1", seen);
				Assert.Matches(@"\[status\] vehicle \w+ #", seen);
				Assert.Contains("| On list: ~g~YES", seen);
				Assert.Contains("Ustaw newVehicles", game.Run("key E"));
			}
		}

		[Fact]
		public void NumPad0StartsAMissionOTeleportsToItAndNumPad1EndsIt()
		{
			using (var game = new Session(Contact))
			{
				string started = game.Run("key Pause+Scroll", "key NumPad0", "tick 3", "status");
				// The subtitle gives the car's name, price, zone level and scenario.
				Assert.Matches(@"\[subtitle\] \w+, [\d,]+\$, (Poor|Mid|Rich), ", started);
				Assert.True(Regex.Matches(started, @"\[blip\]").Count > 4);
				// NumPad0 during a running mission is refused with a message.
				Assert.Contains("Najpierw zakończ misje!", game.Run("key NumPad0", "wait 8000"));
				Assert.DoesNotContain("player franklin at X:0 Y:0 Z:70 ", game.Run("key O", "tick 3", "status"));
				string ended = game.Run("key NumPad1", "wait 8000", "status");
				// After NumPad1 the blips drop back to four and no mission vehicle remains.
				Assert.Equal(4, Regex.Matches(ended, @"\[blip\]").Count);
				Assert.DoesNotMatch("Vehicle .* mission", ended);
			}
		}

		[Fact]
		public void NumPadKeysAndTAppendLocationLinesToTheNotes()
		{
			using (var game = new Session(Contact))
			{
				game.Run(InAdder);
				string seen = game.Run("key NumPad7", "key NumPad8", "key NumPad9", "key NumPad5", "key NumPad6", "key NumPad2", "key NumPad3", "key T");
				// Each of the seven NumPad keys saves the same position once.
				Assert.Equal(7, Regex.Matches(seen, @"\[ticker\] Saved: X:100\.25 Y:-200\.5 Z:30\.75").Count);
				Assert.Contains("[ticker] location saved", seen);
				string ini = Session.IniText;
				var pairs = Regex.Matches(ini, @"new Location\(100\.25,, -200\.5,, 30\.75,, 92,, Location\.ZoneLevel\.(\w+),*\s*Location\.ScenarioType\.(\w+)\);")
					.Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[2].Value);
				// The keys map in order: 7 Rich Protect, 8 Rich Parking, 9 Rich Drive, 5 Mid
				// Parking, 6 Mid Drive, 2 Poor Parking, 3 Poor Drive.
				Assert.Equal(new[] { "Rich Protect", "Rich Parking", "Rich Drive", "Mid Parking", "Mid Drive", "Poor Parking", "Poor Drive" }, pairs);
				// Each note is named with one lowercase letter followed by four digits from 0 to
				// 8.
				Assert.Matches(@"notes=\s*public static Location [a-z][0-8]{4} = new Location\(", ini);
			}
		}

		/// <summary>T's line is ready to paste with dot decimals even where the system writes a comma.</summary>
		[Fact]
		public void TNoteUsesDotDecimalsUnderACommaCulture()
		{
			// pl-PL writes decimal commas, so this checks that the T note still uses dots.
			using (var game = new Session(Contact, culture: "pl-PL"))
				game.Run(InAdder.Concat(new[] { "key T" }).ToArray());
			// The ini is read after the session is disposed, since its text outlives the session.
			Assert.Matches(@"public static Location [a-z][0-8]{4} = new Location\(100\.25f, -200\.5f, 30\.75f, 91\.6f, Location\.ZoneLevel\.Poor, Location\.ScenarioType\.Transport\);", Session.IniText);
		}

		/// <summary>
		/// The capture is capped at 1307 by 1000 at 1080p and 4K, with only the position moving; at
		/// 720p it shrinks to 1260 by 700, and x may go negative while y stays on screen.
		/// </summary>
		[Theory]
		[InlineData(1920, 1080, 251, 80, 1307, 1000)]
		[InlineData(3840, 2160, 1211, 780, 1307, 1000)]
		[InlineData(1280, 720, -45, 20, 1260, 700)]
		public void CaptureAreaIsCentredCappedOffsetAndKeptOnScreenVertically(int w, int h, int x, int y, int cw, int ch)
		{
			// An empty ini makes the constructor start from default settings.
			File.WriteAllText(Session.Ini, "");
			var vem = new VEM();
			var area = (Rectangle)typeof(VEM).GetMethod("GetCaptureAreaRect", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vem, new object[] { w, h });
			Assert.Equal(new Rectangle(x, y, cw, ch), area);
		}
	}
}
