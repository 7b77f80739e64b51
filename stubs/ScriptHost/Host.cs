// The start: does the script hook's part (loads the mod's assembly, creates its scripts, runs them
// frame by frame in the stand-in game) and the player's part (one typed command a line).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using iFruitAddon2;

namespace ScriptHost
{
	public sealed class Host : MarshalByRefObject
	{
		/// <summary>
		/// Every frame advances game time by this fixed step, whereas real frames vary in length.
		/// </summary>
		const int FrameMs = 33;
		readonly List<ScriptThread> scripts = new List<ScriptThread>();
		StringWriter captured;
		public bool Quit { get; private set; }

		static readonly Dictionary<string, string> Characters = new Dictionary<string, string>
		{
			{ "michael", "player_zero" }, { "franklin", "player_one" }, { "trevor", "player_two" }
		};
		readonly Dictionary<string, int> money = new Dictionary<string, int>();
		string character = "franklin";

		/// <summary>Loads the mod and creates its scripts as the script hook does. With capture on,
		/// what is printed is kept for Run to return instead of going to the console.</summary>
		public string Start(string modPath, string language, bool capture)
		{
			if (capture) Output.Writer = captured = new StringWriter();
			if (language != null) Game.Language = (Language)Enum.Parse(typeof(Language), language, true);
			World.PlayerPed = World.CreatePed(new Model(Characters[character]), new Vector3(0f, 0f, 70f));
			Assembly mod = Assembly.LoadFrom(modPath);
			foreach (Type type in mod.GetTypes().Where(t => t.IsSubclassOf(typeof(Script)) && !t.IsAbstract))
				scripts.Add(new ScriptThread(type));
			Print("host", "scripts " + string.Join(" ", scripts.Select(s => s.Script?.GetType().Name)));
			return Run("");
		}

		public override object InitializeLifetimeService() => null;

