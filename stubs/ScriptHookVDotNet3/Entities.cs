// Stand-in for ScriptHookVDotNet v3's entities (GTA.Entity, Ped, Vehicle, Prop, Model, Player):
// plain objects in the stand-in's in-memory world, holding the state the mod sets and reads back.
// Written from the mod's calls; nothing moves by itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA.Math;

namespace GTA
{
	public static class StringHash
	{
		public static uint AtStringHash(string input, uint initHash = 0) => Model.Joaat(input);
	}

	public struct Model : IEquatable<Model>
	{
		public Model(int hash) { Hash = hash; }
		public Model(string name) : this((int)Joaat(name)) { ModelInfo.Remember(name); }
		public Model(VehicleHash hash) : this((int)hash) { }
		public Model(PedHash hash) : this((int)hash) { }

		public int Hash { get; }
		public bool IsLoaded => World.LoadedModels.Contains(Hash);
		internal ModelInfo Info => ModelInfo.Get(Hash);
		/// <summary>
		/// A hash missing from the stub's table counts as a car here, whereas the game answers from
		/// the model itself and gives false for non-vehicle models.
		/// </summary>
		public bool IsCar => Info == null || Info.Kind == ModelKind.Car || Info.Kind == ModelKind.Big;
		public bool IsBike => Info != null && Info.Kind == ModelKind.Motorcycle;
		public bool IsMotorcycle => Info != null && Info.Kind == ModelKind.Motorcycle;
		public bool IsBigVehicle => Info != null && Info.Kind == ModelKind.Big;

		public void Request() { World.LoadedModels.Add(Hash); }
		/// <summary>
		/// Returns true at once and ignores the timeout, unlike ScriptHookVDotNet, which waits for
		/// the model to load and returns false if the wait runs out.
		/// </summary>
		public bool Request(int timeout) { Request(); return true; }
		public void MarkAsNoLongerNeeded() { World.LoadedModels.Remove(Hash); }

		/// <summary>The game's joaat hash of the lower-cased name.</summary>
		public static uint Joaat(string name)
		{
			uint h = 0;
			foreach (char c in name.ToLowerInvariant())
			{
				h += (byte)c; h += h << 10; h ^= h >> 6;
			}
			h += h << 3; h ^= h >> 11; h += h << 15;
			return h;
		}

		public static implicit operator Model(string name) => new Model(name);
		public static implicit operator Model(int hash) => new Model(hash);
		public static implicit operator Model(VehicleHash hash) => new Model(hash);
		public static implicit operator Model(PedHash hash) => new Model(hash);
		public static implicit operator int(Model m) => m.Hash;
		public static implicit operator VehicleHash(Model m) => (VehicleHash)m.Hash;
		public static implicit operator PedHash(Model m) => (PedHash)m.Hash;
		public static bool operator ==(Model a, Model b) => a.Hash == b.Hash;
		public static bool operator !=(Model a, Model b) => a.Hash != b.Hash;
		public bool Equals(Model o) => Hash == o.Hash;
		public override bool Equals(object o) => o is Model m && Equals(m);
		public override int GetHashCode() => Hash;
		public override string ToString() => "0x" + ((uint)Hash).ToString("X8");
	}

	public abstract class Entity
	{
		internal Entity(Model model, Vector3 position, float heading)
		{
			Handle = World.NextHandle++;
			Model = model;
			position0 = position;
			Rotation = new Vector3(0f, 0f, heading);
			IsPersistent = true;
			World.Entities.Add(this);
		}

		public int Handle { get; }
		public Model Model { get; }
		bool deleted;
		Vector3 position0;
		internal Entity attachedTo;
		internal Vector3 attachOffset;

		public bool Exists() => !deleted;
		public virtual void Delete()
		{
			deleted = true;
			World.Entities.Remove(this);
			if (AttachedBlip != null) AttachedBlip.Delete();
		}
		public void MarkAsNoLongerNeeded() { IsPersistent = false; }

