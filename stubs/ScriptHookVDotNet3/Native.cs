// Stand-in for ScriptHookVDotNet v3's GTA.Native.Function: answers the natives whose result the
// mod uses from the stand-in world's state; every other native is accepted and gives default(T).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GTA.Math;

namespace GTA.Math
{
	public struct Vector2
	{
		public float X, Y;
		public Vector2(float x, float y) { X = x; Y = y; }
	}
}

namespace GTA.Native
{
	public class InputArgument
	{
		internal readonly object Value;
		public InputArgument(object value) { Value = value; }
		public static implicit operator InputArgument(bool v) => new InputArgument(v);
		public static implicit operator InputArgument(int v) => new InputArgument(v);
		public static implicit operator InputArgument(uint v) => new InputArgument((int)v);
		public static implicit operator InputArgument(long v) => new InputArgument(v);
		public static implicit operator InputArgument(ulong v) => new InputArgument(v);
		public static implicit operator InputArgument(float v) => new InputArgument(v);
		public static implicit operator InputArgument(double v) => new InputArgument((float)v);
		public static implicit operator InputArgument(string v) => new InputArgument(v);
		public static implicit operator InputArgument(Enum v) => new InputArgument(Convert.ToInt32(v));
		public static implicit operator InputArgument(Model v) => new InputArgument(v.Hash);
		public static implicit operator InputArgument(Entity v) => new InputArgument(v);
		public static implicit operator InputArgument(Blip v) => new InputArgument(v);
		public static implicit operator InputArgument(Checkpoint v) => new InputArgument(v);
		public static implicit operator InputArgument(Vector3 v) => new InputArgument(v);
		public static implicit operator InputArgument(Player v) => new InputArgument(v);
	}

	public class OutputArgument : InputArgument
	{
		public OutputArgument() : base(null) { }
		internal object Result;
		public T GetResult<T>() => Result == null ? default(T) : (T)Result;
	}

	public static class Function
	{
		public static void Call(Hash hash, params InputArgument[] arguments) { Natives.Call(hash, arguments); }
		public static T Call<T>(Hash hash, params InputArgument[] arguments)
		{
			object r = Natives.Call(hash, arguments);
			if (r == null) return default(T);
			if (r is T t) return t;
			return (T)Convert.ChangeType(r, typeof(T));
		}
	}

	/// <summary>The natives the stand-in world can answer from its state.</summary>
	internal static class Natives
	{
		internal sealed class Door { public int Model; public Vector3 Position; public int State = -1; }
		internal static readonly Dictionary<int, Door> Doors = new Dictionary<int, Door>();
		internal static readonly HashSet<string> RequestedTextureDicts = new HashSet<string>();
		/// <summary>Game clock at game time 0; one game minute passes per 2000 ms.</summary>
		internal static DateTime ClockBase = new DateTime(2013, 9, 17, 12, 0, 0);
		internal static DateTime Clock => ClockBase.AddMinutes(Game.GameTime / 2000);
		internal static string TextureFolder => Path.Combine(Path.GetDirectoryName(typeof(Natives).Assembly.Location), "textures");

		static float F(InputArgument a) => Convert.ToSingle(a.Value);
		static int I(InputArgument a) => a.Value is Entity e ? e.Handle : Convert.ToInt32(a.Value);
		static bool B(InputArgument a) => Convert.ToBoolean(a.Value);
		static Entity E(InputArgument a) => a.Value as Entity ?? World.Entities.FirstOrDefault(x => x.Handle == Convert.ToInt32(a.Value));
		static Vector3 V(InputArgument[] a, int i) => new Vector3(F(a[i]), F(a[i + 1]), F(a[i + 2]));

