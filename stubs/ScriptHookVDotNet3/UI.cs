// Stand-in for ScriptHookVDotNet v3's GTA.UI and GTA.Graphics: nothing is drawn; what the player
// would see is printed to the host's output, one tagged line an item (see Output).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GTA.Graphics;

namespace GTA
{
	/// <summary>Prints what the player would see; a text repeated every frame is printed once.</summary>
	internal static class Output
	{
		internal static TextWriter Writer = Console.Out;
		static HashSet<string> lastFrame = new HashSet<string>(), thisFrame = new HashSet<string>();
		static string subtitle;
		static int subtitleUntil;

		internal static void Line(string tag, string text)
		{
			lock (Writer) Writer.WriteLine("[" + tag + "] " + text);
		}

		internal static void EveryFrame(string tag, string text)
		{
			string key = tag + "\n" + text;
			if (!lastFrame.Contains(key) && !thisFrame.Contains(key)) Line(tag, text);
			thisFrame.Add(key);
		}

		internal static void Subtitle(string text, int duration)
		{
			if (text != subtitle || Game.GameTime > subtitleUntil) Line("subtitle", text);
			subtitle = text;
			subtitleUntil = Game.GameTime + duration;
		}

		internal static void EndFrame()
		{
			lastFrame = thisFrame;
			thisFrame = new HashSet<string>();
		}
	}
}

namespace GTA.Graphics
{
	public sealed class TextureAsset
	{
		public TextureAsset(string dictionary, string name) { Dictionary = dictionary; Name = name; }
		public string Dictionary { get; }
		public string Name { get; }
	}
}

namespace GTA.UI
{
	public static class Notification
	{
		/// <summary>
		/// Both posts return 0 here, whereas the library returns the handle of the new feed item.
		/// </summary>
		public static int PostTicker(string message, bool isImportant, bool cacheMessage = true)
		{
			Output.Line("ticker", message);
			return 0;
		}

		public static int PostMessageText(string message, TextureAsset characterTexture, bool isImportant, FeedTextIcon iconType, string sender, string subject)
		{
			Output.Line("message", sender + " | " + subject + " | " + message);
			return 0;
		}
	}

	public static class Screen
	{
		public static bool IsFadedOut { get; private set; }
		/// <summary>
		/// Fading is instant and the time is ignored. In the game, IsFadedOut turns true only once
		/// the fade has finished.
		/// </summary>
		public static void FadeOut(int time) { IsFadedOut = true; }
		public static void FadeIn(int time) { IsFadedOut = false; }
		public static void ShowSubtitle(string message, int duration = 2500) { Output.Subtitle(message, duration); }
		/// <summary>
		/// Duration, beep and looping are ignored, and the text is printed once.
		/// </summary>
		public static void ShowHelpText(string message, int duration = -1, bool beep = true, bool looped = false) { Output.Line("help", message); }
		public static void ShowHelpTextThisFrame(string message) { Output.EveryFrame("help", message); }
		public static void ShowHelpTextThisFrame(string message, bool beep) { Output.EveryFrame("help", message); }
	}

	public interface IElement
	{
		bool Enabled { get; set; }
		void Draw();
	}

	public class TextElement : IElement
	{
		public TextElement(string caption, PointF position, float scale) : this(caption, position, scale, Color.WhiteSmoke, Font.ChaletLondon) { }
		public TextElement(string caption, PointF position, float scale, Color color, Font font, Alignment alignment = Alignment.Left, bool shadow = false, bool outline = false)
		{
			Caption = caption; Position = position; Scale = scale; Color = color; Font = font; Alignment = alignment; Shadow = shadow; Outline = outline;
		}
		public bool Enabled { get; set; } = true;
		public string Caption { get; set; }
		public PointF Position { get; set; }
		public float Scale { get; set; }
		public Color Color { get; set; }
		public Font Font { get; set; }
		public Alignment Alignment { get; set; }
		public bool Shadow { get; set; }
		public bool Outline { get; set; }
		public void Draw() { if (Enabled) Output.EveryFrame("text", Caption); }
	}

	public class ContainerElement : IElement
	{
		public ContainerElement() { }
		public ContainerElement(PointF position, SizeF size, Color color) { Position = position; Size = size; Color = color; }
		public bool Enabled { get; set; } = true;
		public PointF Position { get; set; }
		public SizeF Size { get; set; }
		public Color Color { get; set; }
		public List<IElement> Items { get; } = new List<IElement>();
		public void Draw()
		{
			if (!Enabled) return;
			foreach (IElement item in Items) item.Draw();
		}
	}
}

namespace GTA
{
	public sealed class Scaleform
	{
		Scaleform(string name) { Name = name; Handle = World.NextHandle++; }
		public static Scaleform RequestMovie(string name) => new Scaleform(name);
		public string Name { get; }
		public int Handle { get; }
		/// <summary>
		/// Always true, whereas the game needs some frames after the request before the movie is
		/// loaded.
		/// </summary>
		public bool IsLoaded => true;
		public void CallFunction(string function, params object[] arguments)
		{
			Output.Line("scaleform " + Name, function + " " + string.Join(" ", arguments));
		}
	}
}
