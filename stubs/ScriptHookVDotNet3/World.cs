// Stand-in for ScriptHookVDotNet v3's GTA.World, Blip, Camera and Checkpoint: an in-memory world
// with the entities, blips, cameras and checkpoints the mod makes, searched by real distance.
// There is no map: street and zone names come from the coordinates or the host, travel distance
// is the straight distance, ground height is the point's own Z.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA.Math;

namespace GTA
{
	public static class World
	{
		internal static int NextHandle = 1;
		internal static readonly Random Random = new Random();
		internal static readonly List<Entity> Entities = new List<Entity>();
		internal static readonly List<Blip> Blips = new List<Blip>();
		internal static readonly List<Camera> Cameras = new List<Camera>();
		internal static readonly List<Checkpoint> Checkpoints = new List<Checkpoint>();
		internal static readonly HashSet<int> LoadedModels = new HashSet<int>();
		internal static Ped PlayerPed;
		/// <summary>The zone code the game reports (the host's "zone").</summary>
		internal static string ZoneName = "DOWNT";

		public static Vehicle CreateVehicle(Model model, Vector3 position, float heading = 0f) => new Vehicle(model, position, heading);
		public static Ped CreatePed(Model model, Vector3 position, float heading = 0f) => new Ped(model, position, heading);
		/// <summary>
		/// Always the same model here, whereas the game picks a random ped model.
		/// </summary>
		public static Ped CreateRandomPed(Vector3 position) => new Ped(new Model("a_m_y_genstreet_01"), position, 0f);
		/// <summary>
		/// The dynamic and placeOnGround arguments are ignored, so the prop stays exactly at the
		/// given position.
		/// </summary>
		public static Prop CreateProp(Model model, Vector3 position, Vector3 rotation, bool dynamic, bool placeOnGround) => new Prop(model, position, rotation);
		public static Blip CreateBlip(Vector3 position) => new Blip(position, 0f);
		public static Blip CreateBlip(Vector3 position, float radius) => new Blip(position, radius);
		public static Checkpoint CreateCheckpoint(CheckpointIcon icon, Vector3 position, Vector3 pointTo, float radius, Color color)
			=> new Checkpoint { Icon = icon, Position = position, TargetPosition = pointTo, Radius = radius, Color = color };
		public static RelationshipGroup AddRelationshipGroup(string name) => new RelationshipGroup(name);

		static IEnumerable<T> Near<T>(Vector3 position, float radius, Model[] models) where T : Entity
			=> Entities.OfType<T>().Where(e => e.Position.DistanceTo(position) <= radius && (models == null || models.Length == 0 || models.Contains(e.Model)))
				.OrderBy(e => e.Position.DistanceTo(position));

		public static Vehicle[] GetNearbyVehicles(Vector3 position, float radius, params Model[] models) => Near<Vehicle>(position, radius, models).ToArray();
		public static Vehicle[] GetNearbyVehicles(Ped ped, float radius, params Model[] models) => Near<Vehicle>(ped.Position, radius, models).Where(v => v != ped.CurrentVehicle).ToArray();
		public static Ped[] GetNearbyPeds(Vector3 position, float radius, params Model[] models) => Near<Ped>(position, radius, models).ToArray();
		public static Prop[] GetNearbyProps(Vector3 position, float radius, params Model[] models) => Near<Prop>(position, radius, models).ToArray();
		public static Vehicle GetClosestVehicle(Vector3 position, float radius, params Model[] models) => Near<Vehicle>(position, radius, models).FirstOrDefault();
		public static Ped GetClosestPed(Vector3 position, float radius, params Model[] models) => Near<Ped>(position, radius, models).FirstOrDefault();
		public static Prop GetClosestProp(Vector3 position, float radius, params Model[] models) => Near<Prop>(position, radius, models).FirstOrDefault();
		public static Vehicle[] GetAllVehicles(params Model[] models) => Entities.OfType<Vehicle>().Where(e => models.Length == 0 || models.Contains(e.Model)).ToArray();
		public static Ped[] GetAllPeds(params Model[] models) => Entities.OfType<Ped>().Where(e => models.Length == 0 || models.Contains(e.Model)).ToArray();