		public virtual Vector3 Position
		{
			get => attachedTo != null ? attachedTo.Position + attachedTo.RightVector * attachOffset.X + attachedTo.ForwardVector * attachOffset.Y + attachedTo.UpVector * attachOffset.Z : position0;
			set { position0 = value; }
		}
		public Vector3 Rotation { get; set; }
		public float Heading
		{
			get { float h = Rotation.Z % 360f; return h < 0 ? h + 360f : h; }
			set => Rotation = new Vector3(Rotation.X, Rotation.Y, value);
		}
		public Vector3 ForwardVector
		{
			get { double r = Heading * System.Math.PI / 180.0; return new Vector3((float)-System.Math.Sin(r), (float)System.Math.Cos(r), 0f); }
		}
		public Vector3 RightVector
		{
			get { double r = Heading * System.Math.PI / 180.0; return new Vector3((float)System.Math.Cos(r), (float)System.Math.Sin(r), 0f); }
		}
		public Vector3 UpVector => Vector3.WorldUp;
		public Vector3 Velocity { get; set; }
		public float Speed
		{
			get => Velocity.Length();
			set => Velocity = ForwardVector * value;
		}
		public int Health { get; set; } = 200;
		public int MaxHealth { get; set; } = 200;
		public virtual bool IsDead => Health <= 0;
		public bool IsPersistent { get; set; }
		public bool IsVisible { get; set; } = true;
		public bool IsPositionFrozen { get; set; }
		public bool IsCollisionEnabled { get; set; } = true;
		/// <summary>
		/// Always false in this stub, whereas the game reports whether the entity is actually
		/// visible on screen.
		/// </summary>
		public bool IsOnScreen => false;
		public bool IsInAir => false;
		public int Opacity { get; set; } = 255;
		public Entity Killer { get; internal set; }
		/// <summary>
		/// Always false whatever damage was dealt, unlike the game, which tracks who damaged the
		/// entity.
		/// </summary>
		public bool HasBeenDamagedBy(Entity entity) => false;
		public Blip AttachedBlip { get; internal set; }
		public Entity AttachedEntity => attachedTo;

		public Blip AddBlip()
		{
			AttachedBlip = new Blip(this, 0f);
			return AttachedBlip;
		}
		public bool IsInRange(Vector3 position, float range) => Position.DistanceTo(position) < range;
		/// <summary>
		/// The rotation argument is ignored. Only the offset is kept, so an attached entity keeps
		/// its own rotation, while the game applies the given rotation relative to the parent.
		/// </summary>
		public void AttachTo(Entity entity, Vector3 position = default, Vector3 rotation = default)
		{
			attachedTo = entity;
			attachOffset = position;
		}
		public void Detach()
		{
			if (attachedTo == null) return;
			position0 = Position;
			attachedTo = null;
		}
		internal void PlaceAt(Vector3 p) { attachedTo = null; position0 = p; }
		public bool IsAttached() => attachedTo != null;
		public bool IsAttachedTo(Entity entity) => attachedTo == entity;

		public Vector3 FrontPosition => Position + ForwardVector * 2.5f;
		public Vector3 RearPosition => Position - ForwardVector * 2.5f;
		public Vector3 LeftPosition => Position - RightVector * 1f;
		public Vector3 RightPosition => Position + RightVector * 1f;
	}

	public sealed class Prop : Entity
	{
		internal Prop(Model model, Vector3 position, Vector3 rotation) : base(model, position, rotation.Z) { Rotation = rotation; }
	}

	public sealed class Ped : Entity
	{
		internal Ped(Model model, Vector3 position, float heading) : base(model, position, heading)
		{
			Task = new TaskInvoker(this, null);
			RelationshipGroup = new RelationshipGroup("CIVMALE");
			Weapons = new WeaponCollection();
		}

		/// <summary>Tasks given to the ped, in order; recorded, never carried out.</summary>
		internal readonly List<string> Tasks = new List<string>();
		public TaskInvoker Task { get; }
		public WeaponCollection Weapons { get; }
		public RelationshipGroup RelationshipGroup { get; set; }
		public int Armor { get; set; }
		public int Accuracy { get; set; }
		public bool BlockPermanentEvents { get; set; }
		public bool KeepTaskWhenMarkedAsNoLongerNeeded { get; set; }
		public bool IsShooting => false;
		public bool IsEnemy { get; set; }
		public bool CanBeDraggedOutOfVehicle { get; set; } = true;
		public bool StaysInVehicleWhenJacked { get; set; }
		public VehicleDrivingFlags VehicleDrivingFlags { get; set; }
		public float DrivingAggressiveness { get; set; }
		public float MaxDrivingSpeed { get; set; }
		/// <summary>The step of the given task sequence the ped is on; nothing moves, so 0 once one is given.</summary>
		public int TaskSequenceProgress => Tasks.Contains("PerformSequence()") ? 0 : -1;
		public bool IsPlayer => this == World.PlayerPed;