		internal static object Call(Hash hash, InputArgument[] a)
		{
			switch (hash)
			{
				case Hash.GET_CLOCK_YEAR: return Clock.Year;
				case Hash.GET_CLOCK_MONTH: return Clock.Month - 1;
				case Hash.GET_CLOCK_DAY_OF_MONTH: return Clock.Day;
				case Hash.GET_CLOCK_HOURS: return Clock.Hour;
				case Hash.GET_CLOCK_MINUTES: return Clock.Minute;
				case Hash.GET_CLOCK_SECONDS: return Clock.Second;
				case Hash.SET_CLOCK_TIME:
					ClockBase = ClockBase.Add(Clock.Date.AddHours(I(a[0])).AddMinutes(I(a[1])).AddSeconds(I(a[2])) - Clock);
					return null;
				case Hash.ADD_TO_CLOCK_TIME:
					ClockBase = ClockBase.AddHours(I(a[0])).AddMinutes(I(a[1])).AddSeconds(I(a[2]));
					return null;
				case Hash.GET_ENTITY_COORDS: return E(a[0])?.Position ?? Vector3.Zero;
				case Hash.IS_ENTITY_A_MISSION_ENTITY: return E(a[0])?.IsPersistent ?? false;
				case Hash.FREEZE_ENTITY_POSITION: if (E(a[0]) is Entity f) f.IsPositionFrozen = B(a[1]); return null;
				case Hash.GET_CLOSEST_OBJECT_OF_TYPE:
					return World.GetClosestProp(V(a, 0), F(a[3]), new Model(I(a[4])))?.Handle ?? 0;
				case Hash.ADD_DOOR_TO_SYSTEM:
					Doors[I(a[0])] = new Door { Model = I(a[1]), Position = V(a, 2) };
					return null;
				case Hash.IS_DOOR_REGISTERED_WITH_SYSTEM: return Doors.ContainsKey(I(a[0]));
				case Hash.DOOR_SYSTEM_SET_DOOR_STATE:
					if (Doors.TryGetValue(I(a[0]), out Door d)) d.State = I(a[1]);
					return null;
				case Hash.REQUEST_STREAMED_TEXTURE_DICT: RequestedTextureDicts.Add((string)a[0].Value); return null;
				// Counts as loaded only once requested and only if a folder of that name exists
				// under textures beside the assembly. The game instead streams the dictionary from
				// its own files.
				case Hash.HAS_STREAMED_TEXTURE_DICT_LOADED:
					return RequestedTextureDicts.Contains((string)a[0].Value) && Directory.Exists(Path.Combine(TextureFolder, (string)a[0].Value));
				case Hash.GET_TEXTURE_RESOLUTION: return PngSize(Path.Combine(TextureFolder, (string)a[0].Value, a[1].Value + ".png"));
				case Hash.GET_VEHICLE_MODEL_ESTIMATED_MAX_SPEED: return ModelInfo.Get(I(a[0]))?.MaxSpeed ?? 0f;
				case Hash.GET_VEHICLE_MODEL_ACCELERATION: return ModelInfo.Get(I(a[0]))?.Acceleration ?? 0f;
				case Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED: return E(a[0]) is Entity v ? ModelInfo.Get(v.Model.Hash)?.MaxSpeed ?? 0f : 0f;
				// Gives back the query point itself as the nearest node, with heading 0, and
				// reports success. The game instead searches its road network for the closest
				// vehicle node.
				case Hash.GET_CLOSEST_VEHICLE_NODE:
				case Hash.GET_CLOSEST_VEHICLE_NODE_WITH_HEADING:
					((OutputArgument)a[3]).Result = V(a, 0);
					if (hash == Hash.GET_CLOSEST_VEHICLE_NODE_WITH_HEADING) ((OutputArgument)a[4]).Result = 0f;
					return true;
				// Gives back the query point unchanged as the safe coordinate and reports success.
				// The game instead looks for a nearby spot where a ped can stand.
				case Hash.GET_SAFE_COORD_FOR_PED:
					((OutputArgument)a[4]).Result = V(a, 0);
					return true;
				case Hash.GET_HEADING_FROM_VECTOR_2D: return new Vector3(F(a[0]), F(a[1]), 0f).ToHeading();
				// The camera sits at the player's own position, turned to the player's heading,
				// with a fixed 50 degree field of view. In the game, all three follow the actual
				// gameplay camera.
				case Hash.GET_GAMEPLAY_CAM_COORD: return World.PlayerPed.Position;
				case Hash.GET_GAMEPLAY_CAM_ROT: return new Vector3(0f, 0f, World.PlayerPed.Heading);
				case Hash.GET_GAMEPLAY_CAM_FOV: return 50f;
				case Hash.CREATE_RANDOM_PED_AS_DRIVER: return ((Vehicle)E(a[0])).CreateRandomPedOnSeat(VehicleSeat.Driver);
				case Hash.IS_PED_ARMED: return E(a[0]) is Ped p && p.Weapons.Current.Hash != WeaponHash.Unarmed;
				case Hash.GIVE_WEAPON_TO_PED: (E(a[0]) as Ped)?.Weapons.Give((WeaponHash)I(a[1]), I(a[2]), B(a[4]), true); return null;
				case Hash.DELETE_CHECKPOINT: (a[0].Value as Checkpoint ?? World.Checkpoints.FirstOrDefault(c => c.Handle == I(a[0])))?.Delete(); return null;
				case Hash.SET_BLIP_SPRITE: if (a[0].Value is Blip b1) b1.Sprite = (BlipSprite)I(a[1]); return null;
				case Hash.SET_BLIP_COLOUR: if (a[0].Value is Blip b2) b2.Color = (BlipColor)I(a[1]); return null;
				case Hash.SET_BLIP_SCALE: if (a[0].Value is Blip b3) b3.Scale = F(a[1]); return null;
				case Hash.SET_BLIP_AS_SHORT_RANGE: if (a[0].Value is Blip b4) b4.IsShortRange = B(a[1]); return null;
				case Hash.IS_ENTITY_TOUCHING_ENTITY:
					// Touching: the two stand within 3 m of each other, the space check's extent.
					return E(a[0]) is Entity t1 && E(a[1]) is Entity t2 && t1 != t2 && t1.Position.DistanceTo(t2.Position) < 3f;
			}
			// The space check: free when nothing but the entity itself stands within 3 m of the point.
			if ((ulong)hash == 0x51F30DB60626A20E)
			{
				Entity self = E(a[0]);
				Vector3 p = V(a, 1);
				return !World.Entities.Any(x => x != self && !(x is Ped ped && ped.CurrentVehicle != null) && x.Position.DistanceTo(p) < 3f);
			}
			return null;
		}

		static Vector2 PngSize(string file)
		{
			if (!File.Exists(file)) return new Vector2(0f, 0f);
			byte[] h = new byte[24];
			using (var s = File.OpenRead(file)) s.Read(h, 0, 24);
			int w = (h[16] << 24) | (h[17] << 16) | (h[18] << 8) | h[19];
			int ht = (h[20] << 24) | (h[21] << 16) | (h[22] << 8) | h[23];
			return new Vector2(w, ht);
		}
	}
}
