using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ScriptHost;

namespace VehicleMission.Tests
{
	/// <summary>A fresh game: the mod loaded by the start's own loader in an AppDomain of its own
	/// (fresh statics), with VehicleMission.ini written anew; commands go through its runner.</summary>
	public sealed class Session : IDisposable
	{
		public static readonly string Dir = Path.GetDirectoryName(typeof(Session).Assembly.Location);
		public static readonly string Ini = Path.Combine(Dir, "VehicleMission.ini");
		readonly Host host;

		/// <summary>The game's own AppDomain, for a test that works inside it.</summary>
		internal AppDomain Domain { get; }

		/// <summary>With a culture, the game's threads use it (as a system set to that language).</summary>
		public Session(string ini = "", string language = null, bool keepIni = false, string culture = null)
		{
			if (!keepIni) File.WriteAllText(Ini, ini);
			AppDomain domain = Domain = AppDomain.CreateDomain("game" + Guid.NewGuid(), null, new AppDomainSetup { ApplicationBase = Dir });
			if (culture != null) domain.SetData("culture", culture);
			if (culture != null) domain.DoCallBack(() => CultureInfo.DefaultThreadCurrentCulture = new CultureInfo((string)AppDomain.CurrentDomain.GetData("culture")));
			host = (Host)domain.CreateInstanceFromAndUnwrap(Path.Combine(Dir, "ScriptHost.exe"), "ScriptHost.Host");
			Start = host.Start(Path.Combine(Dir, "VehicleMission.dll"), language, true);
		}

		public string Start { get; }

		/// <summary>Runs the command lines; returns what the player saw. A script that failed
		/// (the script hook prints it and stops that script) fails the test.</summary>
		public string Run(params string[] lines)
		{
			string seen = string.Concat(lines.Select(host.Run));
			if (seen.Contains("[error] ")) throw new InvalidOperationException(seen);
			return seen;
		}

		public static string IniText => File.ReadAllText(Ini);

		public void Dispose()
		{
			try { host.Run("quit"); } catch (Exception) { }
			AppDomain.Unload(Domain);
		}
	}
}