		/// <summary>The vehicle the ped is trying to get into this frame (the host's "enter").</summary>
		public Vehicle VehicleTryingToEnter { get; internal set; }
		public bool IsEnteringVehicle => VehicleTryingToEnter != null;

		public Vehicle CurrentVehicle => World.Entities.OfType<Vehicle>().FirstOrDefault(v => v.seats.ContainsValue(this));
		public Vehicle LastVehicle { get; internal set; }
		public bool IsInVehicle() => CurrentVehicle != null;
		public bool IsInVehicle(Vehicle vehicle) => vehicle != null && CurrentVehicle == vehicle;

		public void SetIntoVehicle(Vehicle vehicle, VehicleSeat seat)
		{
			CurrentVehicle?.RemoveOccupant(this);
			if (seat == VehicleSeat.Any) seat = vehicle.FreeSeat();
			if (vehicle.seats.TryGetValue(seat, out Ped old) && old != this) vehicle.RemoveOccupant(old);
			vehicle.seats[seat] = this;
			LastVehicle = vehicle;
		}

		public override Vector3 Position
		{
			get { Vehicle v = CurrentVehicle; return v != null ? v.Position : base.Position; }
			set { CurrentVehicle?.RemoveOccupant(this); base.Position = value; }
		}

		public override void Delete()
		{
			CurrentVehicle?.RemoveOccupant(this);
			base.Delete();
		}
	}

	public enum ModelKind { Car, Big, Motorcycle }

	public sealed class Vehicle : Entity
	{
		internal Vehicle(Model model, Vector3 position, float heading) : base(model, position, heading)
		{
			Mods = new VehicleModCollection();
			Random r = World.Random;
			Mods.LicensePlate = r.Next(10, 100) + new string(new[] { (char)r.Next('A', 'Z' + 1), (char)r.Next('A', 'Z' + 1), (char)r.Next('A', 'Z' + 1) }) + r.Next(100, 1000);
			Health = 1000; MaxHealth = 1000;
		}

		internal readonly Dictionary<VehicleSeat, Ped> seats = new Dictionary<VehicleSeat, Ped>();
		public VehicleModCollection Mods { get; }
		public VehicleLockStatus LockStatus { get; set; } = VehicleLockStatus.Unlocked;
		public bool IsEngineRunning { get; set; }
		public float EngineHealth { get; set; } = 1000f;
		public float BodyHealth { get; set; } = 1000f;
		public override bool IsDead => EngineHealth <= -4000f || base.IsDead;
		public bool IsUndriveable { get; set; }
		public bool IsUpsideDown => false;
		public bool IsOnAllWheels => true;
		public RadioStation RadioStation { get; set; }
		public VehicleDoorCollection Doors { get; } = new VehicleDoorCollection();
		public bool IsHandbrakeForcedOn { get; set; }
		public bool IsRadioEnabled { get; set; } = true;
		public bool IsSirenActive { get; set; }
		public string DisplayName => ModelInfo.DisplayName(Model);
		public string LocalizedName => DisplayName;
		public Vehicle TowedVehicle { get; set; }

		public Ped Driver => GetPedOnSeat(VehicleSeat.Driver);
		public Ped GetPedOnSeat(VehicleSeat seat) => seats.TryGetValue(seat, out Ped p) ? p : null;
		public bool IsSeatFree(VehicleSeat seat) => GetPedOnSeat(seat) == null;
		/// <summary>
		/// Fixed at 3 for every model, whereas the game gives each vehicle model's own passenger
		/// count.
		/// </summary>
		public int PassengerCapacity => 3;

		public Ped CreatePedOnSeat(VehicleSeat seat, Model model)
		{
			Ped ped = new Ped(model, Position, Heading);
			ped.SetIntoVehicle(this, seat);
			return ped;
		}
		public Ped CreateRandomPedOnSeat(VehicleSeat seat) => CreatePedOnSeat(seat, new Model("a_m_y_genstreet_01"));

		internal VehicleSeat FreeSeat()
		{
			foreach (VehicleSeat s in new[] { VehicleSeat.Driver, VehicleSeat.Passenger, VehicleSeat.LeftRear, VehicleSeat.RightRear })
				if (IsSeatFree(s)) return s;
			return VehicleSeat.Driver;
		}
		internal void RemoveOccupant(Ped ped)
		{
			foreach (var s in seats.Where(x => x.Value == ped).ToList())
				seats.Remove(s.Key);
			ped.PlaceAt(Position + RightVector * -1.5f);
		}

