// Stand-in for ScriptHookVDotNet v3's GTA.Script, ScriptSettings and Game, with the script hook's
// part of running scripts: each script on its own thread, one running at a time, Tick once a
// frame, Wait/Yield handing control back to the host until that game time / the next frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("ScriptHost")]
[assembly: InternalsVisibleTo("iFruitAddon2")]

namespace GTA
{
	public abstract class Script
	{
		protected Script()
		{
			string dll = GetType().Assembly.Location;
			Settings = ScriptSettings.Load(Path.Combine(Path.GetDirectoryName(dll), Path.GetFileNameWithoutExtension(dll) + ".ini"));
		}

		public event EventHandler Tick;
		public event KeyEventHandler KeyDown;
		public event EventHandler Aborted;
		public ScriptSettings Settings { get; }

		public static void Wait(int ms) { ScriptThread.Current?.Pause(Game.GameTime + ms); }
		public static void Yield() { ScriptThread.Current?.Pause(Game.GameTime + 1); }

		internal void RaiseTick() => Tick?.Invoke(this, EventArgs.Empty);
		internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
		internal void RaiseAborted() => Aborted?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>One script on its own thread; the host gives it its turn with Step.</summary>
	internal sealed class ScriptThread
	{
		[ThreadStatic] internal static ScriptThread Current;
		readonly SemaphoreSlim go = new SemaphoreSlim(0), done = new SemaphoreSlim(0);
		readonly Type type;
		internal Script Script;
		internal readonly Queue<KeyEventArgs> Keys = new Queue<KeyEventArgs>();
		internal volatile bool Aborting, Finished;
		int resumeAt;

		internal ScriptThread(Type scriptType)
		{
			type = scriptType;
			new Thread(Run) { IsBackground = true, Name = type.Name }.Start();
			Step();
		}

		internal bool Ready => !Finished && Game.GameTime >= resumeAt;

		/// <summary>Runs the script until it waits, yields or ends its turn.</summary>
		internal void Step()
		{
			if (Finished) return;
			go.Release();
			done.Wait();
		}

		internal void Pause(int until)
		{
			if (Aborting) return;
			resumeAt = until;
			done.Release();
			go.Wait();
			if (Aborting) throw new AbortException();
		}

		sealed class AbortException : Exception { }

		void Run()
		{
			Current = this;
			go.Wait();
			try
			{
				Script = (Script)Activator.CreateInstance(type);
				while (true)
				{
					resumeAt = Game.GameTime + 1;
					done.Release();
					go.Wait();
					if (Aborting) break;
					while (Keys.Count > 0) Script.RaiseKeyDown(Keys.Dequeue());
					Script.RaiseTick();
				}
			}
			catch (AbortException) { }
			catch (Exception e) { Fail(e); }
			if (Aborting && Script != null)
			{
				try { Script.RaiseAborted(); }
				catch (Exception e) { Fail(e); }
			}
			Finished = true;
			done.Release();
		}

		void Fail(Exception e)
		{
			Exception error = e is System.Reflection.TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
			Output.Line("error", type.Name + ": " + error);
		}

		internal void Abort()
		{
			if (Finished) return;
			Aborting = true;
			Step();
		}
	}

	public sealed class ScriptSettings
	{
		readonly string path;
		readonly List<KeyValuePair<string, Dictionary<string, string>>> sections = new List<KeyValuePair<string, Dictionary<string, string>>>();

		ScriptSettings(string file) { path = file; }

		public static ScriptSettings Load(string file)
		{
			var s = new ScriptSettings(file);
			if (!File.Exists(file)) return s;
			Dictionary<string, string> current = null;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("//")) continue;
				if (line.StartsWith("[") && line.EndsWith("]")) { current = s.Section(line.Substring(1, line.Length - 2).Trim(), true); continue; }
				int eq = line.IndexOf('=');
				if (eq < 0) continue;
				if (current == null) current = s.Section("", true);
				current[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
			return s;
		}

		Dictionary<string, string> Section(string name, bool create)
		{
			foreach (var p in sections) if (string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)) return p.Value;
			if (!create) return null;
			var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			sections.Add(new KeyValuePair<string, Dictionary<string, string>>(name, d));
			return d;
		}

		public T GetValue<T>(string section, string name, T defaultvalue)
		{
			var d = Section(section, false);
			if (d == null || !d.TryGetValue(name, out string v)) return defaultvalue;
			try
			{
				Type t = typeof(T);
				if (t.IsEnum) return (T)Enum.Parse(t, v, true);
				return (T)Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
			}
			catch (Exception) { return defaultvalue; }
		}

		public void SetValue<T>(string section, string name, T value)
		{
			Section(section, true)[name] = Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public bool Save()
		{
			var lines = new List<string>();
			foreach (var p in sections)
			{
				if (p.Key.Length > 0) lines.Add("[" + p.Key + "]");
				lines.AddRange(p.Value.Select(kv => kv.Key + "=" + kv.Value));
				lines.Add("");
			}
			File.WriteAllLines(path, lines);
			return true;
		}
	}

	public static class Game
	{
		/// <summary>
		/// Advances only when the host runs a frame, by the host's fixed step. The game's timer
		/// runs on by itself.
		/// </summary>
		public static int GameTime { get; internal set; }
		public static Player Player { get; } = new Player();
		public static Language Language { get; internal set; } = Language.American;
		public static bool IsMissionActive { get; internal set; }

		internal static readonly HashSet<Keys> HeldKeys = new HashSet<Keys>();
		internal static readonly HashSet<Control> JustPressed = new HashSet<Control>();
		internal static readonly HashSet<Control> Disabled = new HashSet<Control>();

		public static bool IsKeyPressed(Keys key) => HeldKeys.Contains(key);
		public static bool IsControlJustPressed(Control control) => JustPressed.Contains(control) && !Disabled.Contains(control);
		/// <summary>
		/// Gives true only in the frame the control was just pressed. In the game it stays true for
		/// as long as the control is held.
		/// </summary>
		public static bool IsControlPressed(Control control) => IsControlJustPressed(control);
		public static void DisableControlThisFrame(Control control) { Disabled.Add(control); }
		/// <summary>
		/// Does nothing in this stub, whereas the game saves the player's progress.
		/// </summary>
		public static void DoAutoSave() { }
	}
}
