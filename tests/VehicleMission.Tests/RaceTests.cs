/*
 * Drives race missions end to end through a Session, whose Run takes command lines and returns the
 * text the player saw, so every check is a substring or regex match on that text. RaceMission gets
 * a started race and its target car, Host and Approach walk the player up to the host with a
 * parked car, and StartedRace chains them and presses Context to begin. Course and Forward turn a
 * race's checkpoints into drive commands that either slide or avoid sliding. The last two tests
 * call RaceScenario and World directly in the test's own domain rather than through a session.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using GTA;
using GTA.Math;
using GTA.Native;
using Xunit;

namespace VehicleMission.Tests
{
	public class RaceTests
	{
		/// <summary>
		/// Invariant culture keeps the decimal point a dot, so the command text is the same on any
		/// system locale.
		/// </summary>
		static string Goto(Vector3 p) => string.Format(CultureInfo.InvariantCulture, "goto {0} {1} {2}", p.X, p.Y, p.Z);
		static string Drive(Vector3 p, float speed) => string.Format(CultureInfo.InvariantCulture, "drive {0} {1} {2} {3}", p.X, p.Y, p.Z, speed);
		/// <summary>
		/// Turns a flat direction 90 degrees clockwise seen from above: north (0,1,0) gives east
		/// (1,0,0).
		/// </summary>
		static Vector3 Right(Vector3 forward) => new Vector3(forward.Y, -forward.X, 0f);
		static float Speed(Model m) => Function.Call<float>(Hash.GET_VEHICLE_MODEL_ESTIMATED_MAX_SPEED, m);

		/// <summary>Franklin with Vlad's contact starts missions in debug mode until one is a race of
		/// the kind, then leaves debug mode; gives the race and the target car.</summary>
		static Session RaceMission(Race.RaceType kind, out Race race, out Car target)
		{
			Session game = ContactTests.ContactMade();
			// The subtitle's first word before the comma is taken as the target car's display name
			// and looked up in Cars.CarList below.
			Match m = Regex.Match(MissionTests.StartScenario(game, @"Race \(" + kind + @"\)"), @"\[subtitle\] (\w+),");
			string status = game.Run("key Pause+Scroll", "status");
			// The race is the first of this kind whose start point appears in the status text just
			// before " mission"; the status is read after pressing Pause+Scroll.
			race = Races.RaceList.First(r => r.type == kind && status.Contains(r.startPoint + " mission"));
			target = Cars.CarList.First(c => c.DisplayName == m.Groups[1].Value);
			return game;
		}

		/// <summary>The player finds the target on foot; gives the host's place: where the ground
		/// probe from 1000 m puts him, which in the stand-in is 1000 m up.</summary>
		static Vector3 Host(Session game, Race race)
		{
			// Walks to the race start and waits a second, then reads the ped's X and Y from the
			// status; the pattern only matches a ped at Z 1000, so any other height leaves the
			// groups empty and float.Parse throws.
			Match h = Regex.Match(game.Run(Goto(race.startPoint), "wait 1000", "status"), @"Ped \S+ at X:(\S+) Y:(\S+) Z:1000 mission");
			return new Vector3(float.Parse(h.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(h.Groups[2].Value, CultureInfo.InvariantCulture), 1000f);
		}

		/// <summary>Parks a car of the model (none when empty) that many metres north of the host and
		/// walks up to him.</summary>
		static string Approach(Session game, Vector3 host, string model, float north = 8f)
		{
			// The car is parked 3 m west and north metres north of the host; getting in and out
			// leaves it there. An empty model parks nothing and leaves park empty.
			string park = model.Length == 0 ? "" : game.Run(Goto(host + new Vector3(-3f, north, 0f)), "spawn " + model, "enter", "leave");
			// Standing 2 m east of the host, three ticks let the game show its prompt or refusal.
			return park + game.Run(Goto(host + new Vector3(2f, 0f, 0f)), "tick 3");
		}

		static Session StartedRace(Race.RaceType kind, out Race race, out Car target, out string seen)
		{
			Session game = RaceMission(kind, out race, out target);
			// Context starts the race at the host, and the 5 second wait covers the countdown, so
			// seen holds the prompt and the countdown texts.
			seen = Approach(game, Host(game, race), "ADDER") + game.Run("control Context", "wait 5000");
			return game;
		}

		/// <summary>The drive through the points in a car facing forward: zigzagging 20 m sideways
		/// when sliding (backing no faster than 4.5 m/s, as a faster reverse is no drift), otherwise
		/// the sideways part reversing diagonally and the rest straight, neither of which drifts.</summary>
		static string[] Course(IEnumerable<Vector3> points, Vector3 forward, bool slide)
		{
			var drive = new List<string>();
			Vector3 r = Right(forward), a = points.First();
			foreach (Vector3 b in points.Skip(1))
			{
				// How far b lies to the right of a; negative when b is to the left.
				float side = Vector3.Dot(b - a, r);
				// Without sliding, the car first reverses diagonally to a point side metres across
				// and |side| metres back, then drives straight to b; side 10 goes to a + 10r −
				// 10·forward.
				if (!slide) drive.AddRange(new[] { Drive(a + r * side - forward * Math.Abs(side), 30f), Drive(b, 30f) });
				// Sliding takes an even number of steps, two for each started 12 m of flat
				// distance: 30 m gives ceil(2.5) = 3, so n = 6.
				int n = slide ? 2 * (int)Math.Ceiling(a.DistanceTo2D(b) / 12f) : 0;
				for (int k = 1; k <= n; k++)
				{
					// Forward share of this step's direction: odd steps swing 20 m right of the
					// straight line and even steps come back onto it, each moving (b − a)/n along
					// it.
					float ahead = Vector3.Dot(((b - a) / n + r * (k % 2 == 1 ? 20f : -20f)).Normalized, forward);
					// A step pointing backwards gets a speed that keeps its backward part at 4.5
					// m/s: ahead −0.5 gives 9 m/s, and −0.1 would give 45, cut to 30.
					drive.Add(Drive(Vector3.Lerp(a, b, (float)k / n) + r * (20f * (k % 2)), ahead >= 0f ? 30f : Math.Min(30f, 4.5f / -ahead)));
				}
				a = b;
			}
			return drive.ToArray();
		}

		static Vector3 Forward(Race race)
		{
			// Heading is in degrees counter-clockwise from north: 0 gives (0,1,0) and 90 gives
			// (−1,0,0).
			double h = race.checkPoints[0].heading * Math.PI / 180.0;
			return new Vector3(-(float)Math.Sin(h), (float)Math.Cos(h), 0f);
		}

		[Fact]
		public void DragRaceWonHandsOverTheHostsCarForDelivery()
		{
			using (var game = StartedRace(Race.RaceType.Drag, out Race race, out Car target, out string start))
			{
				// A drag target must be estimated faster than 40 m/s and must not be a drift car.
				Assert.True(Speed(target.Model) > 40f && !target.DisplayName.Contains("DRIFT"), target.DisplayName);
				Assert.Contains("Press ~INPUT_CONTEXT~ to start the drag race.", start);
				Assert.Contains("[text] 3", start);
				Assert.Contains("[text] GO!", start);
				Vector3 s = race.checkPoints[0].position, finish = race.checkPoints[1].position;
				// Driving straight to the second checkpoint at 40 m/s finishes the race.
				string won = game.Run(Drive(finish, 40f), "tick 3");
				Assert.Contains("[message] Unknown | Race |", won);
				Assert.Contains("[text] YOU WON", won);
				// The host's car is looked for 3 m left of the start, left being the opposite of
				// Right taken along the start-to-finish line.
				Vector3 hostCar = s - Right(new Vector3(finish.X - s.X, finish.Y - s.Y, 0f).Normalized) * 3f;
				Assert.Contains("[message] Vlad | Special delivery |", game.Run("leave", Goto(hostCar), "tick 3", "enter", "wait 2500"));
				string paid = game.Run("goto 480 169 99.37", "tick 3", ContactTests.Garage1, "tick 3", "call Vlad", "wait 2600", "leave", "tick 2", "goto 530 180 99.37", "tick 3", "status");
				Assert.Contains("[message] Vlad | Vehicle delivered |", paid);
				// Five or more digits with no leading zero means at least 10000.
				Assert.Matches(@"money [1-9]\d{4,}", paid);
			}
		}

		[Fact]
		public void DriftChallengeWithoutASlideIsLostAndCostsThePlayersCar()
		{
			using (var game = StartedRace(Race.RaceType.Drift, out Race race, out Car target, out string start))
			{
				Assert.StartsWith("DRIFT", target.DisplayName);
				Assert.Contains("Press ~INPUT_CONTEXT~ to start the drift challenge.", start);
				// Standing still after the start brings one of these two subtitles.
				Assert.Matches(@"\[subtitle\] (Move forward|Checkpoint missed)!", game.Run("wait 4000"));
				Vector3[] points = race.checkPoints.Select(c => c.position).ToArray();
				// A non-sliding drive from the first checkpoint to the last ends nothing: no YOU
				// text appears.
				Assert.DoesNotContain("[text] YOU", game.Run(Course(new[] { points[0], points.Last() }, Forward(race), false)));
				// The second drive starts at the last checkpoint and runs through the rest in
				// order, still without sliding; then the player leaves and waits for the loss to
				// play out.
				string lost = game.Run(Course(new[] { points.Last() }.Concat(points.Skip(1)), Forward(race), false)) + game.Run("leave", "wait 6000", "status");
				Assert.Contains("[text] YOU LOST", lost);
				Assert.Contains("[text] Score: 0", lost);
				Assert.Contains("[message] Vlad | Loser |", lost);
				// After the loss the player has no vehicle and the Adder he came in shows as
				// CannotBeTriedToEnter.
				Assert.Contains("vehicle none", lost);
				Assert.Matches(@"Vehicle ADDER CannotBeTriedToEnter at \S+ \S+ \S+\r?\n", lost);
				// Only the last status block is checked, cut from the last [status] marker on.
				Assert.DoesNotContain("810 66", lost.Substring(lost.LastIndexOf("[status]")));
			}
		}

		[Fact]
		public void DriftChallengeWonBySlidingHandsOverTheHostsCar()
		{
			using (var game = StartedRace(Race.RaceType.Drift, out Race race, out _, out _))
			{
				// Sliding through every checkpoint is expected to earn the 2.50 multiplier and the
				// win.
				string won = game.Run(Course(race.checkPoints.Select(c => c.position), Forward(race), true));
				Assert.Contains("[text] x2.50", won);
				Assert.Contains("[text] YOU WON", won);
				// After a drift win the host's car is looked for at the race start point itself.
				Assert.Contains("[message] Vlad | Special delivery |", game.Run("leave", Goto(race.startPoint), "tick 3", "enter", "wait 2500"));
			}
		}

		[Fact]
		public void HostWantsACarNineTenthsAsFastAsHis()
		{
			using (var game = RaceMission(Race.RaceType.Drag, out Race race, out _))
			{
				Vector3 host = Host(game, race);
				// Each Approach adds to the scene: first no car, then an EMPEROR 14 m north, then
				// an ADDER at the default 8 m.
				Assert.Contains("[subtitle] You need a car to start the race.", Approach(game, host, ""));
				Assert.Contains("[subtitle] Find something faster.", Approach(game, host, "EMPEROR", 14f));
				Assert.Contains("Press ~INPUT_CONTEXT~ to start the drag race.", Approach(game, host, "ADDER"));
				// Getting out during the countdown stops nothing at the start.
				Assert.Contains("[text] GO!", game.Run("control Context", "wait 2000", "leave", "wait 5000"));
			}
		}

		[Fact]
		public void OpponentsGetFastCarsAndDriftCarsOnlyForADrift()
		{
			foreach (Race race in new[] { Races.drag1, Races.drift1 })
			{
				// The static race is set here in the test's own domain before drawing models.
				RaceScenario.race = race;
				for (int i = 0; i < 20; i++)
				{
					Model m = RaceScenario.GetRandomVehicleModel();
					string name = Cars.CarList.First(c => c.Model == m).DisplayName;
					Assert.Equal(race.type == Race.RaceType.Drift, name.StartsWith("DRIFT"));
					Assert.True(Speed(m) >= 40f && Function.Call<float>(Hash.GET_VEHICLE_MODEL_ACCELERATION, m) >= .32f && m.IsCar, name);
				}
			}
		}

		[Fact]
		public void DragIsWonOnlyOnTheFinishLineAndPositionsCountDistanceToIt()
		{
			using (var game = StartedRace(Race.RaceType.Drag, out Race race, out _, out string start))
			{
				Vector3 s = race.checkPoints[0].position, finish = race.checkPoints[1].position;
				Vector3 ahead = new Vector3(finish.X - s.X, finish.Y - s.Y, 0f).Normalized;
				// Every racer counts, the limit plus one; shown takes the last single-digit
				// position text such as 3/4.
				int all = race.raceLimit + 1;
				Func<string, string> shown = seen => Regex.Matches(seen, @"\[text\] (\d/\d)").Cast<Match>().Last().Groups[1].Value;
				// Backing 10 m behind the start line puts the player last.
				Assert.Equal(all + "/" + all, shown(start + game.Run(Drive(s - ahead * 10f, 10f))));
				// 15 m right of the finish the player leads on distance to it but has not crossed
				// the line, so no YOU text appears.
				string beside = game.Run(Drive(finish + Right(ahead) * 15f, 40f), "tick 3");
				Assert.Equal("1/" + all, shown(beside));
				Assert.DoesNotContain("YOU", beside);
				// 4 m to the side at 5 m/s crosses the line and wins.
				Assert.Contains("[text] YOU WON", game.Run(Drive(finish + Right(ahead) * 4f, 5f), "tick 3"));
			}
		}

		[Fact]
		public void ADriftIsASidewaysSlideButNotAFastReverse()
		{
			// A car at heading 120 at the origin; its ForwardVector and RightVector are the axes
			// for the velocity that drifting sets.
			Vehicle car = World.CreateVehicle(new Model("ADDER"), Vector3.Zero, 120f);
			Func<float, float, bool> drifting = (ahead, side) =>
			{
				car.Velocity = car.ForwardVector * ahead + car.RightVector * side;
				return RaceScenario.IsDrifting(car);
			};
			// 5 m/s sideways at 20 ahead, 3 to the left while standing, and 10 sideways while
			// backing at 4 all count as drifting.
			Assert.True(drifting(20f, 5f) && drifting(0f, -3f) && drifting(-4f, 10f));
			// 1.5 or 2 m/s sideways at 30 ahead does not, nor does 10 sideways while backing at 8.
			Assert.False(drifting(30f, 1.5f) || drifting(30f, -2f) || drifting(-8f, 10f));
		}
	}
}
