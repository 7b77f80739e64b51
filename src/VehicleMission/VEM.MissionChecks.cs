/*
 * Runs the per-tick mission checks for a vehicle-theft mission and sets up the scenario peds' and
 * vehicles' behaviour. CheckIfPlayerFoundTargetCar is the entry point: it first checks the fail
 * and end conditions, then, once the scenario has started, checks target discovery, entry into the
 * target car, respray, ped reactions and the pursuit. It also shows or hides blips depending on
 * what the player is driving. All methods share state on the VEM partial class: the mission flags,
 * blips, target vehicle and the scenario ped and vehicle arrays. Helpers here snap positions to
 * road nodes, tune a spawned vehicle and re-issue the looping drive and parking task sequences.
 */
using iFruitAddon2;
using System;
using System.Linq;
using System.Threading.Tasks;
using GTA;
using static VehicleMission.VEM;
using GTA.Math;
using GTA.UI;
using GTA.Graphics;
using GTA.Native;

namespace VehicleMission
{
    public partial class VEM : Script
    {
        #region OtherContact
        /// <summary>
        /// Re-issues the Drive scenario loop for the first scenario ped. The loop drives the target
        /// vehicle to a street point 100–199 m away, drives back to driveScenarioLocation, then
        /// pauses. Each call replaces both marker blips, so the destination changes on every
        /// restart.
        /// </summary>
        private void RestartDriveSequence()
        {
            //Check if mission has drive scenario type
            if (missionLocation.Scenario != Location.ScenarioType.Drive) return;

            //Check for errors
            if (missionScenarioPeds[0] == null) return;
            // Exists and IsDead are checked separately because a non-null handle can refer to an
            // entity the game has already removed.
            if (!missionScenarioPeds[0].Exists()) return;
            if (missionScenarioPeds[0].IsDead) return;
            // Returns while the ped's current sequence reports progress below 2, so a new loop is
            // only issued once the running one has advanced at least that far.
            if (missionScenarioPeds[0].TaskSequenceProgress < 2) return;

            //Create new drive loc
            if (driveLocBlip != null)
                driveLocBlip.Delete();

            // The blip is only a stored position used as the DriveTo target. It stays invisible
            // (alpha 0) unless debugMode is on.
            driveLocBlip = World.CreateBlip(driveScenarioLocation);
            driveLocBlip.Color = (BlipColor)51;
            driveLocBlip.Sprite = BlipSprite.Number1;
            driveLocBlip.Scale = 0.6f;
            if (!debugMode)
                driveLocBlip.Alpha = 0;

            //Create new destination loc
            if (missionDestinationBlip != null)
                missionDestinationBlip.Delete();

            // RND.Next(100, 200) gives a radius of 100–199. If no road node is found near the
            // offset point, GetNextPositionOnStreet returns driveScenarioLocation itself, and the
            // first leg of the loop has no distance to drive.
            missionDestinationBlip = World.CreateBlip(GetNextPositionOnStreet(driveScenarioLocation, RND.Next(100, 200)));
            missionDestinationBlip.Color = (BlipColor)41;
            missionDestinationBlip.Sprite = BlipSprite.Number2;
            missionDestinationBlip.Scale = 0.6f;
            if (!debugMode)
                missionDestinationBlip.Alpha = 0;

            //Create Sequence
            TaskSequence sequence = new TaskSequence();
            // ClearAll comes first so that whatever the ped was doing is dropped before the two
            // drive legs start.
            sequence.AddTask.ClearAll();
            sequence.AddTask.DriveTo(missionTargetVehicle, missionDestinationBlip.Position, 20f, (VehicleDrivingFlags)DrivingStyle.Normal, 13f);
            sequence.AddTask.DriveTo(missionTargetVehicle, driveScenarioLocation, 20f, (VehicleDrivingFlags)DrivingStyle.Normal, 13f);
            sequence.AddTask.Pause(1);
            // The sequence must be closed before it is handed to the ped. It is disposed right
            // after PerformSequence, once the ped has been given it.
            sequence.Close();
            missionScenarioPeds[0].Task.PerformSequence(sequence);
            sequence.Dispose();
        }
        /// <summary>
        /// Re-issues the Parking scenario routine for the first scenario ped: walk to a spot near
        /// the target vehicle, play three smoking animations, use the phone, then pause. It also
        /// requires the target vehicle to exist, because the walk destination is derived from its
        /// position.
        /// </summary>
        private void RestartParkingSequence()
        {
            //Check if mission has parking scenario type
            if (missionLocation.Scenario != Location.ScenarioType.Parking) return;

            //Check for errors
            if (missionScenarioPeds[0] == null) return;
            if (!missionScenarioPeds[0].Exists()) return;
            if (missionScenarioPeds[0].IsDead) return;
            if (missionTargetVehicle == null) return;
            if (!missionTargetVehicle.Exists()) return;
            // Returns while the current sequence reports progress below 5, so the routine only
            // restarts once the ped has advanced that far.
            if (missionScenarioPeds[0].TaskSequenceProgress < 5) return;

            //Create Sequence
            TaskSequence sequence = new TaskSequence();
            sequence.AddTask.ClearAll();
            // The ped walks over the navmesh to a point GetCoordsInDistance derives at 2.8 from
            // the vehicle's position, not to the vehicle itself.
            sequence.AddTask.FollowNavMeshTo(GetCoordsInDistance(missionTargetVehicle.Position, 2.8f));
            sequence.AddTask.PlayAnimation("amb@world_human_aa_smoke@male@base", "base");
            sequence.AddTask.PlayAnimation("amb@world_human_aa_smoke@male@idle_a", "idle_a");
            sequence.AddTask.PlayAnimation("amb@world_human_aa_smoke@male@idle_a", "idle_c");
            // The phone is used for a random 2500–3499 ms, so repeated loops don't line up
            // exactly.
            sequence.AddTask.UseMobilePhone(RND.Next(2500,3500));
            sequence.AddTask.Pause(500);
            sequence.Close();
            missionScenarioPeds[0].Task.PerformSequence(sequence);
            sequence.Dispose();
        }
        #endregion

