/*
 * Checks the wanted-list boards in garage 1: the car names and prices written into the ten wall
 * movies, the pins and lights placed with them, the inspect camera, and the removal of all of it
 * on quit. Tests drive a Session with text commands and read its printed trace with regular
 * expressions. Private VEM members are reached by reflection, either on a VEM built inside the
 * game's domain or on an uninitialized one when only a self-contained helper is tested. Photo
 * files written under the texture folder are deleted in finally blocks, so the next test starts
 * without them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using GTA;
using GTA.Native;
using Xunit;

namespace VehicleMission.Tests
{
	public class BoardTests
	{
		/// <summary>
		/// Flags for the private instance members of VEM; if a name is not found, GetMethod or
		/// GetField returns null and the call throws.
		/// </summary>
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
		static readonly string Textures = Path.Combine(Session.Dir, "textures");
		static readonly string Photos = Path.Combine(Textures, "lgm_dlc_lts_creator");
		/// <summary>
		/// Bytes written as every photo; the lookups tested here go by file name, not content.
		/// </summary>
		const string OnePixelPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==";

		static void Photo(string name)
		{
			Directory.CreateDirectory(Photos);
			File.WriteAllBytes(Path.Combine(Photos, name + ".png"), Convert.FromBase64String(OnePixelPng));
		}

		/// <summary>
		/// Invoke writes out parameters back into the args array, which the Lookup helper below
		/// relies on.
		/// </summary>
		static object Call(VEM vem, string method, params object[] args) => typeof(VEM).GetMethod(method, Private).Invoke(vem, args);
		static void Set(VEM vem, string field, object value) => typeof(VEM).GetField(field, Private).SetValue(vem, value);

		/// <summary>The last text written into each of the ten wall movies (player_name_01..10), markup stripped.</summary>
		static string[] Walls(string seen)
		{
			var rows = new string[10];
			// The two digits choose the row, so player_name_03 fills rows[2]. A leading FONT tag
			// is skipped and the capture stops at the next '<' or line end. Later writes overwrite
			// earlier ones, and a movie never written leaves its row null.
			foreach (Match m in Regex.Matches(seen, @"\[scaleform player_name_(\d\d)\] SET_PLAYER_NAME (?:<FONT[^>]*>)?([^<\r\n]*)"))
				rows[int.Parse(m.Groups[1].Value) - 1] = m.Groups[2].Value;
			return rows;
		}

		/// <summary>
		/// The trailing space keeps one model's number from matching as the prefix of a longer one;
		/// counts of all the given models are summed.
		/// </summary>
		static int Count(string status, params Model[] models) => models.Sum(m => Regex.Matches(status, "Prop " + m + " ").Count);

		[Fact]
		public void BoardsShowTheListWithPinsChangeAfterADeliveryAndCanBeInspected()
		{
			Photo("ADDER");
			try
			{
				// A cooldown of 0 lets the second call after the delivery open the garage at once.
				using (var game = new Session("[Contacts]\ncontactCreatedFranklin=True\n[Settings]\nDeliveryCooldownInGameHours=0\n" + DeliveryTests.FirstFive))
				{
					game.Run(ContactTests.Doors);
					string[] walls = Walls(game.Run(ContactTests.Garage1, "tick 5", "call Vlad", "wait 2600", "tick 5"));
					Assert.Equal(Cars.CarList.Take(5).Select(c => c.Name), walls.Take(5));
					// Rows 6 to 10 hold prices: a dollar sign, digits with commas, ending in 00.
					Assert.All(walls.Skip(5), price => Assert.Matches(@"^\$[\d,]+00$", price));
					string status = game.Run("status");
					Assert.Equal(20, Count(status, "prop_ld_planning_pin_01", "prop_ld_planning_pin_02", "prop_ld_planning_pin_03"));
					Assert.Equal(4, Count(status, "prop_oldlight_01b"));

					DeliveryTests.Deliver(game, "ADDER");
					string[] after = Walls(game.Run(ContactTests.Garage1, "tick 3", "call Vlad", "wait 2600", "tick 5"));
					// Delivering the Adder replaces slot 1's name and price, while slots 2 to 5
					// stay as they were.
					Assert.NotEqual(walls[0] + walls[5], after[0] + after[5]);
					Assert.Equal(walls.Skip(1).Take(4), after.Skip(1).Take(4));

					Assert.Contains("to inspect the board.", game.Run("goto 520 175 99.37", "tick 2"));
					// Context at the board hides the player, takes control away and switches to a
					// scripted camera; FrontendCancel undoes all three.
					string inspecting = game.Run("control Context", "tick 2", "status");
					Assert.Contains("visible False control False", inspecting);
					Assert.Contains("camera scripted", inspecting);
					string left = game.Run("control FrontendCancel", "tick 2", "status");
					Assert.Contains("visible True control True", left);
					Assert.Contains("camera gameplay", left);
					// After quit, none of the pin, light or numbered props remain.
					Assert.Equal(0, Count(game.Run("quit", "status"), "prop_ld_planning_pin_01", "prop_oldlight_01b", 1335593994));
				}
			}
			finally { Directory.Delete(Textures, true); }
		}

		[Fact]
		public void AnEmptySlotPacksTheNamesWithTheirPricesUpAndBlanksTheLastRow()
		{
			using (var game = new Session("[Contacts]\ncontactCreatedFranklin=True\n" + DeliveryTests.FirstFive))
			{
				game.Run(ContactTests.Garage1, "tick 2");
				// DoCallBack runs the static method in the game's domain, where a VEM can be
				// constructed as the script hook does.
				game.Domain.DoCallBack(DrawWithThirdSlotEmpty);
				var names = Cars.CarList.Take(5).Select(c => c.Name).ToList();
				// With slot 3 empty, names 4 and 5 move up with their prices, $300 is dropped, and
				// the fifth name and fifth price rows are written blank.
				Assert.Equal(new[] { names[0], names[1], names[3], names[4], "", "$100", "$200", "$400", "$500", "" }, Walls(game.Run("tick")));
			}
		}

		/// <summary>In the game's own domain: a VEM made as the script hook makes one, its third slot
		/// emptied and rewards set to 100..500, writes the walls once.</summary>
		static void DrawWithThirdSlotEmpty()
		{
			var vem = new VEM();
			((Car[])typeof(VEM).GetField("wantedCars", Private).GetValue(vem))[2] = null;
			// Rewards per slot; the third, 300, belongs to the emptied slot and must not appear.
			Set(vem, "maxRewards", new[] { 100, 200, 300, 400, 500, 0 });
			Set(vem, "garageDoorsLocked", false);
			Call(vem, "DrawWantedListOnWalls3D");
		}

		[Fact]
		public void PhotoIsFoundUnderTheUpperOrLowerCasedDisplayName()
		{
			// The constructor does not run, so the cache field starts null and is set by hand
			// before any lookup.
			var vem = (VEM)FormatterServices.GetUninitializedObject(typeof(VEM));
			Set(vem, "boardTextureNameCache", new Dictionary<string, string>());
			string Lookup(string name)
			{
				var args = new object[] { name, null };
				return (bool)Call(vem, "TryGetBoardTextureName", args) ? (string)args[1] : null;
			}
			// Looked up while the dictionary has not loaded (no folder yet), then found once it has.
			Assert.Null(Lookup("Adder"));
			Photo("ADDER");
			Photo("akuma");
			try
			{
				// Requesting the dictionary only after the photos exist lets the lookups succeed
				// where the earlier one failed.
				Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "lgm_dlc_lts_creator", true);
				// ADDER is found for Adder through the upper-cased name, akuma for AKUMA through
				// the lower-cased one, and Alpha, with no photo, gives null.
				Assert.Equal(new[] { "ADDER", "akuma", null }, new[] { "Adder", "AKUMA", "Alpha" }.Select(Lookup));
			}
			finally { Directory.Delete(Textures, true); }
		}

		[Fact]
		public void RewardsRoundToHundredsWithHalvesAwayFromZero()
		{
			var vem = (VEM)FormatterServices.GetUninitializedObject(typeof(VEM));
			// Halves go away from zero: 1250 gives 1300 and -1250 gives -1300, 1249.9 gives 1200,
			// 65250 gives 65300 and 49 gives 0.
			Assert.Equal(new[] { 1300, 1200, -1300, 65300, 0 },
				new[] { 1250f, 1249.9f, -1250f, 65250f, 49f }.Select(r => (int)Call(vem, "RoundRewardToHundreds", r)));
		}
	}
}