		/// <summary>
		/// Returns true without moving the vehicle, whereas the game snaps it onto the ground
		/// below.
		/// </summary>
		public bool PlaceOnGround() => true;
	}

	public sealed class VehicleDoor
	{
		/// <summary>
		/// Does nothing, so a door never changes state in this stub.
		/// </summary>
		public void Close(bool instantly = false) { }
	}

	public sealed class VehicleDoorCollection
	{
		readonly Dictionary<VehicleDoorIndex, VehicleDoor> doors = new Dictionary<VehicleDoorIndex, VehicleDoor>();
		public VehicleDoor this[VehicleDoorIndex index] => doors.TryGetValue(index, out VehicleDoor d) ? d : doors[index] = new VehicleDoor();
	}

	public sealed class VehicleModCollection
	{
		public VehicleColor PrimaryColor { get; set; }
		public VehicleColor SecondaryColor { get; set; }
		public VehicleColor PearlescentColor { get; set; }
		public VehicleColor RimColor { get; set; }
		public VehicleColor DashboardColor { get; set; }
		public Color TireSmokeColor { get; set; }
		public Color NeonLightsColor { get; set; }
		public string LicensePlate { get; set; } = "";
		public LicensePlateStyle LicensePlateStyle { get; set; }
		public VehicleWindowTint WindowTint { get; set; }
		internal readonly HashSet<VehicleNeonLight> neons = new HashSet<VehicleNeonLight>();
		public void SetNeonLightsOn(VehicleNeonLight light, bool on) { if (on) neons.Add(light); else neons.Remove(light); }
		public void InstallModKit() { }
	}

	public sealed class Weapon
	{
		internal Weapon(WeaponHash hash) { Hash = hash; }
		public WeaponHash Hash { get; }
	}

	public sealed class WeaponCollection
	{
		readonly Dictionary<WeaponHash, Weapon> weapons = new Dictionary<WeaponHash, Weapon>();
		public Weapon Current { get; private set; } = new Weapon(WeaponHash.Unarmed);
		public Weapon Give(WeaponHash hash, int ammoCount, bool equipNow, bool isAmmoLoaded)
		{
			if (!weapons.TryGetValue(hash, out Weapon w)) weapons[hash] = w = new Weapon(hash);
			if (equipNow) Current = w;
			return w;
		}
		public bool Select(WeaponHash hash)
		{
			if (hash == WeaponHash.Unarmed) { Current = new Weapon(WeaponHash.Unarmed); return true; }
			if (!weapons.TryGetValue(hash, out Weapon w)) return false;
			Current = w;
			return true;
		}
	}

	public sealed class RelationshipGroup
	{
		internal RelationshipGroup(string name) { Hash = (int)Model.Joaat(name); }
		public RelationshipGroup(RelationshipGroupHash hash) { Hash = (int)hash; }
		public int Hash { get; }
		internal readonly Dictionary<int, Relationship> Relationships = new Dictionary<int, Relationship>();
		public void SetRelationshipBetweenGroups(RelationshipGroup other, Relationship relationship, bool bidirectionally = false)
		{
			Relationships[other.Hash] = relationship;
			if (bidirectionally) other.Relationships[Hash] = relationship;
		}
		public override bool Equals(object o) => o is RelationshipGroup g && g.Hash == Hash;
		public override int GetHashCode() => Hash;
	}

	public sealed class Wanted
	{
		public int WantedLevel { get; internal set; }
		int pending;
		/// <summary>
		/// Only stores the level until ApplyWantedLevelChangeNow, and ignores the permanent flag,
		/// which the game honours.
		/// </summary>
		public void SetWantedLevel(int level, bool permanent) { pending = level; }
		public void ApplyWantedLevelChangeNow(bool delayLawResponse) { WantedLevel = pending; }
	}

	public sealed class Player
	{
		internal Player() { }
		public Ped Character => World.PlayerPed;
		public int Money { get; set; }
		public Wanted Wanted { get; } = new Wanted();
		/// <summary>
		/// Always true here, even when the player's ped is dead.
		/// </summary>
		public bool IsPlaying => true;
		public bool IsDead => Character.IsDead;
		public Vehicle LastVehicle => Character.LastVehicle;
		public bool CanControlCharacter { get; set; } = true;
		public void SetControlState(bool on, SetPlayerControlFlags flags = SetPlayerControlFlags.None) { CanControlCharacter = on; }
	}
}
