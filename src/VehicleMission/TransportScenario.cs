/*
 * Runs a vehicle-transport mission in which a spawned flatbed carries the mission's target vehicle
 * to a garage while an escort follows. Each tick OnTick calls ManageTransport. It moves
 * currentStage from WaitingForMission through TransportInProgress and TransportOvertaken (the
 * player takes the loaded flatbed) to TransportArrivedToDestination, reading and writing the
 * shared VEM arrays of scenario vehicles and peds. Provoking the convoy turns both relationship
 * groups hostile and re-issues attack tasks on a 1200 ms game-time cadence, until ContinueEscort
 * or the end of the mission restores neutrality. ManageTransport sets canDetachVehicle before
 * OnTick reads it for the horn unload, so that order within a tick matters. Debug-mode keys attach
 * and detach vehicles, move the flatbed and record new destinations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using GTA;
using GTA.UI;
using GTA.Math;
using GTA.Native;
using System.Threading;
using System.Windows.Forms;

namespace VehicleMission
{
    /// <summary>
    /// The stage and the destination are static, so every instance and any code reading
    /// TransportScenario.currentStage share one mission. The hostility flags and blips below are
    /// instance fields, reset by StartTransport, ContinueEscort or the inactive-mission branch of
    /// ManageTransport.
    /// </summary>
    public class TransportScenario : Script
    {
        //Stage
        public static TransportStage currentStage;

        //Class
        public static TransportDestination destination;

        //Ped
        private Ped playerPed;

        //Blip
        public Blip destinationBlip;
        /// <summary>
        /// Red blips created by EnsureHostileEscortBlips only while the convoy is hostile.
        /// RemoveHostileEscortBlips deletes them and nulls the fields, and each blip is recreated
        /// once its Exists check fails.
        /// </summary>
        private Blip escortDriverBlip;
        private Blip escortPassengerBlip;
        /// <summary>
        /// Shown only while the flatbed driver is off the flatbed and within
        /// RequiredEscortEscapeDistance of the player.
        /// </summary>
        private Blip flatbedDriverHostileBlip;

        //Timer
        private Timer teleportTargetVehicleTimer;

        //Entity
        private Vehicle debugVeh;

        //Language
        private static int scriptLanguage;

        /// <summary>
        /// Used in two places: every living scenario ped must be at least this far from the player
        /// before unloading is offered, and the flatbed driver's hostile blip is shown only inside
        /// this distance.
        /// </summary>
        private const float RequiredEscortEscapeDistance = 150f;

        //Bool
        private bool canDetachVehicle = false;
        /// <summary>
        /// Set by ActivateConvoyHostility and cleared by ContinueEscort, StartTransport or the end
        /// of the mission. While it is true, the attack refresh runs and the escort blips are
        /// maintained.
        /// </summary>
        private bool convoyHostile = false;
        /// <summary>
        /// Stops SetFlatbedDriverAggressiveDrive from being reapplied on every provoked tick. It
        /// becomes true only once the driver is actually in the flatbed.
        /// </summary>
        private bool flatbedDriverAggressive = false;
        /// <summary>
        /// Each of these three flags only gates one debug-mode ticker per hostility episode;
        /// StartTransport and ContinueEscort clear them again.
        /// </summary>
        private bool notifiedDriverFleeing = false;
        private bool notifiedDriverAttacking = false;
        private bool notifiedEscortAttacking = false;

        /// <summary>
        /// Game time in milliseconds at which the next attack refresh is due.
        /// ActivateConvoyHostility sets it to the current time, so the first refresh fires on that
        /// same tick; after that it advances by 1200.
        /// </summary>
        private int nextHostileRefreshTime = 0;

        //Misc
        private Random RND = new Random();

        /// <summary>
        /// TransportArrivedToDestination has no branch in ManageTransport, so once it is reached
        /// the convoy logic stops until the mission becomes inactive and the stage returns to
        /// WaitingForMission.
        /// </summary>
        public enum TransportStage
        {
            WaitingForMission,
            TransportInProgress,
            /// <summary>
            /// Entered when the player sits in the flatbed while the target is still attached; left
            /// again if the original driver regains the driver seat.
            /// </summary>
            TransportOvertaken,
            TransportArrivedToDestination,
        }

        /// <summary>
        /// Passed to every float-to-string conversion in the X-key recorder, so the written Vector3
        /// literals always use a dot as decimal separator whatever the current culture, keeping the
        /// lines valid C#.
        /// </summary>
        private System.Globalization.NumberFormatInfo dot = new System.Globalization.NumberFormatInfo();

        /// <summary>
        /// recordedCount counts the X-key presses (0, 1, 2). recordedPosition1..3 and
        /// recordedHeading1..3 hold the three recorded positions and headings until the third
        /// press writes them out.
        /// </summary>
        private int recordedCount = 0;
        private Vector3 recordedPosition1 = Vector3.Zero;
        private Vector3 recordedPosition2 = Vector3.Zero;
        private Vector3 recordedPosition3 = Vector3.Zero;

        private float recordedHeading1 = 0;
        private float recordedHeading2 = 0;
        private float recordedHeading3 = 0;

        /// <summary>
        /// Alternates between 0 and 1 across Z-key presses: the first press moves the flatbed onto
        /// a street near the garage, the second onto the garage spot itself.
        /// </summary>
        private int debugCounter = 0;

        /// <summary>
        /// Raw driving-style masks. FastTransport is used for the garage run and the final drive,
        /// AggressiveFlatbed after provocation, EscortRear for the escort's following mission and
        /// EscortAttack for the chasing escort.
        /// </summary>
        private static readonly VehicleDrivingFlags FastTransportDrivingFlags = (VehicleDrivingFlags)786987;
        private static readonly VehicleDrivingFlags AggressiveFlatbedDrivingFlags = (VehicleDrivingFlags)786980;
        private static readonly VehicleDrivingFlags EscortRearDrivingFlags = (VehicleDrivingFlags)786469;
        private static readonly VehicleDrivingFlags EscortAttackDrivingFlags = (VehicleDrivingFlags)786991;

        /// <summary>
        /// Registers the handlers and caches the player character. playerPed is refreshed each tick
        /// only after ManageTransport, so ManageTransport works with the character cached on the
        /// previous tick.
        /// </summary>
        public TransportScenario()
        {
            Tick += OnTick;
            KeyDown += OnKeyDown;
            Aborted += OnAbort;

            currentStage = TransportStage.WaitingForMission;
            playerPed = Game.Player.Character;

            dot.NumberDecimalSeparator = ".";

            // Created with 3000; ManageTransport's blocked-vehicle check compares its Waiter
            // against Game.GameTime.
            teleportTargetVehicleTimer = new Timer(3000);

            // Index used by every two-language message choice: 1 selects the Polish text, 0 the
            // English text for any other game language.
            scriptLanguage = Game.Language == Language.Polish ? 1 : 0;
        }

        /// <summary>
        /// Debug-mode key handler. Home toggles a nearby vehicle on and off the player's flatbed, Z
        /// moves the mission flatbed near or onto the garage spot, and X records three vehicle
        /// poses into the settings file. Outside debug mode none of the keys does anything.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Home && VEM.debugMode)
            {
                if (playerPed.IsInVehicle() && playerPed.CurrentVehicle.Model == VehicleHash.Flatbed)
                {
                    // Keeps the previously chosen vehicle while it is still attached, so the same
                    // car can be unloaded. Otherwise it picks the vehicle closest to a point
                    // derived from the player's position, searching within 50 units of that point.
                    if (debugVeh == null || !debugVeh.IsAttached())
                        debugVeh = World.GetClosestVehicle(VEM.GetCoordsInDistance(playerPed.Position, 20), 50);

                    // The player's own flatbed can be the closest vehicle, and it must not be
                    // attached to itself.
                    if (debugVeh == null || debugVeh == playerPed.CurrentVehicle)
                        return;


                    // Only a free vehicle is attached; a vehicle attached to something other than
                    // this flatbed falls through to the final else and is left alone.
                    if (debugVeh.AttachedEntity == null)
                        AttachToFlatbed(playerPed.CurrentVehicle, debugVeh);
                    else if (debugVeh.AttachedEntity == playerPed.CurrentVehicle)
                    {
                        // Point 9.5 units behind the flatbed, tested for the unloaded vehicle.
                        // IsPositionFree separately looks 10 units behind, and both checks must
                        // pass before DetachFromFlatbed runs.
                        Vector3 p = playerPed.CurrentVehicle.Position + playerPed.CurrentVehicle.ForwardVector * -9.5f;

                        if (Function.Call<bool>((Hash)5905078611851256334, debugVeh, p.X, p.Y, p.Z, debugVeh.Rotation.X, debugVeh.Rotation.Y, debugVeh.Rotation.Z, 2, 1) && IsPositionFree(playerPed.CurrentVehicle))
                            DetachFromFlatbed(playerPed.CurrentVehicle, debugVeh);
                        else GTA.UI.Screen.ShowSubtitle("No space", 2500);
                    }
                    else return;
                }
            }

            if (e.KeyCode == Keys.Z && VEM.debugMode)
            {
                // First press: stops the flatbed, puts it on a street near a point derived from
                // garagePosition1 with distance argument 100, and turns it toward the garage
                // through GetFlatbedHeading. The return keeps the second branch from also running
                // on the same press. Both branches read destination, so a destination must already
                // have been chosen.
                if (VEM.missionScenarioVehicles[0] != null && debugCounter == 0)
                {
                    VEM.missionScenarioVehicles[0].Speed = 0.0f;
                    VEM.PlaceVehicleOnStreet(VEM.GetCoordsInDistance(destination.garagePosition1, 100f), VEM.missionScenarioVehicles[0]);
                    GetFlatbedHeading();
                    debugCounter++;
                    return ;
                }

                // Second press: drops the flatbed exactly on garagePosition1 with heading1 and
                // resets the counter, so the next press starts the cycle again.
                if (VEM.missionScenarioVehicles[0] != null && debugCounter == 1)
                {
                    VEM.missionScenarioVehicles[0].Speed = 0.0f;
                    VEM.missionScenarioVehicles[0].Position = destination.garagePosition1;
                    VEM.missionScenarioVehicles[0].Heading = destination.heading1;
                    debugCounter = 0;

                }

            }

            // Each press made inside a vehicle stores that vehicle's position and heading in the
            // next slot. Presses made on foot are ignored and leave recordedCount unchanged.
            if (e.KeyCode == Keys.X && VEM.debugMode)
            {
                if (playerPed.IsInVehicle())
                {
                    if (recordedCount == 0)
                    {
                        recordedPosition1 = playerPed.CurrentVehicle.Position;
                        recordedHeading1 = playerPed.CurrentVehicle.Heading;
                        recordedCount++;
                        GTA.UI.Screen.ShowSubtitle("1", 500);
                        return ;
                    }

                    if (recordedCount == 1)
                    {
                        recordedPosition2 = playerPed.CurrentVehicle.Position;
                        recordedHeading2 = playerPed.CurrentVehicle.Heading;
                        recordedCount++;
                        GTA.UI.Screen.ShowSubtitle("2", 500);
                        return ;
                    }

                    if (recordedCount == 2)
                    {
                        recordedPosition3 = playerPed.CurrentVehicle.Position;
                        recordedHeading3 = playerPed.CurrentVehicle.Heading;
                        string saveString;

                        // The generated name is a random lowercase letter followed by four digits,
                        // each 0 to 8 because the upper bound of Next is exclusive, for example
                        // k3051.
                        char x = (char)('a' + RND.Next(0, 26));

                        // Reads the accumulated note, appends one new line holding a
                        // TransportDestination declaration with the three poses in recording
                        // order, then writes it back and saves, so earlier recordings are kept.
                        saveString = Settings.GetValue<string>("Notes", "garagelocations", "");
                        saveString = saveString + "\n" + "public static TransportDestination " + x.ToString() + RND.Next(0, 9).ToString() + RND.Next(0, 9).ToString() + RND.Next(0, 9).ToString() + RND.Next(0, 9).ToString() + " = new TransportDestination(new Vector3(" + recordedPosition1.X.ToString(dot) + "f, " + recordedPosition1.Y.ToString(dot) + "f,"+ recordedPosition1.Z.ToString(dot) + "f)," + recordedHeading1.ToString(dot) + "f, new Vector3(" + recordedPosition2.X.ToString(dot) + "f, "  + recordedPosition2.Y.ToString(dot) + "f," + recordedPosition2.Z.ToString(dot) + "f)," + recordedHeading2.ToString(dot) + "f, new Vector3(" + recordedPosition3.X.ToString(dot) + "f, "  + recordedPosition3.Y.ToString(dot) + "f," + recordedPosition3.Z.ToString(dot) + "f)," + recordedHeading3.ToString(dot) + "f);";
                        Settings.SetValue("Notes", "garagelocations", saveString);
                        Settings.Save();

                        GTA.UI.Screen.ShowSubtitle("~g~Lokacja dodana", 1500);
                        // Resetting makes the next press fill slot 1 again.
                        recordedCount = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Runs ManageTransport before the horn check, so canDetachVehicle reflects this tick's
        /// unload checks.
        /// </summary>
        public void OnTick(object sender, EventArgs e)
        {
            ManageTransport();
            // Refreshed after ManageTransport, so it is the next tick's ManageTransport that sees
            // this value.
            playerPed = Game.Player.Character;

            if (VEM.missionActive && Game.IsControlPressed(GTA.Control.VehicleHorn))
            {
                // canDetachVehicle is true only on ticks where the overtaken-stage checks passed:
                // ManageTransport clears it at the start of every tick. DetachFromFlatbed clears
                // it again, so holding the horn unloads once.
                if (canDetachVehicle)
                {
                    DetachFromFlatbed(VEM.missionScenarioVehicles[0], VEM.missionTargetVehicle);
                }
            }
        }

        /// <summary>
        /// Counts as a ram when the player's vehicle, which must not be the target itself, touches
        /// the target in either direction and either the player's speed exceeds 4 or the velocity
        /// difference exceeds 5.5. Example: driving at 3 into a car coming the other way at 3 gives
        /// a relative speed of 6, so it counts; nudging a stopped car at 3 does not.
        /// </summary>
        private bool DidPlayerRamVehicle(Vehicle targetVehicle)
        {
            if (targetVehicle == null || !targetVehicle.Exists())
                return false;

            if (!playerPed.IsInVehicle() || playerPed.CurrentVehicle == null || !playerPed.CurrentVehicle.Exists())
                return false;

            Vehicle playerVehicle = playerPed.CurrentVehicle;

            if (playerVehicle == targetVehicle)
                return false;

            // Both argument orders are tested, so contact is detected whichever entity the check
            // starts from.
            bool touching = Function.Call<bool>(Hash.IS_ENTITY_TOUCHING_ENTITY, playerVehicle, targetVehicle) || Function.Call<bool>(Hash.IS_ENTITY_TOUCHING_ENTITY, targetVehicle, playerVehicle);

            if (!touching)
                return false;

            float speed = playerVehicle.Speed;
            // World.GetDistance between the two velocity vectors gives the magnitude of their
            // difference, which is the closing speed.
            float relativeSpeed = World.GetDistance(playerVehicle.Velocity, targetVehicle.Velocity);

            return speed > 4f || relativeSpeed > 5.5f;
        }

        /// <summary>
        /// Any one signal is enough: trying to enter the flatbed, ramming or damaging the flatbed
        /// or the escort vehicle, or free-aiming at the living flatbed driver. HasBeenDamagedBy
        /// stays true until the damage record is cleared, which ContinueEscort does.
        /// </summary>
        private bool IsTransportProvoked()
        {
            // Without a flatbed no signal is checked, and the convoy cannot be provoked.
            if (VEM.missionScenarioVehicles[0] == null || !VEM.missionScenarioVehicles[0].Exists())
                return false;

            bool enteringFlatbed = playerPed.VehicleTryingToEnter == VEM.missionScenarioVehicles[0];
            bool rammedFlatbed = DidPlayerRamVehicle(VEM.missionScenarioVehicles[0]);
            bool damagedFlatbed = VEM.missionScenarioVehicles[0].HasBeenDamagedBy(playerPed);
            // DidPlayerRamVehicle returns false for a null or missing escort vehicle, so this line
            // needs no separate guard.
            bool rammedEscort = DidPlayerRamVehicle(VEM.missionScenarioVehicles[1]);
            bool damagedEscort = VEM.missionScenarioVehicles[1] != null && VEM.missionScenarioVehicles[1].Exists() && VEM.missionScenarioVehicles[1].HasBeenDamagedBy(playerPed);
            bool aimedAtDriver = VEM.missionScenarioPeds[0] != null && VEM.missionScenarioPeds[0].Exists() && !VEM.missionScenarioPeds[0].IsDead && Function.Call<bool>(Hash.IS_PLAYER_FREE_AIMING_AT_ENTITY, Game.Player, VEM.missionScenarioPeds[0]);

            return enteringFlatbed || rammedFlatbed || damagedFlatbed || rammedEscort || damagedEscort || aimedAtDriver;
        }

        /// <summary>
        /// True when no living scenario ped, flatbed driver included, is within
        /// RequiredEscortEscapeDistance of the player. Null, missing and dead entries are skipped,
        /// so a convoy whose peds are all dead counts as escaped.
        /// </summary>
        private bool HasPlayerEscapedTransportPursuit()
        {
            for (int i = 0; i < VEM.missionScenarioPeds.Length; i++)
            {
                Ped ped = VEM.missionScenarioPeds[i];

                if (ped != null && ped.Exists() && !ped.IsDead && World.GetDistance(playerPed.Position, ped.Position) < RequiredEscortEscapeDistance)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Runs its body once per hostility episode: it sets the Hate relationship in both
        /// directions only on the first call. Setting nextHostileRefreshTime to now makes
        /// ManageTransport run the attack refresh on the same tick.
        /// </summary>
        private void ActivateConvoyHostility()
        {
            if (convoyHostile)
                return;

            convoyHostile = true;
            VEM.PedRelatioshipGroup.SetRelationshipBetweenGroups(playerPed.RelationshipGroup, Relationship.Hate, true);
            playerPed.RelationshipGroup.SetRelationshipBetweenGroups(VEM.PedRelatioshipGroup, Relationship.Hate, true);
            nextHostileRefreshTime = Game.GameTime;
        }

        /// <summary>
        /// Called on every tick while the convoy is hostile. A blip is created only when its field
        /// is null or the blip is gone, so each blip survives across ticks, and a blip is deleted
        /// when its ped is null, missing or dead.
        /// </summary>
        private void EnsureHostileEscortBlips()
        {
            if (VEM.missionScenarioPeds[0] != null && VEM.missionScenarioPeds[0].Exists() && !VEM.missionScenarioPeds[0].IsDead)
            {
                // The driver counts as out of the flatbed when he is on foot or in any other
                // vehicle.
                bool outOfFlatbed = !VEM.missionScenarioPeds[0].IsInVehicle() || VEM.missionScenarioPeds[0].CurrentVehicle != VEM.missionScenarioVehicles[0];
                bool nearPlayer = World.GetDistance(playerPed.Position, VEM.missionScenarioPeds[0].Position) <= RequiredEscortEscapeDistance;

                if (outOfFlatbed && nearPlayer)
                {
                    if (flatbedDriverHostileBlip == null || !flatbedDriverHostileBlip.Exists())
                    {
                        flatbedDriverHostileBlip = VEM.missionScenarioPeds[0].AddBlip();
                        flatbedDriverHostileBlip.Scale = 0.7f;
                        flatbedDriverHostileBlip.Color = BlipColor.Red;
                        flatbedDriverHostileBlip.Name = scriptLanguage == 0 ? "Flatbed driver" : "Kierowca lawety";
                    }
                }
                else if (flatbedDriverHostileBlip != null && flatbedDriverHostileBlip.Exists())
                {
                    flatbedDriverHostileBlip.Delete();
                    flatbedDriverHostileBlip = null;
                }
            }
            else if (flatbedDriverHostileBlip != null && flatbedDriverHostileBlip.Exists())
            {
                flatbedDriverHostileBlip.Delete();
                flatbedDriverHostileBlip = null;
            }

            // The escort driver and the gunner get blips whenever they are alive, with no distance
            // condition.
            if (VEM.missionScenarioPeds[1] != null && VEM.missionScenarioPeds[1].Exists() && !VEM.missionScenarioPeds[1].IsDead)
            {
                if (escortDriverBlip == null || !escortDriverBlip.Exists())
                {
                    escortDriverBlip = VEM.missionScenarioPeds[1].AddBlip();
                    escortDriverBlip.Scale = 0.65f;
                    escortDriverBlip.Color = BlipColor.Red;
                    escortDriverBlip.Name = scriptLanguage == 0 ? "Escort" : "Eskorta";
                }
            }
            else if (escortDriverBlip != null && escortDriverBlip.Exists())
            {
                escortDriverBlip.Delete();
                escortDriverBlip = null;
            }

            if (VEM.missionScenarioPeds[2] != null && VEM.missionScenarioPeds[2].Exists() && !VEM.missionScenarioPeds[2].IsDead)
            {
                if (escortPassengerBlip == null || !escortPassengerBlip.Exists())
                {
                    escortPassengerBlip = VEM.missionScenarioPeds[2].AddBlip();
                    escortPassengerBlip.Scale = 0.65f;
                    escortPassengerBlip.Color = BlipColor.Red;
                    escortPassengerBlip.Name = scriptLanguage == 0 ? "Escort gunner" : "Strzelec eskorty";
                }
            }
            else if (escortPassengerBlip != null && escortPassengerBlip.Exists())
            {
                escortPassengerBlip.Delete();
                escortPassengerBlip = null;
            }
        }

        /// <summary>
        /// Deletes whichever blips still exist and nulls all three fields, so
        /// EnsureHostileEscortBlips recreates them in a later hostile episode. ManageTransport
        /// calls this on every tick while the convoy is calm.
        /// </summary>
        private void RemoveHostileEscortBlips()
        {
            if (flatbedDriverHostileBlip != null && flatbedDriverHostileBlip.Exists())
                flatbedDriverHostileBlip.Delete();

            if (escortDriverBlip != null && escortDriverBlip.Exists())
                escortDriverBlip.Delete();

            if (escortPassengerBlip != null && escortPassengerBlip.Exists())
                escortPassengerBlip.Delete();

            flatbedDriverHostileBlip = null;
            escortDriverBlip = null;
            escortPassengerBlip = null;
        }

        /// <summary>
        /// Switches the flatbed driver to the aggressive style with full aggressiveness and a speed
        /// cap of 34. Each guard returns without setting flatbedDriverAggressive, so a driver who
        /// is on foot or in another vehicle is tried again on later provoked ticks.
        /// </summary>
        private void SetFlatbedDriverAggressiveDrive()
        {
            if (VEM.missionScenarioPeds[0] == null || !VEM.missionScenarioPeds[0].Exists() || VEM.missionScenarioPeds[0].IsDead)
                return;

            if (VEM.missionScenarioVehicles[0] == null || !VEM.missionScenarioVehicles[0].Exists())
                return;

            if (!VEM.missionScenarioPeds[0].IsInVehicle() || VEM.missionScenarioPeds[0].CurrentVehicle != VEM.missionScenarioVehicles[0])
                return;

            VEM.missionScenarioPeds[0].VehicleDrivingFlags = AggressiveFlatbedDrivingFlags;
            VEM.missionScenarioPeds[0].DrivingAggressiveness = 1f;
            VEM.missionScenarioPeds[0].MaxDrivingSpeed = 34f;
            flatbedDriverAggressive = true;

            if (!notifiedDriverFleeing)
            {
                notifiedDriverFleeing = true;

                if (VEM.debugMode)
                    GTA.UI.Notification.PostTicker(scriptLanguage == 0 ? "~y~Flatbed driver~w~: aggressive escape." : "~y~Kierowca lawety~w~: ucieczka agresywna.", false);
            }
        }

        /// <summary>
        /// Marks the driver as an enemy and gives him a shotgun, then gives him a drive-by task
        /// while he is in any vehicle and on-foot combat otherwise. It runs on the switch to the
        /// Overtaken stage and on each 1200 ms refresh while the player sits in the flatbed, so the
        /// weapon grant and the task are repeated each time.
        /// </summary>
        private void MakeFlatbedDriverAttackPlayer()
        {
            if (VEM.missionScenarioPeds[0] == null || !VEM.missionScenarioPeds[0].Exists() || VEM.missionScenarioPeds[0].IsDead)
                return;

            VEM.missionScenarioPeds[0].IsEnemy = true;
            VEM.missionScenarioPeds[0].Weapons.Give(WeaponHash.DoubleBarrelShotgun, 50, false, true);

            if (!notifiedDriverAttacking)
            {
                notifiedDriverAttacking = true;

                if (VEM.debugMode)
                    GTA.UI.Notification.PostTicker(scriptLanguage == 0 ? "~r~Flatbed driver~w~: attacking!" : "~r~Kierowca lawety~w~: atakuje!", false);
            }

            if (VEM.missionScenarioPeds[0].IsInVehicle())
                VEM.missionScenarioPeds[0].Task.VehicleShootAtPed(playerPed);
            else
                VEM.missionScenarioPeds[0].Task.Combat(playerPed);
        }

        /// <summary>
        /// Arms the living escort driver and gunner and turns them on the player from the escort
        /// vehicle: the driver chases, and the gunner shoots from his seat. Either one found on
        /// foot is sent back to his seat in the escort vehicle with an 8000 timeout. This runs on
        /// each attack refresh, so the tasks are re-issued every 1200 ms while the convoy is
        /// hostile.
        /// </summary>
        private void MakeEscortAttackPlayerFromVehicles()
        {
            bool escortDriverAlive = VEM.missionScenarioPeds[1] != null && VEM.missionScenarioPeds[1].Exists() && !VEM.missionScenarioPeds[1].IsDead;
            bool escortGunnerAlive = VEM.missionScenarioPeds[2] != null && VEM.missionScenarioPeds[2].Exists() && !VEM.missionScenarioPeds[2].IsDead;

            // The debug ticker fires once per episode, and only if at least one escort member is
            // alive.
            if (!notifiedEscortAttacking && (escortDriverAlive || escortGunnerAlive))
            {
                notifiedEscortAttacking = true;

                if (VEM.debugMode)
                    GTA.UI.Notification.PostTicker(scriptLanguage == 0 ? "~r~Escort~w~: attacking!" : "~r~Eskorta~w~: atakuje!", false);
            }

            if (escortDriverAlive)
            {
                VEM.missionScenarioPeds[1].IsEnemy = true;
                VEM.missionScenarioPeds[1].Weapons.Give(WeaponHash.MicroSMG, 250, false, false);
                VEM.missionScenarioPeds[1].Weapons.Give(WeaponHash.APPistol, 200, false, false);
                VEM.missionScenarioPeds[1].VehicleDrivingFlags = EscortAttackDrivingFlags;
                VEM.missionScenarioPeds[1].DrivingAggressiveness = 0.8f;
                VEM.missionScenarioPeds[1].MaxDrivingSpeed = 30f;

                if (VEM.missionScenarioPeds[1].IsInVehicle())
                {
                    VEM.missionScenarioPeds[1].Weapons.Select(WeaponHash.APPistol);
                    Function.Call(Hash.TASK_VEHICLE_CHASE, VEM.missionScenarioPeds[1], playerPed);
                }
                else if (VEM.missionScenarioVehicles[1] != null && VEM.missionScenarioVehicles[1].Exists())
                {
                    VEM.missionScenarioPeds[1].Task.EnterVehicle(VEM.missionScenarioVehicles[1], VehicleSeat.Driver, 8000, 2f);
                }
            }

            if (escortGunnerAlive)
            {
                VEM.missionScenarioPeds[2].IsEnemy = true;
                VEM.missionScenarioPeds[2].Weapons.Give(WeaponHash.MicroSMG, 250, false, false);
                VEM.missionScenarioPeds[2].Weapons.Give(WeaponHash.APPistol, 200, false, false);

                if (VEM.missionScenarioPeds[2].IsInVehicle())
                {
                    VEM.missionScenarioPeds[2].Weapons.Select(WeaponHash.APPistol);
                    VEM.missionScenarioPeds[2].Task.VehicleShootAtPed(playerPed);
                }
                else if (VEM.missionScenarioVehicles[1] != null && VEM.missionScenarioVehicles[1].Exists())
                {
                    VEM.missionScenarioPeds[2].Task.EnterVehicle(VEM.missionScenarioVehicles[1], VehicleSeat.Passenger, 8000, 2f);
                }
            }
        }

        /// <summary>
        /// Per-tick state machine. It first clears canDetachVehicle and handles the
        /// inactive-mission cleanup. For an active Transport mission with a target vehicle, it then
        /// runs the start, in-progress and overtaken stages. The stage blocks are separate ifs, so
        /// a stage set in one block is acted on by the next block in the same tick.
        /// </summary>
        private void ManageTransport()
        {
            canDetachVehicle = false;

            if (!VEM.missionActive)
            {
                // A mission that ends while the convoy is hostile gives both groups back their
                // neutral relationship, so mission peds of later missions do not attack.
                if (convoyHostile)
                {
                    VEM.PedRelatioshipGroup.SetRelationshipBetweenGroups(playerPed.RelationshipGroup, Relationship.Neutral, true);
                    playerPed.RelationshipGroup.SetRelationshipBetweenGroups(VEM.PedRelatioshipGroup, Relationship.Neutral, true);
                }
                currentStage = TransportStage.WaitingForMission;
                convoyHostile = false;
                flatbedDriverAggressive = false;
                nextHostileRefreshTime = 0;
                RemoveHostileEscortBlips();

                if (destinationBlip != null && destinationBlip.Exists())
                    destinationBlip.Delete();

                // Only the reference is dropped here; the flatbed entity itself is not deleted.
                VEM.missionScenarioVehicles[0] = null;
            }

            if (VEM.missionActive && VEM.missionLocation.Scenario == Location.ScenarioType.Transport && VEM.missionTargetVehicle != null)
            {
                // On failure StartTransport leaves the stage at WaitingForMission, so this call is
                // repeated on the next tick.
                if (currentStage == TransportStage.WaitingForMission)
                {
                    StartTransport();
                }

                // Blips follow convoyHostile on every tick, so calming the convoy removes them at
                // once.
                if (convoyHostile)
                    EnsureHostileEscortBlips();
                else
                    RemoveHostileEscortBlips();

                if (currentStage == TransportStage.TransportInProgress)
                {
                    // Script.Wait blocks this script for 3000 ms, pausing every other per-tick
                    // check. The flatbed is righted only if it is still upside down after the
                    // wait.
                    if(VEM.missionScenarioVehicles[0] != null && VEM.missionScenarioVehicles[0].IsUpsideDown)
                    {
                        Script.Wait(3000);
                        if(VEM.missionScenarioVehicles[0].IsUpsideDown)
                            VEM.missionScenarioVehicles[0].PlaceOnGround();
                    }

                    //Teleport target vehicle if blocked
                    if (VEM.missionScenarioPeds[0] != null && VEM.missionTargetVehicle != null && VEM.missionScenarioPeds[0].IsInVehicle() && VEM.missionScenarioPeds[0].CurrentVehicle == VEM.missionTargetVehicle)
                    {
                        // Applies only while the flatbed driver himself is driving the target
                        // after unloading. Below speed 1 the timer is started once. When
                        // Game.GameTime passes its Waiter, the car is moved 5.5 units along its
                        // forward vector and grounded, and the timer is disabled so a later stall
                        // starts a fresh wait.
                        if (VEM.missionTargetVehicle.Speed < 1)
                        {
                            if (!teleportTargetVehicleTimer.Enabled)
                                teleportTargetVehicleTimer.Start();

                            if (Game.GameTime > teleportTargetVehicleTimer.Waiter)
                            {
                                teleportTargetVehicleTimer.Enabled = false;
                                VEM.missionTargetVehicle.Position = VEM.missionTargetVehicle.Position + VEM.missionTargetVehicle.ForwardVector * 5.5f;
                                VEM.missionTargetVehicle.PlaceOnGround();

                            }
                        }
                        else teleportTargetVehicleTimer.Enabled = false;
                    }

                    // While the flatbed is within 100 units of the final position, every vehicle
                    // within 6 units of that spot is deleted on each tick, except the target, the
                    // flatbed and the player's current vehicle. This clears the parking space.
                    if (VEM.missionScenarioVehicles[0].IsInRange(destination.finalPosition, 100))
                    {
                        Vehicle[] vehs = World.GetNearbyVehicles(destination.finalPosition, 6.00f);

                        foreach (Vehicle veh in vehs)
                        {
                            if (veh != VEM.missionTargetVehicle && veh != VEM.missionScenarioVehicles[0] && (playerPed.IsInVehicle() ? veh != playerPed.CurrentVehicle : true))
                                veh.Delete();
                        }

                    }

                    // Arrival has three triggers: the target's front within 1 of finalPosition,
                    // the target itself within 1 of it, or the player more than 200 from the
                    // garage while the flatbed is within 15 of it. Example: with the player 250
                    // away and the flatbed parked 10 from garagePosition1, the stage ends even if
                    // the target is still on the flatbed.
                    if (World.GetDistance(VEM.missionTargetVehicle.FrontPosition, destination.finalPosition) < 1f || VEM.missionTargetVehicle.IsInRange(destination.finalPosition, 1) || (World.GetDistance(playerPed.Position, destination.garagePosition1) > 200 && VEM.missionScenarioVehicles[0].IsInRange(destination.garagePosition1, 15)))
                    {
                        currentStage = TransportStage.TransportArrivedToDestination;
                        // The arrived target is locked against entry, its engine is stopped and
                        // the driver door is closed.
                        VEM.missionTargetVehicle.LockStatus = VehicleLockStatus.CannotBeTriedToEnter;
                        VEM.missionTargetVehicle.IsEngineRunning = false;
                        VEM.missionTargetVehicle.Doors[VehicleDoorIndex.FrontLeftDoor].Close();
                    }

                    // The player sitting in the flatbed is enough on its own to turn the convoy
                    // hostile.
                    bool playerInFlatbed = (playerPed.IsInVehicle() && playerPed.CurrentVehicle == VEM.missionScenarioVehicles[0]);
                    // Evaluated on every in-progress tick, even when the convoy is already
                    // hostile, because it also decides whether the flatbed driver switches to
                    // aggressive driving.
                    bool provoked = IsTransportProvoked();

                    if (provoked || playerInFlatbed)
                        ActivateConvoyHostility();

                    if (convoyHostile)
                    {
                        if (provoked && !flatbedDriverAggressive)
                            SetFlatbedDriverAggressiveDrive();

                        // Attack tasks are refreshed at most every 1200 ms of game time rather
                        // than on every tick. The flatbed driver is told to attack only while the
                        // player sits in the flatbed.
                        if (Game.GameTime >= nextHostileRefreshTime)
                        {
                            if (playerInFlatbed)
                                MakeFlatbedDriverAttackPlayer();

                            MakeEscortAttackPlayerFromVehicles();
                            nextHostileRefreshTime = Game.GameTime + 1200;
                        }
                    }

                    // Sitting in the loaded flatbed hands the mission to the Overtaken stage. The
                    // driver's attack is issued at once instead of waiting for the refresh, and
                    // the debug destination blip is removed.
                    if (playerInFlatbed && VEM.missionTargetVehicle.IsAttachedTo(VEM.missionScenarioVehicles[0]))
                    {
                        currentStage = TransportStage.TransportOvertaken;
                        ActivateConvoyHostility();
                        MakeFlatbedDriverAttackPlayer();

                        if (destinationBlip != null && destinationBlip.Exists())
                            destinationBlip.Delete();
                    }


                    // Normal garage unloading, which runs only while the convoy is calm and the
                    // target is still attached.
                    if (!convoyHostile && VEM.missionTargetVehicle.IsAttachedTo(VEM.missionScenarioVehicles[0]))
                    {

                        // When the garage sequence reports progress 3, the driver gets a new
                        // sequence: walk to the unloading spot beside the bed, turn to the target
                        // and pause. The final heading for the walk is the flatbed heading minus
                        // 90; for example, 200 gives 110.
                        if (VEM.missionScenarioPeds[0].TaskSequenceProgress == 3)
                        {
                            float heading = VEM.missionScenarioVehicles[0].Heading;
                            heading -= 90;
                            if (heading > 360)
                                heading -= 360;

                            TaskSequence Sequence = new TaskSequence();
                            Sequence.AddTask.ClearAll();
                            // The unloading spot lies 2 units behind the flatbed's left-side
                            // position and 0.65 further to the left. The same expression is
                            // checked again in the next condition.
                            Sequence.AddTask.GoStraightTo(VEM.missionScenarioVehicles[0].LeftPosition + VEM.missionScenarioVehicles[0].ForwardVector * -2f + VEM.missionScenarioVehicles[0].RightVector * -0.65f, 7000, heading);
                            Sequence.AddTask.TurnTo(VEM.missionTargetVehicle, 1000);
                            Sequence.AddTask.Pause(1000);
                            Sequence.Close();
                            VEM.missionScenarioPeds[0].Task.PerformSequence(Sequence);
                            Sequence.Dispose();

                        }

                        // Unloading starts when the driver is within 3 units of that spot and the
                        // new sequence is at progress 2. After the detach, vehicles within 2 units
                        // of garagePosition2 are removed to make room for the target.
                        if (VEM.missionScenarioPeds[0].IsInRange(VEM.missionScenarioVehicles[0].LeftPosition + VEM.missionScenarioVehicles[0].ForwardVector * -2f + VEM.missionScenarioVehicles[0].RightVector * -0.65f, 3) && VEM.missionScenarioPeds[0].TaskSequenceProgress == 2)
                        {
                            DetachFromFlatbed(VEM.missionScenarioVehicles[0], VEM.missionTargetVehicle);
                            
                            foreach (var veh in World.GetNearbyVehicles(destination.garagePosition2, 2))
                            {
                                if (veh != VEM.missionTargetVehicle && veh != VEM.missionScenarioVehicles[0] && (playerPed.IsInVehicle() ? veh != playerPed.CurrentVehicle : true))
                                    veh.Delete();
                            }

                            // The detached target is moved onto the garage spot. Once it is
                            // detached, IsAttachedTo is false on later ticks, so this unloading
                            // block runs only once.
                            VEM.missionTargetVehicle.Position = destination.garagePosition2;
                            VEM.missionTargetVehicle.Heading = destination.heading2;
                            VEM.missionTargetVehicle.PlaceOnGround();

                            // The driver is warped into the target, drives it to finalPosition in
                            // the fast style, gets out, re-enters the flatbed and cruises away.
                            // The arrival check above then detects the target at finalPosition.
                            TaskSequence Sequence = new TaskSequence();
                            Sequence.AddTask.ClearAll();
                            Sequence.AddTask.WarpIntoVehicle(VEM.missionTargetVehicle, VehicleSeat.Driver);
                            Sequence.AddTask.Pause(550);
                            Sequence.AddTask.DriveTo(VEM.missionTargetVehicle, destination.finalPosition, 15, FastTransportDrivingFlags, 4);
                            Sequence.AddTask.LeaveVehicle();
                            Sequence.AddTask.EnterVehicle(VEM.missionScenarioVehicles[0], VehicleSeat.Driver);
                            Sequence.AddTask.CruiseWithVehicle(VEM.missionScenarioVehicles[0], 9, FastTransportDrivingFlags);
                            Sequence.Close();
                            VEM.missionScenarioPeds[0].Task.PerformSequence(Sequence);
                            Sequence.Dispose();
                        }
                    }
                }

                // The Overtaken stage acts only while the target stays attached to the flatbed.
                if (currentStage == TransportStage.TransportOvertaken)
                {
                    if (VEM.missionTargetVehicle.IsAttachedTo(VEM.missionScenarioVehicles[0]))
                    {
                        // If the original driver has regained the flatbed's driver seat, the
                        // convoy calms down, returns to the in-progress stage and is sent back to
                        // the garage.
                        if (VEM.missionScenarioVehicles[0].Driver != null && VEM.missionScenarioVehicles[0].Driver == VEM.missionScenarioPeds[0])
                        {
                            currentStage = TransportStage.TransportInProgress;
                            ContinueEscort();

                            // He is sent to the garage again with the same sequence as at the
                            // start, so the unloading there still waits for progress 3.
                            TaskSequence Sequence = new TaskSequence();
                            Sequence.AddTask.ClearAll();
                            Sequence.AddTask.DriveTo(VEM.missionScenarioVehicles[0], destination.garagePosition1, 15, FastTransportDrivingFlags, 13);
                            Sequence.AddTask.LeaveVehicle();
                            Sequence.AddTask.Pause(100);
                            Sequence.AddTask.Pause(100);
                            Sequence.Close();
                            VEM.missionScenarioPeds[0].Task.PerformSequence(Sequence);
                            Sequence.Dispose();
                        }

                        // Unloading by the player is offered only while he sits in the flatbed,
                        // the pursuit is lost, the flatbed is stopped (speed below 0.2) on all
                        // wheels, and there is room behind it. The canDetachVehicle value set here
                        // is read by OnTick later in the same tick.
                        if (playerPed.IsInVehicle() && playerPed.CurrentVehicle == VEM.missionScenarioVehicles[0])
                        {
                            // The subtitle lasts 100 ms and is shown again on each tick while any
                            // living scenario ped is within 150 units.
                            if (!HasPlayerEscapedTransportPursuit())
                            {
                                canDetachVehicle = false;
                                GTA.UI.Screen.ShowSubtitle(scriptLanguage == 0 ? "Lose the pursuit before unloading." : "Zgub pościg przed rozładunkiem.", 100);
                            }
                            //Check position behind flatbed
                            else if (VEM.missionScenarioVehicles[0].Speed < 0.2f && VEM.missionScenarioVehicles[0].IsOnAllWheels)
                            {
                                // The target is tested at a point 9.7 units behind the flatbed,
                                // while IsPositionFree checks a 2.75 radius around the point 10
                                // units behind; both must pass.
                                Vector3 p = VEM.missionScenarioVehicles[0].Position + VEM.missionScenarioVehicles[0].ForwardVector * -9.7f;

                                if (Function.Call<bool>((Hash)5905078611851256334, VEM.missionTargetVehicle, p.X, p.Y, p.Z, VEM.missionTargetVehicle.Rotation.X, VEM.missionTargetVehicle.Rotation.Y, VEM.missionTargetVehicle.Rotation.Z, 2, 1) && IsPositionFree(VEM.missionScenarioVehicles[0]))
                                {
                                    canDetachVehicle = true;
                                    GTA.UI.Screen.ShowHelpTextThisFrame(scriptLanguage == 0 ? "Press ~INPUT_VEH_HORN~ to unload vehicle from the flatbed." : "Naciśnij ~INPUT_VEH_HORN~, aby rozładować lawetę.", true);
                                }
                                else
                                {
                                    canDetachVehicle = false;
                                    GTA.UI.Screen.ShowHelpTextThisFrame(scriptLanguage == 0 ? "Not enough space behind the flatbed." : "Zbyt mało miejsca, aby rozładować lawetę.", false);
                                }
                            }
                            else GTA.UI.Screen.ShowSubtitle((scriptLanguage == 0 ? "Stop the flatbed to unload the ~y~" : "Zatrzymaj się, aby rozładować ~y~") + VEM.missionTargetVehicle.LocalizedName + "~w~.", 100);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Calms the convoy after the driver retakes the flatbed. It clears all hostility flags and
        /// blips, restores neutral relationships in both directions, and reassigns the escort. The
        /// escort mission follows missionScenarioPeds[0], so that slot must hold the flatbed
        /// driver.
        /// </summary>
        public void ContinueEscort()
        {
            convoyHostile = false;
            flatbedDriverAggressive = false;
            nextHostileRefreshTime = 0;
            notifiedDriverFleeing = false;
            notifiedDriverAttacking = false;
            notifiedEscortAttacking = false;
            RemoveHostileEscortBlips();

            VEM.PedRelatioshipGroup.SetRelationshipBetweenGroups(playerPed.RelationshipGroup, Relationship.Neutral, true);
            playerPed.RelationshipGroup.SetRelationshipBetweenGroups(VEM.PedRelatioshipGroup, Relationship.Neutral, true);

            // The damage the player did before is forgotten, so IsTransportProvoked does not turn
            // the convoy hostile again on the next tick.
            Function.Call(Hash.CLEAR_ENTITY_LAST_DAMAGE_ENTITY, VEM.missionScenarioVehicles[0]);
            if (VEM.missionScenarioVehicles[1] != null)
                Function.Call(Hash.CLEAR_ENTITY_LAST_DAMAGE_ENTITY, VEM.missionScenarioVehicles[1]);

            if (VEM.missionScenarioPeds[1] != null && VEM.missionScenarioPeds[1].Exists())
            {
                VEM.missionScenarioPeds[1].IsEnemy = false;

                TaskSequence Sequence = new TaskSequence();
                Sequence.AddTask.ClearAll();

                // The escort driver resumes following the flatbed driver in the escort vehicle
                // only if he is within 12 units of it and its driver seat is empty or already his.
                // The values 38 and 14 are passed to the escort-rear mission.
                if (VEM.missionScenarioVehicles[1] != null && VEM.missionScenarioPeds[1].IsInRange(VEM.missionScenarioVehicles[1].Position, 12) && (VEM.missionScenarioVehicles[1].Driver == null || VEM.missionScenarioVehicles[1].Driver == VEM.missionScenarioPeds[1]))
                    Sequence.AddTask.StartVehicleMission(VEM.missionScenarioVehicles[1], VEM.missionScenarioPeds[0], VehicleMissionType.EscortRear, 38f, EscortRearDrivingFlags, 14f, -1f);
                else
                {
                    // Otherwise he takes the vehicle that GetEmptyVehicle returns near him, or, if
                    // there is none, goes to the escort vehicle and enters any seat with timeout
                    // -1.
                    if (GetEmptyVehicle(VEM.missionScenarioPeds[1]) != null)
                        Sequence.AddTask.StartVehicleMission(GetEmptyVehicle(VEM.missionScenarioPeds[1]), VEM.missionScenarioPeds[0], VehicleMissionType.EscortRear, 38f, EscortRearDrivingFlags, 14f, -1f);
                    else if (VEM.missionScenarioVehicles[1] != null)
                        Sequence.AddTask.EnterVehicle(VEM.missionScenarioVehicles[1], VehicleSeat.Any, -1, 10f);
                }

                Sequence.Close();
                VEM.missionScenarioPeds[1].Task.PerformSequence(Sequence);
                Sequence.Dispose();

            }

            // The gunner is sent to the escort vehicle's passenger seat and gets no escort mission
            // of his own.
            if (VEM.missionScenarioPeds[2] != null && VEM.missionScenarioPeds[2].Exists())
            {
                VEM.missionScenarioPeds[2].IsEnemy = false;

                TaskSequence Sequence = new TaskSequence();
                Sequence.AddTask.ClearAll();
                Sequence.AddTask.EnterVehicle(VEM.missionScenarioVehicles[1], VehicleSeat.Passenger, -1, 10f);
                Sequence.Close();
                VEM.missionScenarioPeds[2].Task.PerformSequence(Sequence);
                Sequence.Dispose();
            }
        }

        /// <summary>
        /// Nudges the flatbed 1.2 units to its right, then compares road travel distances from its
        /// front and its rear to garagePosition1, and turns it around when the rear is closer.
        /// Example: heading 270 becomes 450, which wraps to 90.
        /// </summary>
        private void GetFlatbedHeading()
        {
            Vehicle flatbed = VEM.missionScenarioVehicles[0];
            flatbed.Position = flatbed.Position + VEM.missionScenarioVehicles[0].RightVector * 1.2f;

            if(World.CalculateTravelDistance(VEM.missionScenarioVehicles[0].FrontPosition, destination.garagePosition1) > World.CalculateTravelDistance(VEM.missionScenarioVehicles[0].RearPosition, destination.garagePosition1))
            {

                float heading = VEM.missionScenarioVehicles[0].Heading;
                heading += 180;
                if (heading > 360)
                    heading -= 360;

                VEM.missionScenarioVehicles[0].Heading = heading;
            }
        }

        /// <summary>
        /// Scans vehicles within 40 units of the ped and returns the last one in the list that is
        /// neither the flatbed nor the target and passes the player-vehicle condition, or null when
        /// none does. When the player's CurrentVehicle is set but he does not count as in a
        /// vehicle, no vehicle passes.
        /// </summary>
        private Vehicle GetEmptyVehicle(Ped ped)
        {

            Vehicle result = null;

            foreach(Vehicle veh in World.GetNearbyVehicles(ped.Position, 40))
            {
                if (veh != VEM.missionScenarioVehicles[0] && veh != VEM.missionTargetVehicle && (playerPed.CurrentVehicle == null || playerPed.IsInVehicle() && veh != playerPed.CurrentVehicle))
                {
                    result = veh;
                }
            }

            return result;
        }

        /// <summary>
        /// Candidate destinations; inside this class only GetDestination reads the list.
        /// </summary>
        public static List<TransportDestination> DestinationList = new List<TransportDestination>();

        /// <summary>
        /// Builds the convoy for a new mission. It waits for the target, resets the hostility
        /// flags, removes nearby flatbeds, and spawns a persistent flatbed 9 units ahead of the
        /// target with the target's heading, plus a driver. It then attaches the target, picks a
        /// destination and starts the garage run. The yields and waits inside run within the tick
        /// that calls it.
        /// </summary>
        private void StartTransport()
        {
            while (VEM.missionTargetVehicle == null)
                Script.Yield();

            convoyHostile = false;
            flatbedDriverAggressive = false;
            nextHostileRefreshTime = 0;
            notifiedDriverFleeing = false;
            notifiedDriverAttacking = false;
            notifiedEscortAttacking = false;

            // Each of the three passes deletes the flatbed closest to the target within 50 units,
            // so up to three existing flatbeds are cleared before spawning.
            for (int i = 0; i < 3; i++)
            {
                Vehicle veh = World.GetClosestVehicle(VEM.missionTargetVehicle.Position, 50, new Model(VehicleHash.Flatbed));

                if (veh != null)
                    veh.Delete();
            }

            // Set before spawning so that ManageTransport's later blocks act on this same tick; it
            // is reverted below if the model never loads.
            currentStage = TransportStage.TransportInProgress;
            Model vehModel = new Model(VehicleHash.Flatbed);
            vehModel.Request();
            int loadAttempts = 0;

            // Waits at most 100 yields for the model. If it has not loaded, no flatbed is spawned
            // and the stage goes back to WaitingForMission, so the next tick tries again.
            while (!vehModel.IsLoaded && loadAttempts < 100)
            {
                Script.Yield();
                loadAttempts++;
            }

            if (!vehModel.IsLoaded)
            {
                GTA.UI.Notification.PostTicker("~r~Błąd: Nie można załadować modelu lawety.", false);
                currentStage = TransportStage.WaitingForMission;
                return;
            }
            

            if (VEM.missionScenarioVehicles[0] != null)
                VEM.missionScenarioVehicles[0].Delete();

            VEM.missionScenarioVehicles[0] = World.CreateVehicle(vehModel, VEM.missionTargetVehicle.Position + VEM.missionTargetVehicle.ForwardVector * 9f, VEM.missionTargetVehicle.Heading);
            VEM.missionScenarioVehicles[0].IsPersistent = true;
            vehModel.MarkAsNoLongerNeeded();


            // Uses the same bounded 100-yield wait as the flatbed model.
            Model driverModel = new Model(-261389155);
            driverModel.Request();
            loadAttempts = 0;

            while (!driverModel.IsLoaded && loadAttempts < 100)
            {
                Script.Yield();
                loadAttempts++;
            }

            if (VEM.missionScenarioVehicles[0].Driver != null)
                VEM.missionScenarioVehicles[0].Driver.Delete();

            // The driver is created somewhere around the flatbed and then put straight into its
            // driver seat. Persistence keeps him in the world, and
            // KeepTaskWhenMarkedAsNoLongerNeeded keeps his task if he is later marked as no longer
            // needed.
            VEM.missionScenarioPeds[0] = World.CreatePed(driverModel, VEM.missionScenarioVehicles[0].Position.Around(20f));
            VEM.missionScenarioPeds[0].SetIntoVehicle(VEM.missionScenarioVehicles[0], VehicleSeat.Driver);
            VEM.missionScenarioPeds[0].IsPersistent = true;
            VEM.missionScenarioPeds[0].KeepTaskWhenMarkedAsNoLongerNeeded = true;

            Function.Call((Hash)3721677036434903180, VEM.missionScenarioPeds[0], false);
            VEM.missionScenarioPeds[0].Weapons.Give(WeaponHash.DoubleBarrelShotgun, 24, false, true);
            Function.Call(unchecked((Hash)(-8011317278223950487)), VEM.missionScenarioPeds[0], true);


            Function.Call((Hash)8116279360099375049, VEM.missionScenarioPeds[0], 0, 0);

            driverModel.MarkAsNoLongerNeeded();

            // Order matters here. GetDestination measures from the flatbed's spawn point, and
            // GetFlatbedHeading needs the chosen destination, so the destination is picked before
            // the flatbed is placed on the street and turned.
            AttachToFlatbed(VEM.missionScenarioVehicles[0], VEM.missionTargetVehicle);
            destination = GetDestination();
            VEM.PlaceVehicleOnStreet(VEM.missionScenarioVehicles[0].Position, VEM.missionScenarioVehicles[0]);
            GetFlatbedHeading();

            TaskSequence Sequence = new TaskSequence();
            Sequence.AddTask.ClearAll();
            // Garage run. ManageTransport watches this sequence's progress to start unloading, and
            // the Overtaken stage re-issues an identical sequence.
            Sequence.AddTask.DriveTo(VEM.missionScenarioVehicles[0], destination.garagePosition1, 15, FastTransportDrivingFlags, 13);
            Sequence.AddTask.LeaveVehicle();
            Sequence.AddTask.Pause(100);
            Sequence.AddTask.Pause(100);
            Sequence.Close();
            VEM.missionScenarioPeds[0].Task.PerformSequence(Sequence);
            Sequence.Dispose();

            // The destination blip exists only in debug mode; ManageTransport, the Overtaken
            // switch and OnAbort delete it.
            if (VEM.debugMode)
            {
                destinationBlip = World.CreateBlip(destination.finalPosition);
                Function.Call(Hash.SET_BLIP_SPRITE, destinationBlip, 830);
                Function.Call(Hash.SET_BLIP_COLOUR, destinationBlip, 66);
                destinationBlip.Scale = 0.75f;
                destinationBlip.Alpha = 245;
                destinationBlip.Name = "Transport destination";
            }
        }

        /// <summary>
        /// Keeps the destinations whose garagePosition1 is more than 1000 road-distance units from
        /// the current flatbed position and picks one of them at random. In debug mode a ticker
        /// reports when none qualify.
        /// </summary>
        public TransportDestination GetDestination()
        {
            List<TransportDestination> tmpList = new List<TransportDestination>();

            for (int i = 0; i < DestinationList.Count; i++)
            {
                if(World.CalculateTravelDistance(VEM.missionScenarioVehicles[0].Position, DestinationList[i].garagePosition1) > 1000)
                {
                    tmpList.Add(DestinationList[i]);
                }
            }

            if (tmpList.Count == 0 && VEM.debugMode)
                GTA.UI.Notification.PostTicker("~r~No destination", false);

            return tmpList[RND.Next(tmpList.Count)];
        }

        /// <summary>
        /// Attaches the vehicle at local offset (0, -2.1, 0.77), which is 2.1 units toward the
        /// flatbed's rear and 0.77 up, with zero relative rotation, then copies the world rotation.
        /// After a 100 ms wait, collision is enabled and the vehicle is locked against entry
        /// attempts while it is loaded.
        /// </summary>
        private void AttachToFlatbed(Vehicle flatbed, Vehicle veh)
        {
            Vector3 v = new Vector3(0.0f, -2.1f, 0.770f);
            veh.AttachTo(flatbed, v, new Vector3(0, 0, 0));
            veh.Rotation = flatbed.Rotation;

            Script.Wait(100);
            veh.IsCollisionEnabled = true;
            veh.LockStatus = VehicleLockStatus.CannotBeTriedToEnter;

        }

        /// <summary>
        /// Unloads the vehicle onto the ground 10 units behind the flatbed, facing the flatbed's
        /// heading. Clearing canDetachVehicle first means a held horn unloads only once. Nothing
        /// happens if the vehicle is not attached to this flatbed.
        /// </summary>
        private void DetachFromFlatbed(Vehicle flatbed, Vehicle veh)
        {
            canDetachVehicle = false;

            // Saved before the waits and freezes so the flatbed can be put back exactly where it
            // stood.
            Vector3 v = flatbed.Position;
            if (veh.IsAttachedTo(flatbed))
            {
                // When the player is within 50 units and the flatbed is on screen, the screen
                // fades out and the game clock advances 10 minutes. Example: 23:55 becomes 00:05,
                // and 14:30 becomes 14:40.
                if (VEM.missionActive && playerPed.IsInRange(flatbed.Position, 50) && flatbed.IsOnScreen)
                {
                    GTA.UI.Screen.FadeOut(500);
                    Script.Wait(500);

                    int hour = Function.Call<int>(Hash.GET_CLOCK_HOURS);
                    int minute = Function.Call<int>(Hash.GET_CLOCK_MINUTES);
                    int seconds = Function.Call<int>(Hash.GET_CLOCK_SECONDS);

                    minute = minute + 10;
                    if (minute >= 60)
                    {
                        minute = minute - 60;
                        hour++;

                        if (hour >= 24)
                            hour = hour - 24;
                    }

                    Function.Call(Hash.SET_CLOCK_TIME, hour, minute, seconds);
                }

                // The flatbed is stopped, then the script waits 450 ms before unlocking and
                // detaching the vehicle.
                flatbed.Speed = 0;
                Script.Wait(450);
                veh.IsPositionFrozen = false;
                veh.LockStatus = VehicleLockStatus.Unlocked;
                veh.Detach();
                // The flatbed is frozen while the detached vehicle is placed behind it, then
                // unfrozen and reset to its saved position.
                flatbed.IsPositionFrozen = true;
                veh.Position = flatbed.Position + flatbed.ForwardVector * -10f;
                veh.Heading = flatbed.Heading;
                veh.PlaceOnGround();
                flatbed.IsPositionFrozen = false;
                flatbed.Position = v;
                Script.Wait(350);

                // Fades back in whenever the screen is faded out, which covers the fade started
                // above.
                if (GTA.UI.Screen.IsFadedOut)
                    GTA.UI.Screen.FadeIn(500);
            }
        }

        /// <summary>
        /// True when no ped and no vehicle lies within 2.75 units of the point 10 units behind the
        /// vehicle, the same spot DetachFromFlatbed drops the unloaded vehicle on.
        /// </summary>
        private bool IsPositionFree(Vehicle veh)
        {
            Vector3 p = veh.Position + veh.ForwardVector * -10f;

            if (World.GetClosestPed(p, 2.75f) != null || World.GetClosestVehicle(p, 2.75f) != null) return false;
            else return true;
        }

        /// <summary>
        /// When the script is aborted, removes its blips and sets both relationship directions back
        /// to Neutral.
        /// </summary>
        private void OnAbort(object sender, EventArgs e)
        {
            RemoveHostileEscortBlips();

            if (destinationBlip != null && destinationBlip.Exists())
                destinationBlip.Delete();

            VEM.PedRelatioshipGroup.SetRelationshipBetweenGroups(playerPed.RelationshipGroup, Relationship.Neutral, true);
            playerPed.RelationshipGroup.SetRelationshipBetweenGroups(VEM.PedRelatioshipGroup, Relationship.Neutral, true);
        }

        /// <summary>
        /// Built-in destinations in the layout the X-key recorder writes: three position and
        /// heading pairs in recording order.
        /// </summary>
        public static TransportDestination h2327 = new TransportDestination(new Vector3(-665.3294f, 918.8383f, 229.5119f), 66.7989f, new Vector3(-670.1848f, 911.4848f, 229.5699f), 140.3859f, new Vector3(-677.5109f, 902.4007f, 229.9028f), 145.9832f);
        public static TransportDestination h7878 = new TransportDestination(new Vector3(174.2345f, 494.2673f, 141.9584f), 98.78344f, new Vector3(176.5806f, 486.3567f, 141.7051f), 174.7915f, new Vector3(174.1161f, 470.9409f, 141.24f), 168.9523f);
        public static TransportDestination u5366 = new TransportDestination(new Vector3(1206.697f, -3094.248f, 5.134184f), 271.2057f, new Vector3(1204.827f, -3100.742f, 5.211198f), 180.1016f, new Vector3(1204.399f, -3116.489f, 4.873025f), 179.0058f);
        public static TransportDestination r0880 = new TransportDestination(new Vector3(-442.8849f, -2158.117f, 9.672049f), 269.6051f, new Vector3(-440.0495f, -2165.994f, 9.650384f), 180.9439f, new Vector3(-440.2519f, -2179.369f, 9.668233f), 180.1577f);
        public static TransportDestination v5824 = new TransportDestination(new Vector3(444.4395f, -1021.612f, 28.65462f), 272.3987f, new Vector3(447.5396f, -1014.71f, 27.86894f), 0.388058f, new Vector3(447.2198f, -996.1489f, 25.10859f), 0.7994955f);
        public static TransportDestination a8667 = new TransportDestination(new Vector3(1346.23f, -567.0222f, 73.65831f), 246.8849f, new Vector3(1349.855f, -560.8878f, 73.54386f), 337.2252f, new Vector3(1358.479f, -541.6906f, 73.10722f), 337.7765f);
        public static TransportDestination r6265 = new TransportDestination(new Vector3(-1077.023f, 366.5898f, 67.96555f), 357.5399f, new Vector3(-1085.042f, 369.3341f, 67.98452f), 87.23286f, new Vector3(-1102.973f, 366.5427f, 68.13563f), 142.6325f);
        public static TransportDestination g4634 = new TransportDestination(new Vector3(-899.8842f, 24.25383f, 45.4533f), 233.5607f, new Vector3(-903.1124f, 18.56307f, 45.55725f), 113.22f, new Vector3(-919.094f, 9.521621f, 47.05365f), 112.4642f);
        public static TransportDestination o0688 = new TransportDestination(new Vector3(-1658.181f, -466.8685f, 38.16128f), 321.0543f, new Vector3(-1662.561f, -458.4027f, 38.18828f), 48.85303f, new Vector3(-1679.154f, -444.8448f, 39.10773f), 47.86865f);
        public static TransportDestination c6687 = new TransportDestination(new Vector3(-1506.809f, 51.56537f, 54.27766f), 284.6479f, new Vector3(-1504.389f, 45.00343f, 54.22998f), 175.3505f, new Vector3(-1505.627f, 23.40629f, 55.5951f), 177.1552f);
        public static TransportDestination d1755 = new TransportDestination(new Vector3(-1487.884f, 54.49266f, 53.35447f), 278.1534f, new Vector3(-1485.863f, 50.23948f, 53.24881f), 182.4032f, new Vector3(-1489.53f, 29.91438f, 54.04077f), 168.3661f);
        public static TransportDestination s6172 = new TransportDestination(new Vector3(497.6485f, -1019.108f, 27.35963f), 177.4122f, new Vector3(492.7766f, -1020.292f, 27.42228f), 91.7688f, new Vector3(472.1472f, -1022.613f, 27.48384f), 96.2916f);
        public static TransportDestination r8127 = new TransportDestination(new Vector3(506.1384f, -1307.585f, 28.65883f), 200.5613f, new Vector3(499.3627f, -1310.034f, 28.55573f), 118.1474f, new Vector3(487.5715f, -1314.345f, 28.57443f), 115.819f);
        public static TransportDestination w0488 = new TransportDestination(new Vector3(425.5187f, -1657.869f, 28.54833f), 142.5093f, new Vector3(419.7338f, -1656.224f, 28.606f), 52.54911f, new Vector3(398.9821f, -1634.091f, 28.62306f), 50.09753f);
        public static TransportDestination v7474 = new TransportDestination(new Vector3(104.4693f, -1946.709f, 20.12883f), 229.9071f, new Vector3(99.48273f, -1954.046f, 20.02734f), 145.6587f, new Vector3(85.94485f, -1971.05f, 20.10075f), 140.6516f);
        public static TransportDestination o8614 = new TransportDestination(new Vector3(-700.8645f, -1413.157f, 4.333959f), 234.5758f, new Vector3(-703.2507f, -1422.219f, 4.333085f), 151.9562f, new Vector3(-741.5812f, -1503.25f, 4.334418f), 165.0474f);
        public static TransportDestination i2445 = new TransportDestination(new Vector3(956.45f, -1813.557f, 30.60699f), 173.1347f, new Vector3(963.2444f, -1815.286f, 30.41f), 262.76f, new Vector3(975.5116f, -1828.036f, 30.50972f), 202.8832f);

    }
}
