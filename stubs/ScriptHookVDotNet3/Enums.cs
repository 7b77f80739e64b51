// Stand-in for ScriptHookVDotNet v3's enums: the members the mod names, with the underlying type
// of the real ones so that the mod's casts from numbers compile.
using System;

namespace GTA
{
	public enum BlipColor : int { White = 0, Red = 1, Green = 2, Blue = 3, Yellow = 5 }
	public enum BlipSprite : int { Standard = 1, BigCircle = 9, Number1 = 17, Number2 = 18, PoliceStation = 60, TowTruck = 68 }
	public enum VehicleSeat : int { None = -3, Any = -2, Driver = -1, Passenger = 0, LeftFront = -1, RightFront = 0, LeftRear = 1, RightRear = 2 }
	public enum VehicleColor : int { MetallicBlack = 0, MetallicPurple = 71, MetallicRaceYellow = 89 }
	[Flags]
	public enum VehicleDrivingFlags : uint { None = 0, AvoidEmptyVehicles = 4, UseShortCutLinks = 262144, FollowTraffic = 786603 }
	public enum DrivingStyle { Normal = 786603 }
	[Flags]
	public enum TaskCombatFlags : uint { None = 0, UseFlinchAimIntro = 1, UseSurprisedAimIntro = 2, ArrestTarget = 4, PreventChangingTarget = 8, DisableAimIntro = 16, UseSniperAimIntro = 32 }
	[Flags]
	public enum TaskThreatResponseFlags : uint { None = 0, CanFightArmedPedsWhenNotArmed = 1 }
	[Flags]
	public enum FollowNavMeshFlags : uint { Default = 0 }
	[Flags]
	public enum EnterVehicleFlags : uint { None = 0 }
	[Flags]
	public enum LeaveVehicleFlags : uint { None = 0 }
	public enum VehicleMissionType { None = 0, Cruise = 1, Ram = 2, Block = 3, GoTo = 4, Stop = 5, Attack = 6, Follow = 7, Flee = 8, Circle = 9, Escort = 12, EscortRear = 14 }
	public enum Relationship { Hate = 5, Dislike = 4, Neutral = 3, Like = 2, Respect = 1, Companion = 0 }
	public enum Language { American, French, German, Italian, Spanish, Portuguese, Polish, Russian, Korean, ChineseTraditional, Japanese, Mexican, ChineseSimplified }
	public enum Control { Context = 51, VehicleHeadlight = 74, VehicleHorn = 86, FrontendCancel = 202 }
	public enum VehicleLockStatus { None = 0, Unlocked = 1, Locked = 2, CannotEnter = 3, CanBeBrokenInto = 7, CannotBeTriedToEnter = 10 }
	public enum MarkerType { VerticalCylinder = 1 }
	/// <summary>
	/// Empty in this stub, unlike ScriptHookVDotNet's enum, which names the checkpoint icons, so
	/// any value has to be cast from a number.
	/// </summary>
	public enum CheckpointIcon { }
	public enum VehicleDoorIndex { FrontLeftDoor = 0 }
	public enum VehicleNeonLight { Left = 0, Right = 1, Front = 2, Back = 3 }
	public enum VehicleWindowTint { None, PureBlack, DarkSmoke, LightSmoke, Stock, Limo, Green }
	public enum LicensePlateStyle { BlueOnWhite1 = 3, BlueOnWhite2 = 0, BlueOnWhite3 = 4, YellowOnBlack = 1, YellowOnBlue = 2, NorthYankton = 5 }
	public enum Weather { Foggy = 4 }
	public enum RelationshipGroupHash : uint { Cop = 0xA49E591C }
	public enum SetPlayerControlFlags { None = 0 }
	public enum RadioStation { LosSantosRockRadio, NonStopPopFM, RadioLosSantos, ChannelX, WestCoastTalkRadio, RebelRadio, SoulwaxFM, EastLosFM, WestCoastClassics, BlueArk, WorldWideFM, FlyloFM, TheLowdown, TheLab, RadioMirrorPark, Space, VinewoodBoulevardRadio, BlondedLosSantos, BlaineCountyRadio }
	public enum EulerRotationOrder { XYZ, XZY, YXZ, YZX, ZXY, ZYX }
}

namespace GTA.UI
{
	public enum Font { ChaletLondon = 0, HouseScript = 1, Monospace = 2, ChaletComprimeCologne = 4, Pricedown = 7 }
	public enum Alignment { Center = 0, Left = 1, Right = 2 }
	public enum FeedTextIcon { Blank = 0 }
}