        /// <summary>
        /// Offsets pos with GetCoordsInDistance and snaps the result to the closest vehicle node.
        /// If the native finds no node, the original pos is returned rather than the offset point.
        /// </summary>
        public Vector3 GetNextPositionOnStreet(Vector3 pos, int radius)
        {
            OutputArgument outArgs = new OutputArgument();
            Vector3 near = GetCoordsInDistance(pos, radius);
            // The node position is written into outArgs and is only valid when the returned bool
            // is true.
            bool found = Function.Call<bool>(Hash.GET_CLOSEST_VEHICLE_NODE, near.X, near.Y, near.Z, outArgs, 1, 3f, 0);
            if (found)
            {
                return outArgs.GetResult<Vector3>();
            }
            else
                return pos;
        }

        /// <summary>
        /// Moves veh onto the closest vehicle node to desiredPos and aligns it with that node's
        /// heading. The method is static, so it touches no mission state.
        /// </summary>
        public static void PlaceVehicleOnStreet(Vector3 desiredPos, Vehicle veh)
        {
            OutputArgument outArgs = new OutputArgument();
            OutputArgument outArgs1 = new OutputArgument();
            bool found = Function.Call<bool>(Hash.GET_CLOSEST_VEHICLE_NODE_WITH_HEADING, desiredPos.X, desiredPos.Y, desiredPos.Z, outArgs, outArgs1, 1, 3, 0);
            if (found)
            {
                veh.Position = outArgs.GetResult<Vector3>();
                veh.Heading = outArgs1.GetResult<float>();
            }
            else
            {
                // With no node found, the vehicle goes exactly to desiredPos and keeps its current
                // heading.
                veh.Position = desiredPos;
            }
        }
        /// <summary>
        /// In the Parking scenario, hides the target car among parked traffic. It picks an empty,
        /// off-screen, non-mission car or bike near driveScenarioLocation, moves the target into
        /// its place and deletes it. If no spot has been used after more than 5000 counted passes,
        /// the mission ends.
        /// </summary>
        public void PlaceVehicleOnParkingPlace()
        {
            // Check exit conditions early
            if (missionTargetParked || !missionScenarioStarted || missionLocation == null || missionLocation.Scenario != Location.ScenarioType.Parking ||
                World.GetDistance(playerPed.Position, driveScenarioLocation) >= 150f) return;

            // Throttle check
            if (Game.GameTime < nextParkingCheckTime) return;
            // The next check is allowed 400 ms later, so the vehicle scan below runs at most about
            // 2.5 times a second however often this is called.
            nextParkingCheckTime = Game.GameTime + 400; // 400ms = 2.5x per second

            // Ensure the target vehicle is valid
            if (missionTargetVehicle == null || !missionTargetVehicle.Exists()) return;

            // Retrieve nearby vehicles around the target position
            Vehicle[] nearbyVehicles = World.GetNearbyVehicles(driveScenarioLocation, 115f);

            // Iterate over vehicles and find an empty spot
            for (int i = 0; i < nearbyVehicles.Length; i++)
            {

                // Entries from the nearby list can be null or already removed, so each one is
                // checked before use.
                if (nearbyVehicles[i] == null || !nearbyVehicles[i].Exists()) //Check if vehicle is not null etc.
                    continue; 

                if (nearbyVehicles[i] == missionTargetVehicle) //Ignore if vehicle is target vehicle
                    continue;

                // Ignore the current mission vehicle and check if the target spot is free
                if (!nearbyVehicles[i].IsEngineRunning && nearbyVehicles[i].IsSeatFree(VehicleSeat.Driver) && (nearbyVehicles[i].Model.IsBike ||
                    nearbyVehicles[i].Model.IsCar) && !nearbyVehicles[i].IsOnScreen && nearbyVehicles[i] != missionTargetVehicle && !missionTargetParked &&
                    !Function.Call<bool>(Hash.IS_ENTITY_A_MISSION_ENTITY, nearbyVehicles[i])) //Check if vehicle is not a mission entity
                {

                    // Place the vehicle into the spot
                    if (debugMode) GTA.UI.Notification.PostTicker("Vehicle parked", false, false);
                    // Heading and position are copied from the parked car before it is deleted, so
                    // the target takes over its exact spot and orientation.
                    missionTargetVehicle.Heading = nearbyVehicles[i].Heading;
                    missionTargetVehicle.Position = nearbyVehicles[i].Position;
                    // IsPersistent keeps the moved target from being cleaned up by the game once
                    // the player is away.
                    missionTargetVehicle.IsPersistent = true;
                    nearbyVehicles[i].Delete();
                    // Setting this flag makes the !missionTargetParked test fail for every later
                    // vehicle in the loop, so only the first match is used. Every later call then
                    // returns at the top.
                    missionTargetParked = true;

                    if (debugMode) GTA.UI.Notification.PostTicker("Time: " + timeCounter, false, false);

                    // timeCounter is reset here but incremented right after the loop, so it reads
                    // 1 after a successful parking.
                    timeCounter = 0;
                }
            }

            timeCounter++;
            if (debugMode) GTA.UI.Screen.ShowSubtitle(timeCounter.ToString(), 1500);
            // The counter grows by one per pass that gets past the throttle, and passes are at
            // least 400 ms apart. Reaching 5001 therefore takes at least 5001 × 0.4 s, about 2000
            // s, before the mission ends with message 28.
            if (timeCounter > 5000)
            {
                DrawNotificationVlad("", GetStringToLanguage(28));
                EndMission();
            }
        }
        /// <summary>
        /// Picks a random model from pedModels, which must not be empty. Request(1000) waits up to
        /// 1000 ms; its result isn't checked, so the model is returned whether or not it finished
        /// loading.
        /// </summary>
        public Model GetPedModel()
        {
            Model mod = pedModels[RND.Next(0, pedModels.Count)];
            mod.Request(1000);
            return mod;
        }
        /// <summary>
        /// Randomly customises veh, with tuningChance as the base percent chance per item. Some
        /// items use double or triple that chance.
        /// </summary>
        public void TuningMissionVehicle(Vehicle veh, int tuningChance)
        {
            // InstallModKit must come before the mod and colour settings below for them to apply
            // to the vehicle.
            veh.Mods.InstallModKit();

            // For example, tuningChance 20 gives a 40% chance here (RND.Next(0, 100) < 40), 20%
            // for pearlescent and neon, and 60% for rims.
            if (RND.Next(0, 100) < tuningChance * 2)
                veh.Mods.PrimaryColor = (VehicleColor)RND.Next(Enum.GetNames(typeof(VehicleColor)).Length);
            if (RND.Next(0, 100) < tuningChance * 2)
                veh.Mods.SecondaryColor = (VehicleColor)RND.Next(Enum.GetNames(typeof(VehicleColor)).Length);
            if (RND.Next(0, 100) < tuningChance)
                veh.Mods.PearlescentColor = (VehicleColor)RND.Next(Enum.GetNames(typeof(VehicleColor)).Length);

            if (RND.Next(0, 100) < tuningChance) //neon
            {
                veh.Mods.SetNeonLightsOn(VehicleNeonLight.Front, true);
                veh.Mods.SetNeonLightsOn(VehicleNeonLight.Back, true);
                veh.Mods.SetNeonLightsOn(VehicleNeonLight.Left, true);
                veh.Mods.SetNeonLightsOn(VehicleNeonLight.Right, true);
                // Neon alpha is 0–49 and each RGB channel 0–253.
                veh.Mods.NeonLightsColor = System.Drawing.Color.FromArgb(RND.Next(0, 50), RND.Next(0, 254), RND.Next(0, 254), RND.Next(0, 254));
            }

            if (RND.Next(0, 100) < tuningChance * 2)
                veh.Mods.DashboardColor = (VehicleColor)RND.Next(Enum.GetNames(typeof(VehicleColor)).Length);

            if (RND.Next(0, 100) < tuningChance * 2)
                veh.Mods.LicensePlateStyle = (LicensePlateStyle)RND.Next(Enum.GetNames(typeof(LicensePlateStyle)).Length);

            if (RND.Next(0, 100) < tuningChance * 3)
                veh.Mods.RimColor = (VehicleColor)RND.Next(Enum.GetNames(typeof(VehicleColor)).Length);

            if (RND.Next(0, 100) < tuningChance) //smoke
                veh.Mods.TireSmokeColor = System.Drawing.Color.FromArgb(RND.Next(0, 254), RND.Next(0, 254), RND.Next(0, 254));

            // Window tint is always set, with no chance roll, to a value picked by its index among
            // the enum's names.
            veh.Mods.WindowTint = (VehicleWindowTint)RND.Next(Enum.GetNames(typeof(VehicleWindowTint)).Length);

            // Tries mod types 0 through 49. Each passing roll picks a random variant below the
            // count GET_NUM_VEHICLE_MODS reports for that type.
            for (int i = 0; i < 50; i++)
            {
                if (RND.Next(0, 100) < tuningChance && i != 4 && i != 10) //4 = exhaust, turbo = 10
                                Function.Call(Hash.SET_VEHICLE_MOD, veh, i, RND.Next(0, Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, veh, i)));
            }
        }
        /// <summary>
        /// Returns true if the player is entering any scenario vehicle. As a side effect, every
        /// existing scenario ped drops its tasks and attacks the player.
        /// </summary>
        private bool HasBeenScenarioVehiclesStolen()
        {
            bool res = false;
            // Once RaceScenario.raceFinished is true, index 0 is skipped, so entering that vehicle
            // no longer counts as stealing.
            for (int i = (RaceScenario.raceFinished ? 1 : 0); i < missionScenarioVehicles.Length; i++)
            {
                if (missionScenarioVehicles[i] != null && missionScenarioVehicles[i].Exists() && playerPed.IsEnteringVehicle && playerPed.VehicleTryingToEnter == missionScenarioVehicles[i])
                {
                    res = true;
                    for (int f = 0; f < missionScenarioPeds.Length; f++)
                    {
                        if (missionScenarioPeds[f] != null && missionScenarioPeds[f].Exists())
                        {
                            missionScenarioPeds[f].Task.ClearAll();
                            missionScenarioPeds[f].IsEnemy = true;
                            missionScenarioPeds[f].Task.Combat(playerPed);
                            // Hate is set in both directions between the player's group and
                            // PedRelatioshipGroup. Repeating it for each ped leaves the same
                            // result.
                            PedRelatioshipGroup.SetRelationshipBetweenGroups(playerPed.RelationshipGroup, Relationship.Hate, true);
                            playerPed.RelationshipGroup.SetRelationshipBetweenGroups(PedRelatioshipGroup, Relationship.Hate, true);
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Same reaction as HasBeenScenarioVehiclesStolen, but triggered when the player has
        /// damaged any checked scenario vehicle. The same index-0 exclusion applies after the race
        /// is finished.
        /// </summary>
        private bool HasBeenScenarioVehiclesDamaged()
        {
            bool res = false;
            for (int i = (RaceScenario.raceFinished ? 1 : 0); i < missionScenarioVehicles.Length; i++) //If race is completed (Golden flag available) exclude main race vehicle from mission failure check
            {
                if (missionScenarioVehicles[i] != null && missionScenarioVehicles[i].Exists() && missionScenarioVehicles[i].HasBeenDamagedBy(playerPed)) //Check all veicles except player's one
                {
                    res = true;
                    for (int f = 0; f < missionScenarioPeds.Length; f++)
                    {
                        if (missionScenarioPeds[f] != null && missionScenarioPeds[f].Exists())
                        {
                            missionScenarioPeds[f].Task.ClearAll(); //Clear all tasks
                            missionScenarioPeds[f].IsEnemy = true; //Set them as enemy
                            missionScenarioPeds[f].Task.Combat(playerPed); //Set them to combat with player
                            PedRelatioshipGroup.SetRelationshipBetweenGroups(playerPed.RelationshipGroup, Relationship.Hate, true);
                            playerPed.RelationshipGroup.SetRelationshipBetweenGroups(PedRelatioshipGroup, Relationship.Hate, true);
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Order matters: the destroyed, race-fail and transport-arrival checks run whenever a
        /// mission is active. The remaining checks need missionScenarioStarted. The two blip
        /// sections at the end run even when no mission is active.
        /// </summary>
        private void CheckIfPlayerFoundTargetCar()
        {
            if (missionActive)
            {
                #region Check Vehicle Destroyed
                CheckVehicleDestroyed();
                #endregion

                #region Check if Drag Race Finish or Drive Scenario
                CheckRaceFailConditions();
                #endregion

                #region Check Transport Arrival
                CheckTransportArrived();
                #endregion

                if (missionScenarioStarted)
                {
                    #region Check if Player is near to target vehicle
                    CheckTargetFound();
                    #endregion

                    #region Check Transport vehicle proximity
                    CheckTransportBlip();
                    #endregion

                    #region Check if player entered Target Vehicle
                    CheckPlayerEnteredTargetVehicle();
                    #endregion

                    #region Check Respray Status
                    CheckResprayStatus();
                    #endregion

                    #region Process If Drive Scr: Protect People kill
                    CheckProtectAndDrivePedReactions();
                    #endregion

                    #region Process If Parking Scr: Police Reaction after successfull parking
                    CheckPoliceParkingReactions();
                    #endregion

                    #region Process of Protect Scr: spawn Pursuing enemies
                    CheckProtectPursuit();
                    #endregion
                }
            }

            #region Transport Scr Peds Behaviour
            // Hide drag blip when player drives the transport vehicle
            if (missionBlip != null && missionBlip.Exists())
            {
                // The mission blip is fully hidden while the player drives the transport vehicle
                // and shown at alpha 250 otherwise. Outside Transport missions its alpha is left
                // as is.
                bool isTransportMission = missionActive && missionLocation != null &&
                    missionLocation.Scenario == Location.ScenarioType.Transport;

                bool isPlayerDrivingTransportVehicle = isTransportMission && missionScenarioVehicles[0] != null &&
                    missionScenarioVehicles[0].Exists() && playerPed.CurrentVehicle == missionScenarioVehicles[0];

                if (isTransportMission)
                    missionBlip.Alpha = isPlayerDrivingTransportVehicle ? 0 : 250;
            }
            #endregion

            #region Hide Blips
            // Hide missionTargetBlip when player drives the target vehicle
            if (missionTargetBlip != null && missionTargetBlip.Exists())
            {
                bool isPlayerDrivingTargetVehicle = missionActive && missionTargetConfirmed && missionTargetVehicle != null &&
                    missionTargetVehicle.Exists() && playerPed.CurrentVehicle == missionTargetVehicle;

                // The target blip is hidden only once the target is confirmed and the player is
                // driving it. Any other state restores full alpha, including an inactive mission.
                missionTargetBlip.Alpha = isPlayerDrivingTargetVehicle ? 0 : 255;
            }
            #endregion
        }
        /// <summary>
        /// Only the primary colour is compared with originalCarColor, so changing just the
        /// secondary colour doesn't clear needsRespray. The subtitle shows once, because the flag
        /// is cleared first.
        /// </summary>
        private void CheckResprayStatus()
        {
            if (missionActive && needsRespray && missionTargetVehicle != null && missionTargetVehicle.Exists())
            {
                if (missionTargetVehicle.Mods.PrimaryColor != originalCarColor)
                {
                    needsRespray = false;
                    GTA.UI.Screen.ShowSubtitle(scriptLanguage == 0 ?
                        ("Vehicle resprayed! You can now deliver it to the ~y~chop shop~w~.") :
                        ("Pojazd przemalowany! Teraz możesz dostarczyć go do ~y~dziupli~w~."), 8000);
                }
            }
        }
        /// <summary>
        /// In the Protect scenario, spawns one armed pursuit vehicle with three hostile peds. This
        /// happens once the target is confirmed and the player is at least 40 m from the mission
        /// location.
        /// </summary>
        private void CheckProtectPursuit()
        {
            //  Scenario filter: Protect only
            if (missionLocation.Scenario != Location.ScenarioType.Protect)
                return;

            //  Spawn only once
            if (pursuitSpawned)
                return;

            //  Confirmed player ownership check
            if (!missionTargetConfirmed)
                return;

            //  Distance check (target location → player)
            float distToTarget = World.GetDistance(playerPed.Position, new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z));

            // The pursuit waits until the player has driven 40 m or more away from the location,
            // not until they leave the vehicle or reach some other point.
            if (distToTarget < 40f)
                return;

            // All conditions met — start pursuit sequence
            pursuitSpawned = true;

            // Vehicle model
            Model pursuitModel = new Model(-394074634);
            // The loop yields the script each tick until the model is loaded, so no other code in
            // this script runs until then.
            pursuitModel.Request();
            while (!pursuitModel.IsLoaded) Script.Yield();

            // Spawn position (random road point out of view at 40–100 m)
            Vector3 spawnPos = Vector3.Zero;
            float spawnHeading = 0f;
            int attempts = 0;

            // Tries up to 50 random points around the player and keeps the first road node that
            // isn't visible within a 5 m sphere.
            while (attempts < 50)
            {
                attempts++;
                float angle = RND.Next(0, 360);
                float dist = RND.Next(40, 100);
                // Angle is 0–359 degrees and distance 40–99. For example, angle 90 and distance 50
                // gives a test point 50 units along +Y from the player at the player's height,
                // which is then snapped to a road node.
                Vector3 testPos = new Vector3(playerPed.Position.X + dist * (float)Math.Cos(angle * Math.PI / 180f),
                    playerPed.Position.Y + dist * (float)Math.Sin(angle * Math.PI / 180f), playerPed.Position.Z);

                OutputArgument outPos = new OutputArgument();
                OutputArgument outHeading = new OutputArgument();
                if (Function.Call<bool>(Hash.GET_CLOSEST_VEHICLE_NODE_WITH_HEADING, testPos.X, testPos.Y, testPos.Z, outPos, outHeading, 1, 3, 0))
                {
                    Vector3 roadPos = outPos.GetResult<Vector3>();
                    if (!Function.Call<bool>(Hash.IS_SPHERE_VISIBLE, roadPos.X, roadPos.Y, roadPos.Z, 5f))
                    {
                        spawnPos = roadPos;
                        spawnHeading = outHeading.GetResult<float>();
                        break;
                    }
                }
            }

            // Vector3.Zero marks that no hidden node was found. pursuitSpawned is already true, so
            // no later call tries again.
            if (spawnPos == Vector3.Zero)
            {
                pursuitModel.MarkAsNoLongerNeeded();
                return;
            }

            // Spawn vehicle
            pursuitVehicle = World.CreateVehicle(pursuitModel, spawnPos, spawnHeading);
            pursuitVehicle.IsEngineRunning = true;
            // The model can be released once the vehicle exists, because the vehicle keeps its own
            // model.
            pursuitModel.MarkAsNoLongerNeeded();

            // Spawn 3 peds: 1 driver, 1 front passenger, 1 rear
            for (int i = 0; i < 3; i++)
            {
                // i = 0 takes the driver seat, 1 the front passenger seat and 2 the left rear. A
                // null ped is skipped and gets no setup or list entry.
                Ped newPed = pursuitVehicle.CreateRandomPedOnSeat((i == 0) ? VehicleSeat.Driver : (i == 1) ? VehicleSeat.Passenger : VehicleSeat.LeftRear);
                if (newPed == null)
                    continue;

                //  Basic setup
                newPed.Weapons.Give(WeaponHash.MicroSMG, 500, true, true);
                newPed.Armor = 100;
                // Accuracy depends on the seat index through GetPursuitAccuracy.
                newPed.Accuracy = GetPursuitAccuracy(i);
                newPed.IsEnemy = true;
                newPed.RelationshipGroup = PedRelatioshipGroup;

                //  Add map blip (every ped gets one)
                Blip pursuerBlip = newPed.AddBlip();
                pursuerBlip.Scale = 0.65f;
                pursuerBlip.Color = BlipColor.Red;
                pursuerBlip.Name = scriptLanguage == 0 ? ("Pursuer") : ("Pościg");

                //  Combat attributes
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, newPed, 46, true);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, newPed, 2, true);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, newPed, 52, true);
                Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, newPed, 0, 0); //Disable Flee

                //  Disable flee & altruism
                newPed.BlockPermanentEvents = true;

                //  Driver chases the player, passengers shoot from the vehicle
                if (i == 0)
                {
                    // Only the driver chases the player, with maximum driving ability and
                    // aggressiveness. The passengers shoot from the vehicle.
                    Function.Call(Hash.TASK_VEHICLE_CHASE, newPed, playerPed);

                    Function.Call(Hash.SET_TASK_VEHICLE_CHASE_BEHAVIOR_FLAG, newPed, 1, true);
                    Function.Call(Hash.SET_TASK_VEHICLE_CHASE_BEHAVIOR_FLAG, newPed, 32, true);

                    Function.Call(Hash.SET_DRIVER_ABILITY, newPed, 1.0f);
                    Function.Call(Hash.SET_DRIVER_AGGRESSIVENESS, newPed, 1.0f);
                }
                else
                {
                    Function.Call(Hash.TASK_VEHICLE_SHOOT_AT_PED, newPed, playerPed);
                }

                // Peds are kept in pursuitPeds alongside pursuitVehicle.
                pursuitPeds.Add(newPed);
            }
        }
        /// <summary>
        /// Ends the mission when the target vehicle is destroyed, or in Transport when the carrier
        /// is destroyed with the target still attached. It reads missionTargetVehicle and
        /// missionScenarioVehicles[0] without null checks, so both must exist once the scenario has
        /// started.
        /// </summary>
        private void CheckVehicleDestroyed()
        {
            if (!missionScenarioStarted)
                return;

            bool targetDestroyed = missionTargetVehicle.IsDead; //Check if target vehicle is destroyed
            bool missionVehicleDestroyedWTarget = missionLocation.Scenario == Location.ScenarioType.Transport &&
                missionScenarioVehicles[0].IsDead && missionTargetVehicle.IsAttachedTo(missionScenarioVehicles[0]); //Check transport mission only: if deliver vehicle is destroyed with target car on

            if (!targetDestroyed && !missionVehicleDestroyedWTarget)
                return;

            EndMission();
            DrawNotificationVlad("...", GetStringToLanguage(25));//"Cel zniszczony"
        }
        /// <summary>
        /// Race-only fail checks, tried in order with at most one outcome per call: the main
        /// scenario ped died before the race finished, the player interfered, or the player tried
        /// to take a scenario vehicle.
        /// </summary>
        private void CheckRaceFailConditions()
        {
            if (!missionScenarioStarted) return;

            if (missionLocation.Scenario == Location.ScenarioType.Race)
            {
                //Check if Drag and Main Skyline is destroyed (before golden finish)
                if (missionScenarioPeds[0] != null && missionScenarioPeds[0].IsDead && !RaceScenario.raceFinished)
                {
                    // Message 31 is used when the player killed the ped and message 30 for any
                    // other death.
                    bool targetShot = missionScenarioPeds[0].Killer == playerPed;
                    EndMission();
                    DrawNotificationVlad("...", GetStringToLanguage(targetShot ? (31) : (30)));//"Nie ścigano"
                }
                else if (missionScenarioPeds[0] != null && Function.Call<bool>(Hash.HAS_ENTITY_BEEN_DAMAGED_BY_ENTITY, missionScenarioPeds[0], playerPed) || //Check if player hit main scenario ped
                (playerPed.IsShooting && raceInProgress && RaceScenario.race.type == Race.RaceType.Drag) || HasBeenScenarioVehiclesDamaged() && !RaceScenario.dragFinished) //fails quick if someone hits target vehicle
                {
                    // Reached when the player damaged the main ped, shot during a drag race in
                    // progress, or damaged a checked scenario vehicle before the drag finished.
                    // HasBeenScenarioVehiclesDamaged is still called when the earlier terms are
                    // false, so peds turn hostile even if dragFinished then stops this branch.
                    EndMission();
                    GTA.UI.Notification.PostMessageText(GetStringToLanguage(37),
                    new TextureAsset("CHAR_DEFAULT", "CHAR_DEFAULT"), false, default(FeedTextIcon), "Unknown", "???");//"Niezauważony"
                }
                else if (HasBeenScenarioVehiclesStolen())
                {
                    // Entering a scenario vehicle fails the race mission; the ped reaction has
                    // already happened inside HasBeenScenarioVehiclesStolen.
                    EndMission();
                    DrawNotificationVlad("...", GetStringToLanguage(32));
                }
            }
        }

        /// <summary>
        /// Ends the mission with message 41 once the transport stage reports arrival. The stage is
        /// advanced outside this file.
        /// </summary>
        private void CheckTransportArrived()
        {
            if (TransportScenario.currentStage == TransportScenario.TransportStage.TransportArrivedToDestination)
            {
                EndMission();
                DrawNotificationVlad("...", GetStringToLanguage(41));
            }
        }
        /// <summary>
        /// Marks the target found once the player is within 10 m, or within 200 m in debugMode. It
        /// then adds a target blip and removes the zone and mission blips, except in Transport.
        /// </summary>
        private void CheckTargetFound()
        {
            if (missionTargetFound) return;

            float playerToTargetDist = World.GetDistance(playerPed.Position, missionTargetVehicle.Position);
            bool inRange = playerToTargetDist < 10f || (debugMode && playerToTargetDist < 200f);

            if (!inRange)
                return;

            // The flag is set before the Transport early return, so Transport also counts as
            // found, but without a blip or subtitle.
            missionTargetFound = true;

            // Skip target vehicle blip for TransportScenario (Transport mission)
            if (missionLocation.Scenario == Location.ScenarioType.Transport)
                return;

            // The blip name combines the vehicle's localised name and its plate, in the selected
            // language.
            missionTargetBlip = missionTargetVehicle.AddBlip();
            Function.Call(Hash.SET_BLIP_SPRITE, missionTargetBlip, 810);
            missionTargetBlip.Color = (BlipColor)66;
            missionTargetBlip.Scale = 0.7f;
            missionTargetBlip.Name = missionTargetVehicle.LocalizedName + ", " + (scriptLanguage == 0 ? ("Plate: ") : ("Tablica: ")) + missionTargetVehiclePlate;

            if (misionZoneBlip != null && misionZoneBlip.Exists())
                misionZoneBlip.Delete();
            if (missionBlip != null && missionBlip.Exists())
                missionBlip.Delete();

            GTA.UI.Screen.ShowSubtitle(GetStringToLanguage(26), 2000);
        }
        /// <summary>
        /// Transport-only: adds the target blip once the target car is no longer attached and the
        /// player is within 30 m. A non-null missionTargetBlip stops it from being created twice.
        /// </summary>
        private void CheckTransportBlip()
        {
            if (missionLocation.Scenario != Location.ScenarioType.Transport)
                return;

            if (missionTargetBlip != null)
                return;

            if (missionTargetVehicle.IsAttached())
                return;

            if (World.GetDistance(playerPed.Position, missionTargetVehicle.Position) >= 30f)
                return;

            missionTargetBlip = missionTargetVehicle.AddBlip();
            Function.Call(Hash.SET_BLIP_SPRITE, missionTargetBlip, 810);
            missionTargetBlip.Color = (BlipColor)66;
            missionTargetBlip.Scale = 0.7f;
            missionTargetBlip.Name = missionTargetVehicle.LocalizedName + ", " + (scriptLanguage == 0 ? "Plate: " : "Tablica: ") + missionTargetVehiclePlate;

            if (misionZoneBlip != null && misionZoneBlip.Exists())
                misionZoneBlip.Delete();
            if (missionBlip != null && missionBlip.Exists())
                missionBlip.Delete();
        }
        /// <summary>
        /// Runs while the player sits in the unconfirmed target car. In Protect, or on a successful
        /// parking police roll, the target is confirmed at once. Otherwise the contact's call is
        /// triggered and the target stays unconfirmed here.
        /// </summary>
        private void CheckPlayerEnteredTargetVehicle()
        {
            if (!playerPed.IsInVehicle()) return;
            if (playerPed.CurrentVehicle != missionTargetVehicle) return;
            if (missionTargetConfirmed) return;

            // The police roll is made once per theft, not on every check while Vlad's call rings.
            bool isParkingPoliceReaction = !parkingPoliceRolled && missionLocation.Scenario == Location.ScenarioType.Parking &&
                RND.Next(0, 100) > 90 && World.GetNearbyPeds(playerPed.Position, 10f).Length <= 1; //Ignore car thieves 10% of all cases
            // Set on the first pass regardless of the result, so later entries can never start the
            // parking police reaction.
            parkingPoliceRolled = true;

            bool isProtectTarget = missionLocation.Scenario == Location.ScenarioType.Protect;

            // The police roll passes only for values 91–99, nine of the hundred, and only with at
            // most one ped within 10 m.
            if (isParkingPoliceReaction || isProtectTarget)
            {
                missionTargetConfirmed = true;

                if (isParkingPoliceReaction)
                {
                    StartPoliceChase();
                    DrawNotificationVlad(scriptLanguage == 0 ?
                        ("Special delivery") : ("Dostawa specjalna"), GetStringToLanguage(27));
                }
                else
                {
                    DrawNotificationVlad(scriptLanguage == 0 ?
                        ("Special delivery") : ("Dostawa specjalna"), GetStringToLanguage(12));//Wiadomosc 12
                }
            }
            else
            {
                // The contact is looked up by its name in the iFruit contact list. The player ped
                // is then made to use the phone for 2300 ms.
                iFruitAddon2.iFruitContact contact = iFruit.Contacts.Find(x => x.Name == "Vlad");
                contact.Call();
                playerPed.Task.UseMobilePhone(2300);
            }
        }
    }
}
