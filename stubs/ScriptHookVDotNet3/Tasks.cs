// Stand-in for ScriptHookVDotNet v3's GTA.TaskInvoker and TaskSequence: every task given to a ped
// is recorded on it (Ped.Tasks) by name and arguments; nothing moves by itself.
using System.Linq;
using GTA.Math;

namespace GTA
{
	public sealed class TaskInvoker
	{
		readonly Ped ped;
		readonly TaskSequence sequence;
		internal TaskInvoker(Ped ped, TaskSequence sequence) { this.ped = ped; this.sequence = sequence; }

		void Record(string name, params object[] args)
		{
			string task = name + "(" + string.Join(", ", args.Select(a => a is Entity e ? e.GetType().Name + "#" + e.Handle : a?.ToString() ?? "null")) + ")";
			if (sequence != null) sequence.Tasks.Add(task);
			else ped.Tasks.Add(task);
		}

		public void ClearAll() { if (sequence == null) ped.Tasks.Clear(); else Record("ClearAll"); }
		public void ClearAllImmediately() { if (sequence == null) ped.Tasks.Clear(); else Record("ClearAllImmediately"); }
		public void Pause(int duration) => Record("Pause", duration);
		public void PlayAnimation(string dictionary, string name) => Record("PlayAnimation", dictionary, name);
		public void UseMobilePhone(int duration) => Record("UseMobilePhone", duration);
		public void Wander(float radius, bool flag) => Record("Wander", radius, flag);
		public void TurnTo(Entity target, int duration = -1) => Record("TurnTo", target, duration);
		public void GoStraightTo(Vector3 target, int timeout = -1, float targetHeading = 0f) => Record("GoStraightTo", target, timeout, targetHeading);
		public void FollowNavMeshTo(Vector3 position, object unused = null, int timeout = -1, float speed = 1f, FollowNavMeshFlags flags = FollowNavMeshFlags.Default, float slideToCoordHeading = 40000f)
			=> Record("FollowNavMeshTo", position, timeout, speed);
		public void Combat(Ped target, TaskCombatFlags combatFlags = TaskCombatFlags.None, TaskThreatResponseFlags threatResponseFlags = TaskThreatResponseFlags.None) => Record("Combat", target);
		public void AimGunAtEntity(Entity target, int duration, bool instant = false) => Record("AimGunAtEntity", target, duration);
		public void VehicleShootAtPed(Ped target) => Record("VehicleShootAtPed", target);
		public void ChaseWithGroundVehicle(Ped target) => Record("ChaseWithGroundVehicle", target);
		public void EnterVehicle(Vehicle vehicle, VehicleSeat seat = VehicleSeat.Any, int timeout = -1, float speed = 1f, EnterVehicleFlags flag = EnterVehicleFlags.None) => Record("EnterVehicle", vehicle, seat);
		public void EnterAnyVehicle(VehicleSeat seat = VehicleSeat.Any, int timeout = -1, float speed = 1f, EnterVehicleFlags flag = EnterVehicleFlags.None) => Record("EnterAnyVehicle", seat);
		public void WarpIntoVehicle(Vehicle vehicle, VehicleSeat seat) => Record("WarpIntoVehicle", vehicle, seat);
		public void LeaveVehicle(LeaveVehicleFlags flags = LeaveVehicleFlags.None) => Record("LeaveVehicle", flags);
		public void LeaveVehicle(Vehicle vehicle, bool closeDoor) => Record("LeaveVehicle", vehicle, closeDoor);
		public void CruiseWithVehicle(Vehicle vehicle, float speed, VehicleDrivingFlags drivingFlags = VehicleDrivingFlags.None) => Record("CruiseWithVehicle", vehicle, speed, drivingFlags);
		public void DriveTo(Vehicle vehicle, Vector3 target, float speed, VehicleDrivingFlags drivingFlags, float radius) => Record("DriveTo", vehicle, target, speed);
		public void ParkVehicle(Vehicle vehicle, Vector3 position, float heading, float radius = 20f, bool keepEngineOn = false) => Record("ParkVehicle", vehicle, position, heading);
		public void StartVehicleMission(Vehicle vehicle, Ped target, VehicleMissionType missionType, float cruiseSpeed, VehicleDrivingFlags drivingFlags, float targetReachedDist, float straightLineDist, bool driveAgainstTraffic = true)
			=> Record("StartVehicleMission", vehicle, target, missionType, cruiseSpeed);
		public void PerformSequence(TaskSequence sequence)
		{
			Record("PerformSequence");
			ped.Tasks.AddRange(sequence.Tasks);
		}
	}

	public sealed class TaskSequence : System.IDisposable
	{
		internal readonly System.Collections.Generic.List<string> Tasks = new System.Collections.Generic.List<string>();
		public TaskSequence() { AddTask = new TaskInvoker(null, this); }
		public TaskInvoker AddTask { get; }
		public int Count => Tasks.Count;
		/// <summary>
		/// Does nothing here: the repeat flag is ignored and tasks can still be added afterwards.
		/// In the library, closing ends the sequence and repeat makes it loop.
		/// </summary>
		public void Close(bool repeat = false) { }
		/// <summary>
		/// Empty here, whereas the library frees the game's handle for the sequence.
		/// </summary>
		public void Dispose() { }
	}
}