		/// <summary>Runs one command line; returns what was printed when capturing.</summary>
		public string Run(string line)
		{
			try { Command(line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Print("host", "error: " + e.Message); }
			if (captured == null) return "";
			string text = captured.ToString();
			captured.GetStringBuilder().Clear();
			return text;
		}

		static void Print(string tag, string text) => Output.Line(tag, text);
		static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
		static Ped Player => World.PlayerPed;
		static Vehicle PlayerVehicle => Player.CurrentVehicle ?? Player.LastVehicle;

		void Command(string[] c)
		{
			if (c.Length == 0 || c[0].StartsWith("#")) return;
			switch (c[0])
			{
				case "tick": Frames(c.Length > 1 ? int.Parse(c[1]) : 1); break;
				case "wait":
					int until = Game.GameTime + int.Parse(c[1]);
					while (Game.GameTime < until) Frame();
					break;
				case "key":
					string[] keys = c[1].Split('+');
					foreach (string held in keys.Skip(1)) Game.HeldKeys.Add(ParseKey(held));
					Keys key = ParseKey(keys[0]);
					foreach (ScriptThread s in scripts) s.Keys.Enqueue(new KeyEventArgs(key));
					Frame();
					Game.HeldKeys.Clear();
					break;
				case "control":
					Game.JustPressed.Add((GTA.Control)Enum.Parse(typeof(GTA.Control), c[1], true));
					Frame();
					break;
				case "call":
					iFruitContact contact = CustomiFruit.Phones.SelectMany(p => p.Contacts).FirstOrDefault(x => x.Name.Equals(c[1], StringComparison.OrdinalIgnoreCase));
					if (contact == null) Print("host", "no contact " + c[1]);
					else { Print("phone", "calling " + contact.Name); contact.Call(); }
					break;
				case "player":
					money[character] = Game.Player.Money;
					character = c[1].ToLowerInvariant();
					Ped old = Player;
					// Switching creates a new ped for the character at the old one's place and
					// deletes the old ped. The game instead leaves the other characters where they
					// were.
					World.PlayerPed = World.CreatePed(new Model(Characters[character]), old.Position, old.Heading);
					old.Delete();
					Game.Player.Money = money.TryGetValue(character, out int m) ? m : 0;
					break;
				case "goto":
					Vector3 to = new Vector3(F(c[1]), F(c[2]), F(c[3]));
					if (Player.CurrentVehicle != null) Player.CurrentVehicle.Position = to;
					else Player.Position = to;
					break;
				case "spawn":
					Vector3 at = c.Length > 4 ? new Vector3(F(c[2]), F(c[3]), F(c[4])) : Player.Position + Player.RightVector * 3f;
					Vehicle v = World.CreateVehicle(new Model(c[1]), at, c.Length > 5 ? F(c[5]) : Player.Heading);
					v.IsPersistent = false;
					Print("host", "spawned " + v.DisplayName + " #" + v.Handle);
					break;
				case "prop":
					Model model = int.TryParse(c[1], out int hash) ? new Model(hash) : new Model(c[1]);
					Prop prop = World.CreateProp(model, new Vector3(F(c[2]), F(c[3]), F(c[4])), Vector3.Zero, false, false);
					prop.IsPersistent = false;
					Print("host", "prop #" + prop.Handle);
					break;
				case "enter":
					Vehicle near = World.GetClosestVehicle(Player.Position, 10f);
					if (near == null) { Print("host", "no vehicle near"); break; }
					// The player is flagged as entering for one frame and then put straight into
					// the driver's seat. In the game, the ped walks to the car and climbs in over
					// many frames.
					Player.VehicleTryingToEnter = near;
					Frame();
					Player.VehicleTryingToEnter = null;
					Player.SetIntoVehicle(near, VehicleSeat.Driver);
					near.IsEngineRunning = true;
					break;
				case "leave":
					Vehicle current = Player.CurrentVehicle;
					if (current != null) { current.Velocity = Vector3.Zero; current.RemoveOccupant(Player); }
					break;
				case "drive": Drive(new Vector3(F(c[1]), F(c[2]), F(c[3])), F(c[4])); break;
				case "damage":
					PlayerVehicle.BodyHealth = F(c[1]);
					PlayerVehicle.EngineHealth = F(c[2]);
					break;
				case "color": PlayerVehicle.Mods.PrimaryColor = (VehicleColor)int.Parse(c[1]); break;
				case "wanted":
					Game.Player.Wanted.SetWantedLevel(int.Parse(c[1]), false);
					Game.Player.Wanted.ApplyWantedLevelChangeNow(false);
					break;
				case "zone": World.ZoneName = c[1]; break;
				case "status": Status(); break;
				case "quit":
					foreach (ScriptThread s in scripts) s.Abort();
					Quit = true;
					break;
				default: Print("host", "unknown command " + c[0]); break;
			}
		}

		static Keys ParseKey(string name) => (Keys)Enum.Parse(typeof(Keys), name, true);

		void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		void Frame()
		{
			Game.GameTime += FrameMs;
			foreach (ScriptThread s in scripts)
				if (s.Ready) s.Step();
			Output.EndFrame();
			Game.JustPressed.Clear();
			Game.Disabled.Clear();
		}

		void Drive(Vector3 target, float speed)
		{
			Vehicle v = Player.CurrentVehicle;
			if (v == null) { Print("host", "not in a vehicle"); return; }
			// Moves the vehicle in a straight line at a steady speed each frame until it reaches
			// the target, with no roads, traffic or collisions in the way. A vehicle deleted on
			// the way ends the loop.
			while (v.Exists() && v.Position.DistanceTo(target) > 0.01f)
			{
				Vector3 d = target - v.Position;
				float step = speed * FrameMs / 1000f;
				v.Velocity = d.Normalized * speed;
				v.Position = d.Length() <= step ? target : v.Position + d.Normalized * step;
				Frame();
			}
			v.Velocity = Vector3.Zero;
			Frame();
		}

		void Status()
		{
			Ped p = Player;
			Vehicle v = p.CurrentVehicle;
			Print("status", string.Format(CultureInfo.InvariantCulture, "player {0} at {1} heading {2:0} visible {3} control {4}", character, p.Position, p.Heading, p.IsVisible, Game.Player.CanControlCharacter));
			Print("status", "vehicle " + (v == null ? "none" : v.DisplayName + " #" + v.Handle + " body " + v.BodyHealth + " engine " + v.EngineHealth + " color " + (int)v.Mods.PrimaryColor));
			Print("status", "money " + Game.Player.Money + " wanted " + Game.Player.Wanted.WantedLevel + " clock " + GTA.Native.Natives.Clock.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
			Print("status", "camera " + (ScriptCameraDirector.RenderingCam == null ? "gameplay" : "scripted #" + ScriptCameraDirector.RenderingCam.Handle));
			foreach (Blip b in World.Blips)
				Print("blip", string.Format(CultureInfo.InvariantCulture, "#{0} {1} {2} at {3}{4}{5}", b.Handle, b.Sprite, b.Color, b.Position, b.ShowRoute ? " route" : "", b.Name.Length > 0 ? " \"" + b.Name + "\"" : ""));
			foreach (var d in GTA.Native.Natives.Doors)
				Print("door", string.Format(CultureInfo.InvariantCulture, "{0} at {1} state {2}", (uint)d.Key, d.Value.Position, d.Value.State == 1 ? "locked" : d.Value.State == 0 ? "open" : "unset"));
			foreach (Entity e in World.Entities)
				Print("entity", string.Format(CultureInfo.InvariantCulture, "#{0} {1} {2} at {3}{4}", e.Handle, e.GetType().Name, e is Vehicle ve ? ve.DisplayName + " " + ve.LockStatus : e.Model.ToString(), e.Position, e.IsPersistent ? " mission" : ""));
		}
	}

	static class Program
	{
		static int Main(string[] args)
		{
			string mod = null, language = null, commands = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--language") language = args[++i];
				else if (args[i] == "--commands") commands = args[++i];
				else mod = args[i];
			}
			mod = mod ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VehicleMission.dll");
			var host = new Host();
			host.Start(mod, language, false);
			TextReader input = commands != null ? new StreamReader(commands) : Console.In;
			string line;
			while (!host.Quit && (line = input.ReadLine()) != null) host.Run(line);
			if (!host.Quit) host.Run("quit");
			return 0;
		}
	}
}