		public static float GetDistance(Vector3 a, Vector3 b) => a.DistanceTo(b);
		public static float CalculateTravelDistance(Vector3 a, Vector3 b) => a.DistanceTo(b);
		public static string GetZoneDisplayName(Vector3 position) => ZoneName;
		public static string GetZoneLocalizedName(Vector3 position) => ZoneName;
		public static string GetStreetName(Vector3 position) => string.Format("Street {0:0}/{1:0}", position.X, position.Y);
		/// <summary>
		/// Both return the point unchanged, whereas the game moves it to the nearest road or
		/// pavement node.
		/// </summary>
		public static Vector3 GetNextPositionOnStreet(Vector3 position, bool unoccupied = false) => position;
		public static Vector3 GetNextPositionOnSidewalk(Vector3 position) => position;
		public static float GetGroundHeight(Vector3 position) => position.Z;
		public static bool GetGroundHeight(Vector3 position, out float height) { height = position.Z; return true; }

		/// <summary>
		/// Draws nothing, whereas the game draws the marker for the current frame.
		/// </summary>
		public static void DrawMarker(MarkerType type, Vector3 pos, Vector3 dir, Vector3 rot, Vector3 scale, Color color,
			bool bobUpAndDown = false, bool faceCamera = false, bool rotateY = false, string textueDict = null, string textureName = null, bool drawOnEntity = false) { }
		/// <summary>
		/// The weather stays as it is, whereas the game blends to the new weather over the
		/// duration.
		/// </summary>
		public static void TransitionToWeather(Weather weather, float duration) { }
	}

	public sealed class Blip
	{
		internal Blip(Vector3 position, float radius) { Handle = World.NextHandle++; position0 = position; Radius = radius; World.Blips.Add(this); }
		internal Blip(Entity entity, float radius) : this(Vector3.Zero, radius) { Entity = entity; }

		Vector3 position0;
		public int Handle { get; }
		internal Entity Entity { get; }
		internal float Radius { get; }
		public Vector3 Position { get => Entity != null ? Entity.Position : position0; set => position0 = value; }
		public BlipSprite Sprite { get; set; } = BlipSprite.Standard;
		public BlipColor Color { get; set; } = BlipColor.White;
		public float Scale { get; set; } = 1f;
		public int Alpha { get; set; } = 255;
		public string Name { get; set; } = "";
		public bool ShowRoute { get; set; }
		public bool IsShortRange { get; set; }
		public bool Exists() => World.Blips.Contains(this);
		public void Delete()
		{
			World.Blips.Remove(this);
			if (Entity != null && Entity.AttachedBlip == this) Entity.AttachedBlip = null;
		}
	}

	public sealed class Camera
	{
		Camera() { Handle = World.NextHandle++; World.Cameras.Add(this); }
		public static Camera Create(string name, Vector3 position, Vector3 rotation, float fieldOfView, bool activate, EulerRotationOrder order = EulerRotationOrder.YXZ)
			=> new Camera { Position = position, Rotation = rotation, FieldOfView = fieldOfView, IsActive = activate };

		public int Handle { get; }
		public Vector3 Position { get; set; }
		public Vector3 Rotation { get; set; }
		public float FieldOfView { get; set; }
		public bool IsActive { get; set; }
		internal Vector3? PointedAt;
		/// <summary>
		/// Only stores the target and leaves Rotation unchanged, whereas the game turns the camera
		/// to keep facing the point.
		/// </summary>
		public void PointAt(Vector3 target) { PointedAt = target; }
		public bool Exists() => World.Cameras.Contains(this);
		public void Delete()
		{
			World.Cameras.Remove(this);
			if (ScriptCameraDirector.RenderingCam == this) ScriptCameraDirector.StopRendering(false);
		}
	}

	public static class ScriptCameraDirector
	{
		public static Camera RenderingCam { get; private set; }
		public static void StartRendering(bool ease = false, int easeTime = 3000)
		{
			// Switches at once to the most recently created active camera; ease and easeTime are
			// ignored.
			RenderingCam = World.Cameras.LastOrDefault(c => c.IsActive);
		}
		public static void StopRendering(bool ease = false, int easeTime = 3000) { RenderingCam = null; }
	}

	public sealed class Checkpoint
	{
		internal Checkpoint() { Handle = World.NextHandle++; World.Checkpoints.Add(this); }
		public int Handle { get; }
		public CheckpointIcon Icon { get; set; }
		public Vector3 Position { get; set; }
		public Vector3 TargetPosition { get; set; }
		public float Radius { get; set; }
		public Color Color { get; set; }
		public float CylinderNearHeight { get; set; }
		public float CylinderFarHeight { get; set; }
		public bool Exists() => World.Checkpoints.Contains(this);
		public void Delete() { World.Checkpoints.Remove(this); }
	}
}
