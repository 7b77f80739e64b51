/*
 * Spawns and arms police around police-station parking spots, starts a police pursuit off screen,
 * shows race start prompts, toggles zone blips on the map, names a vehicle's colour in English or
 * Polish, and tears a mission down. SpawnPoliceParkingPeds and StartPoliceChase both take ped and
 * car models from GetLocalPoliceModels, which switches to sheriff models in listed rural
 * districts. The shared missionScenarioPeds array is filled from index 0 by the parking spawn,
 * scanned by GetRandomAlivePedIndex, read at slot 0 by HelpMessages and EndMission, and emptied by
 * EndMission. EndMission also resets the mission flags and stamps nextMissionAvailableTime with
 * the cooldown.
 */
#define iFruitAddon2
using GTA;
using GTA.Math;
using GTA.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrawingFont = System.Drawing.Font;
using GTA.Native;
using System.Media;

namespace VehicleMission
{
    public partial class VEM : Script    {
        // Spawn police parking peds at Police Station mission locations
        // Spawn 3-7 randomly selected police officers
        // Can spawn as singles or groups of 2 (side by side) around checkpoint parking
        // Only used when 'missionLocation.Scenario == Location.ScenarioType.Parking' using Police Station logic
        private void SpawnPoliceParkingPeds()
        {
            // Check if this is a police station location
            var stationConfig = PoliceStationManager.GetConfig(new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z));
            // Without a station config or with an empty spawn list there is nowhere to place
            // officers, so nothing spawns and missionScenarioPeds is left unchanged.
            if (stationConfig == null || stationConfig.CopSpawnPoints.Count == 0)
            {
                if (debugMode)
                    GTA.UI.Notification.PostTicker("~r~DEBUG: Brak spawnów dla policjantów!", false, false);
                return;
            }
            
            // Determine how many police to spawn (3-7 total)
            int copCount = RND.Next(3, 8); // 3, 4, 5, 6, or 7 police
            
            // Randomization arrays
            string[] randomizations = new string[] {
                "WORLD_HUMAN_COP_IDLES",           // Active duty stance
                "WORLD_HUMAN_GUARD_STAND",          // Standing guard
                "WORLD_HUMAN_STAND_MOBILE",         // On radio/phone
                "WORLD_HUMAN_SMOKING",              // Having a smoke
                "WORLD_HUMAN_AA_COFFEE",            // Drinking coffee
                "WORLD_HUMAN_CLIPBOARD",            // Taking notes
                "WORLD_HUMAN_STAND_IMPATIENT"       // Waiting stance
            };
            
            // Get police models for current area (local texture variant)
            List<Model> copModels, copCarModels;
            // One model is drawn from the returned list for every officer spawned here, so all
            // officers at the station share a single look.
            GetLocalPoliceModels(new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z), out copModels, out copCarModels);
            
            // Pick a random cop model for the local area
            Model copModel = copModels[RND.Next(copModels.Count)];
            // Request model before using
            copModel.Request();
            // The load wait is capped at 100 frames of Script.Yield rather than looping until the
            // model arrives.
            int modelReqAttempts = 0;
            while (!copModel.IsLoaded && modelReqAttempts < 100)
            {
                Script.Yield();
                modelReqAttempts++;
            }
            
            // Nothing has been spawned yet at this point, so returning here leaves no stray peds
            // behind.
            if (!copModel.IsLoaded)
            {
                if (debugMode)
                    GTA.UI.Notification.PostTicker("~r~DEBUG: Nie udało się załadować modelu policjanta w 100 klatkach!", false, false);
                return;
            }
            
            // Collects only successfully created officers, in spawn order; this list is what gets
            // copied into missionScenarioPeds at the end.
            List<Ped> spawnedPeds = new List<Ped>();
            
            // Get parking spots
            List<ParkingSpot> availableSpots = stationConfig.CopSpawnPoints.OrderBy(x => RND.Next()).ToList();
            
            // spotsUsed counts officers spawned, not spots visited, and copCount from RND.Next(3,
            // 8) is 3 to 7. Spots are visited in an order shuffled by sorting on random keys, each
            // spot holds one single or one pair, and the loop can end with fewer than copCount
            // officers when spots run out.
            int spotsUsed = 0;
            foreach (var spot in availableSpots)
            {
                // Example: copCount 4; a pair at the first spot makes spotsUsed 2, a second pair
                // still fits (2 + 2 <= 4) and makes 4, which stops the loop here. With copCount 3
                // and spotsUsed 2 a pair no longer fits, so a single is spawned instead.
                if (spotsUsed >= copCount) break;
                // The total is also capped by the length of missionScenarioPeds, since every
                // officer is stored in that array.
                if (spawnedPeds.Count >= missionScenarioPeds.Length) break;
                
                // 33% chance to spawn 2 together
                bool spawnTogether = (RND.Next(0, 3) == 0);
                
                // A pair needs a roll of 0 out of 0..2, room under copCount for two more, and two
                // free array slots: with length 8 and 6 already spawned, 6 + 1 < 8 allows the
                // pair, with 7 spawned it does not.
                if (spawnTogether && (spotsUsed + 2 <= copCount) && (spawnedPeds.Count + 1 < missionScenarioPeds.Length))
                {
                    // Spawn 2 peds side by side
                    Ped cop1 = World.CreatePed(copModel, spot.Position, 0f);
                    // If the first officer cannot be created, this spot is skipped and nothing is
                    // counted.
                    if (cop1 != null && cop1.Exists())
                    {
                        // The ped is created at heading 0, then grounded and turned to the spot's
                        // stored heading.
                        Function.Call(GTA.Native.Hash.PLACE_OBJECT_ON_GROUND_PROPERLY, cop1);
                        cop1.Heading = spot.Heading;
                        
                        // The second officer stands 1.2 units ahead of the first; the spot heading
                        // was applied just before, so ForwardVector already points along it.
                        Vector3 offset = cop1.Position + (cop1.ForwardVector * 1.2f);
                        Ped cop2 = World.CreatePed(copModel, offset, 0f);
                        if (cop2 != null && cop2.Exists())
                        {
                            Function.Call(GTA.Native.Hash.PLACE_OBJECT_ON_GROUND_PROPERLY, cop2);
                            SetupCopAttributes(cop1);
                            SetupCopAttributes(cop2);
                            // Once both are grounded, each is turned toward the other from the 2D
                            // difference of their positions, so the pair stand face to face.
                            cop1.Heading = Function.Call<float>(GTA.Native.Hash.GET_HEADING_FROM_VECTOR_2D, 
                                cop2.Position.X - cop1.Position.X, cop2.Position.Y - cop1.Position.Y);
                            cop2.Heading = Function.Call<float>(GTA.Native.Hash.GET_HEADING_FROM_VECTOR_2D, 
                                cop1.Position.X - cop2.Position.X, cop1.Position.Y - cop2.Position.Y);
                            
                            // Both use the cop idle scenario
                            Function.Call(GTA.Native.Hash.TASK_START_SCENARIO_IN_PLACE, cop1, "WORLD_HUMAN_COP_IDLES", 0, true);
                            // Pairs always use the cop idle scenario, while singles draw a random
                            // entry from the randomizations list.
                            Function.Call(GTA.Native.Hash.TASK_START_SCENARIO_IN_PLACE, cop2, "WORLD_HUMAN_COP_IDLES", 0, true);
                            
                            spawnedPeds.Add(cop1);
                            spawnedPeds.Add(cop2);
                            // A pair uses up two of copCount.
                            spotsUsed += 2;
                        }
                        else
                        {
                            // If the second officer could not be created, the first is kept as a
                            // single with a random scenario and counts once.
                            SetupCopAttributes(cop1);
                            Function.Call(GTA.Native.Hash.TASK_START_SCENARIO_IN_PLACE, cop1, 
                                randomizations[RND.Next(randomizations.Length)], 0, true);
                            spawnedPeds.Add(cop1);
                            spotsUsed++;
                        }
                    }
                }
                else
                {
                    // Spawn single cop
                    Ped cop = World.CreatePed(copModel, spot.Position, 0f);
                    if (cop != null && cop.Exists())
                    {
                        Function.Call(GTA.Native.Hash.PLACE_OBJECT_ON_GROUND_PROPERLY, cop);
                        SetupCopAttributes(cop);
                        // Singles keep the spot's heading, applied after grounding.
                        cop.Heading = spot.Heading;
                        
                        // Random behavior
                        Function.Call(GTA.Native.Hash.TASK_START_SCENARIO_IN_PLACE, cop, 
                            randomizations[RND.Next(randomizations.Length)], 0, true);
                        
                        spawnedPeds.Add(cop);
                        spotsUsed++;
                    }
                }
            }
            
            // Assign to missionScenarioPeds array
            for (int i = 0; i < spawnedPeds.Count && i < missionScenarioPeds.Length; i++)
            {
                // Officers are copied from index 0 upward; slots beyond spawnedPeds.Count keep
                // whatever they held before.
                missionScenarioPeds[i] = spawnedPeds[i];
            }
            
            // Only the model is released; the peds remain because SetupCopAttributes made them
            // persistent.
            copModel.MarkAsNoLongerNeeded();
        }
        
        // Setup police officer attributes (pistol only)
        private void SetupCopAttributes(Ped cop)
        {
            cop.Weapons.Give(WeaponHash.CombatPistol, 200, true, true); // Combat pistol only
            cop.Armor = 100;
            // Persistent so the game does not despawn officers during the mission; EndMission
            // clears this flag to hand them back.
            cop.IsPersistent = true;
            // Keeps the scenario task running if the ped is later marked as no longer needed.
            cop.KeepTaskWhenMarkedAsNoLongerNeeded = true;
            // Flags the ped as a cop and puts it in the Cop relationship group, so it shares that
            // group's relations.
            Function.Call(GTA.Native.Hash.SET_PED_AS_COP, cop, true);
            cop.RelationshipGroup = new RelationshipGroup(RelationshipGroupHash.Cop);
        }
        
        // Helper method to get a random index of an existing ped
        private int GetRandomAlivePedIndex()
        {
            // Gathers indices of slots holding an existing, living ped; null, deleted and dead
            // entries are skipped. Example: with slots 0 and 2 alive out of 3, the result is 0 or
            // 2 with equal chance.
            List<int> alivePedIndices = new List<int>();
            for (int i = 0; i < missionScenarioPeds.Length; i++)
            {
                if (missionScenarioPeds[i] != null && missionScenarioPeds[i].Exists() && !missionScenarioPeds[i].IsDead)
                {
                    alivePedIndices.Add(i);
                }
            }
            
            if (alivePedIndices.Count > 0)
            {
                return alivePedIndices[RND.Next(alivePedIndices.Count)];
            }
            
            // Callers must check for -1 before indexing missionScenarioPeds.
            return -1; // No alive peds found
        }
        /// <summary>
        /// Prompts appear only during an active, started Race mission once the target is found;
        /// ShowHelpTextThisFrame lasts a single frame, so the method has to be called repeatedly
        /// for the text to stay visible.
        /// </summary>
        private void HelpMessages()
        {
            // This branch reads missionScenarioPeds[0].Position, so slot 0 must hold a ped
            // whenever the scenario is Race.
            if (missionActive && missionScenarioStarted && missionTargetFound && missionLocation.Scenario == Location.ScenarioType.Race)
            {                
                // Start drag race requirements
                if (!raceInProgress && !playerPed.IsInVehicle() && World.GetDistance(playerPed.Position, missionScenarioPeds[0].Position) < 5f && !RaceScenario.raceFinished)
                {
                    // Because && binds tighter than ||, debugMode alone passes; otherwise the
                    // player's last vehicle must exist within 20 units and have an estimated top
                    // speed above 90% of the target's. Example: target 50 means the player's car
                    // needs more than 45.
                    if (debugMode || playerPed.LastVehicle != null && playerPed.LastVehicle.Exists() && playerPed.LastVehicle.IsInRange(playerPed.Position, 20) && Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, playerPed.LastVehicle) > Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, missionTargetVehicle) * 0.9f) 
                    {
                        // The prompt text follows the race type, and scriptLanguage 0 picks
                        // English while any other value picks Polish.
                        if (RaceScenario.race.type == Race.RaceType.Drift)
                            GTA.UI.Screen.ShowHelpTextThisFrame(scriptLanguage == 0 ? "Press ~INPUT_CONTEXT~ to start the drift challenge. \nThe loser will lose his car." : "Naciśnij ~INPUT_CONTEXT~ aby rozpocząć dritf. \nZwycięzca zgarnia furę przeciwnika.");

                        if (RaceScenario.race.type == Race.RaceType.Drag)
                            GTA.UI.Screen.ShowHelpTextThisFrame(scriptLanguage == 0 ? "Press ~INPUT_CONTEXT~ to start the drag race. \nThe winner takes the opponent's car." : "Naciśnij ~INPUT_CONTEXT~ aby rozpocząć wyścig. \nZwycięzca zgarnia furę przeciwnika.");

                        // canStartRace is raised only while a valid prompt is shown; the 5 to 10
                        // unit band below lowers it again.
                        canStartRace = true;
                    }
                    else if (playerPed.LastVehicle != null && playerPed.LastVehicle.Exists() && playerPed.LastVehicle.IsInRange(playerPed.Position, 20) && Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, playerPed.LastVehicle) < Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, missionTargetVehicle) * 0.9f)
                        GTA.UI.Screen.ShowSubtitle(scriptLanguage == 0 ? "Find something faster. You have no chance in this vehicle." : "Znajdź coś szybszego, z tym wozem nie masz szans.", 2500);
                    else
                        GTA.UI.Screen.ShowSubtitle(scriptLanguage == 0 ? "You need a car to start the race." : "Zdobądź samochód, aby rozpocząć wyścig.", 2500);
                }

                else if (World.GetDistance(playerPed.Position, missionScenarioPeds[0].Position) > 5 && World.GetDistance(playerPed.Position, missionScenarioPeds[0].Position) < 10)
                {
                    // Moving to between 5 and 10 units from slot 0 clears the prompt and the flag;
                    // beyond 10 units neither is changed.
                    canStartRace = false;
                    Function.Call(Hash.CLEAR_ALL_HELP_MESSAGES);
                }
            }
        }      

        // Local police starts the pursuit nearby
        private void StartPoliceChase()
        {
            // The scanner report plays before the wanted level is raised.
            Function.Call(Hash.PLAY_POLICE_REPORT, "SCRIPTED_SCANNER_REPORT_CAR_STEAL_2_01", 0f);

            // Stars come from the price of wantedCars[5]: 250000 or more gives 3, 200000 to 249999
            // gives 2, anything lower gives 1. Example: 220000 gives 2 stars and, below, 3 nearby
            // units.
            int stars = 1;
            if (wantedCars[5].Price >= 250000)
                stars = 3;
            else if (wantedCars[5].Price >= 200000)
                stars = 2;
            else if (wantedCars[5].Price >= 100000)
                stars = 1;

            // The level is set and then applied at once, so later checks of WantedLevel for
            // weapons and accuracy see the new value.
            Game.Player.Wanted.SetWantedLevel(stars, false);
            Game.Player.Wanted.ApplyWantedLevelChangeNow(false);

            List<Model> copModels, copCarModels;
            GetLocalPoliceModels(playerPed.Position, out copModels, out copCarModels);

            // Two units are spawned normally, three when the price is at least 200000.
            int nearUnits = wantedCars[5].Price >= 200000 ? 3 : 2;

            for (int i = 0; i < nearUnits; i++)
            {
                Vector3 cordsNear = Vector3.Zero;
                float heading = 0.0f;
                int attempts = 0;
                // Up to 50 tries: pick a random angle and a distance of 120 to 169 units, snap
                // that point to the closest road node, and keep it only if a 5-unit sphere there
                // is not visible on screen, so the car appears out of view.
                while (attempts < 50)
                {
                    attempts++;
                    int angle = RND.Next(0, 360);
                    float distance = RND.Next(120, 170);
                    // The angle is in degrees and converted to radians for Cos and Sin; Z stays at
                    // the player's height and the road node lookup supplies the road position.
                    Vector3 candidate = new Vector3(playerPed.Position.X + distance * (float)Math.Cos((angle * Math.PI) / 180),
                                                   playerPed.Position.Y + distance * (float)Math.Sin((angle * Math.PI) / 180),
                                                   playerPed.Position.Z);

                    OutputArgument outPosition = new OutputArgument();
                    OutputArgument outHeading = new OutputArgument();
                    if (Function.Call<bool>(Hash.GET_CLOSEST_VEHICLE_NODE_WITH_HEADING, candidate.X, candidate.Y, candidate.Z, outPosition, outHeading, 1, 3, 0))
                    {
                        Vector3 roadPosition = outPosition.GetResult<Vector3>();
                        if (!Function.Call<bool>(Hash.IS_SPHERE_VISIBLE, roadPosition.X, roadPosition.Y, roadPosition.Z, 5.0f))
                        {
                            cordsNear = roadPosition;
                            // The node's heading is reused so the car is created facing along the
                            // road.
                            heading = outHeading.GetResult<float>();
                            break;
                        }
                    }
                }
                // Vector3.Zero marks that no hidden node was found; the fallback takes the next
                // street position near a random point around the player with radius 80, and
                // heading then stays 0.
                if (cordsNear == Vector3.Zero)
                {
                    cordsNear = World.GetNextPositionOnStreet(playerPed.Position.Around(80.0f));
                }

                Model nearCarModel = copCarModels[RND.Next(copCarModels.Count)];
                // Waits in 10 ms steps until the model is loaded, with no attempt limit.
                nearCarModel.Request();
                while (!nearCarModel.IsLoaded) Script.Wait(10);

                Vehicle nearCar = World.CreateVehicle(nearCarModel, cordsNear, heading);
                if (nearCar != null && nearCar.Exists())
                {
                    // Not persistent, so the game may remove the car and officer later; EndMission
                    // does not track these units.
                    nearCar.IsPersistent = false;
                    nearCar.IsEngineRunning = true;
                    nearCar.IsSirenActive = true;

                    Model pedModel = copModels[RND.Next(copModels.Count)];
                    pedModel.Request();
                    while (!pedModel.IsLoaded) Script.Wait(10);

                    // The officer is created at the car's position and then placed straight into
                    // the driver's seat.
                    Ped pedOfficer = World.CreatePed(pedModel, cordsNear);
                    if (pedOfficer != null && pedOfficer.Exists())
                    {
                        pedOfficer.SetIntoVehicle(nearCar, VehicleSeat.Driver);
                        // Every officer gets a pistol, and a pump shotgun is added from two stars
                        // up.
                        Function.Call(Hash.GIVE_WEAPON_TO_PED, pedOfficer, (uint)WeaponHash.Pistol, 60, false, true);
                        if (Game.Player.Wanted.WantedLevel >= 2)
                            Function.Call(Hash.GIVE_WEAPON_TO_PED, pedOfficer, (uint)WeaponHash.PumpShotgun, 30, false, false);

                        // Accuracy is derived from the wanted level just applied.
                        pedOfficer.Accuracy = GetPoliceChaseAccuracy(Game.Player.Wanted.WantedLevel);
                        pedOfficer.IsPersistent = false;
                        Function.Call(Hash.SET_PED_AS_COP, pedOfficer, true);
                        pedOfficer.RelationshipGroup = new RelationshipGroup(RelationshipGroupHash.Cop);
                    }
                    // Each model is released once its entity exists, before the next unit is
                    // spawned.
                    pedModel.MarkAsNoLongerNeeded();
                }
                nearCarModel.MarkAsNoLongerNeeded();
            }

            // Enables cop dispatch for the player and reports a crime at the current wanted level,
            // so the regular police response joins the spawned units.
            Function.Call(Hash.SET_DISPATCH_COPS_FOR_PLAYER, Game.Player, true);
            Function.Call(Hash.REPORT_CRIME, Game.Player, 3, Game.Player.Wanted.WantedLevel);
        }
        // Helper methods
        public string GetVehicleColor(Vehicle veh)
        {
            // Works on the name of the primary colour value, lower-cased for each test. Tests run
            // in order and the first match wins, so a name containing both "blue" and "silver"
            // yields Blue.
            string color = veh.Mods.PrimaryColor.ToString();
            if (color.ToLower().Contains("black"))
            {
                color = scriptLanguage == 0 ? "Black" : "Czarny";
            }
            else if (color.ToLower().Contains("blue"))
            {
                color = scriptLanguage == 0 ? "Blue" : "Niebieski";
            }
            else if (color.ToLower().Contains("red"))
            {
                color = scriptLanguage == 0 ? "Red" : "Czerwony";
            }
            else if (color.ToLower().Contains("gray"))
            {
                color = scriptLanguage == 0 ? "Gray" : "Szary";
            }
            else if (color.ToLower().Contains("grey"))
            {
                color = scriptLanguage == 0 ? "Grey" : "Siwy";
            }
            else if (color.ToLower().Contains("silver"))
            {
                color = scriptLanguage == 0 ? "Silver" : "Srebrny";
            }
            else if (color.ToLower().Contains("orange"))
            {
                color = scriptLanguage == 0 ? "Orange" : "Pomarańczowy";
            }
            else if (color.ToLower().Contains("gold"))
            {
                color = scriptLanguage == 0 ? "Gold" : "Złoty";
            }
            else if (color.ToLower().Contains("yellow"))
            {
                color = scriptLanguage == 0 ? "Yellow" : "Żółty";
            }
            else if (color.ToLower().Contains("green") || color.ToLower().Contains("lime"))
            {
                // Green also covers names containing "lime", and Brown below also covers "bronze".
                color = scriptLanguage == 0 ? "Green" : "Zielony";
            }
            else if (color.ToLower().Contains("bronze") || color.ToLower().Contains("brown"))
            {
                color = scriptLanguage == 0 ? "Brown" : "Brązowy";
            }
            else if (color.ToLower().Contains("white"))
            {
                color = scriptLanguage == 0 ? "White" : "Biały";
            }
            else if (color.ToLower().Contains("pink"))
            {
                color = scriptLanguage == 0 ? "Pink" : "Różowy";
            }
            else if (color.ToLower().Contains("purple"))
            {
                color = scriptLanguage == 0 ? "Purple" : "Fioletowy";
            }

            else color = scriptLanguage == 0 ? "I'm not sure" : "Nieznany";
            return color;
        }
        private void SwitchLocationsBlips()
        {
            // The direction of the toggle is decided by slot 0 alone; locationsBlips is indexed in
            // parallel with Locations.LocationList and must be at least as long.
            if (locationsBlips[0] == null)
            {
                // Parking areas get a 400-unit radius circle and Drive areas a 280-unit one, both
                // at alpha 80 and coloured by zone level; locations that match no case get no
                // blip.
                for (int i = 0; i < Locations.LocationList.Count; i++)
                {
                    if (Locations.LocationList[i].ZoneType == Location.ZoneLevel.Poor)
                    {
                        if (Locations.LocationList[i].Scenario == Location.ScenarioType.Parking)
                        {
                            locationsBlips[i] = World.CreateBlip(new Vector3(Locations.LocationList[i].X, Locations.LocationList[i].Y, Locations.LocationList[i].Z), 400f);
                            locationsBlips[i].Sprite = BlipSprite.BigCircle;
                            locationsBlips[i].Alpha = 80;
                            locationsBlips[i].Color = BlipColor.Green;
                        }
                        else if (Locations.LocationList[i].Scenario == Location.ScenarioType.Drive)
                        {
                            locationsBlips[i] = World.CreateBlip(new Vector3(Locations.LocationList[i].X, Locations.LocationList[i].Y, Locations.LocationList[i].Z), 280f);
                            locationsBlips[i].Sprite = BlipSprite.BigCircle;
                            locationsBlips[i].Alpha = 80;
                            locationsBlips[i].Color = (BlipColor)52;
                        }

                    }
                    else if (Locations.LocationList[i].ZoneType == Location.ZoneLevel.Mid)
                    {
                        if (Locations.LocationList[i].Scenario == Location.ScenarioType.Parking)
                        {
                            locationsBlips[i] = World.CreateBlip(new Vector3(Locations.LocationList[i].X, Locations.LocationList[i].Y, Locations.LocationList[i].Z), 400f);
                            locationsBlips[i].Sprite = BlipSprite.BigCircle;
                            locationsBlips[i].Alpha = 80;
                            locationsBlips[i].Color = BlipColor.Blue;
                        }
                        else if (Locations.LocationList[i].Scenario == Location.ScenarioType.Drive)
                        {
                            locationsBlips[i] = World.CreateBlip(new Vector3(Locations.LocationList[i].X, Locations.LocationList[i].Y, Locations.LocationList[i].Z), 280f);
                            locationsBlips[i].Sprite = BlipSprite.BigCircle;
                            locationsBlips[i].Alpha = 80;
                            locationsBlips[i].Color = (BlipColor)54;
                        }
                    }
                    else if (Locations.LocationList[i].ZoneType == Location.ZoneLevel.Rich)
                    {
                        if (Locations.LocationList[i].Scenario == Location.ScenarioType.Protect)
                        {
                            // Rich Protect locations get a standard point blip in red instead of a
                            // radius circle.
                            locationsBlips[i] = World.CreateBlip(new Vector3(Locations.LocationList[i].X, Locations.LocationList[i].Y, Locations.LocationList[i].Z));
                            locationsBlips[i].Color = BlipColor.Red;
                        }
                        else if (Locations.LocationList[i].Scenario == Location.ScenarioType.Parking)
                        {
                            locationsBlips[i] = World.CreateBlip(new Vector3(Locations.LocationList[i].X, Locations.LocationList[i].Y, Locations.LocationList[i].Z), 400f);
                            locationsBlips[i].Sprite = BlipSprite.BigCircle;
                            locationsBlips[i].Alpha = 80;
                            locationsBlips[i].Color = (BlipColor)51;
                        }
                        else if (Locations.LocationList[i].Scenario == Location.ScenarioType.Drive)
                        {
                            locationsBlips[i] = World.CreateBlip(new Vector3(Locations.LocationList[i].X, Locations.LocationList[i].Y, Locations.LocationList[i].Z), 280f);
                            locationsBlips[i].Sprite = BlipSprite.BigCircle;
                            locationsBlips[i].Alpha = 80;
                            locationsBlips[i].Color = (BlipColor)66;
                        }
                    }
                }
            }
            else if (locationsBlips[0] != null)
            {
                // Every slot is deleted if its blip still exists and then nulled.
                for (int i = 0; i < Locations.LocationList.Count; i++)
                {
                    // Deleted blips are set to null, so the next toggle reads slot 0 as null and
                    // creates them again.
                    if (locationsBlips[i] != null && locationsBlips[i].Exists())
                        locationsBlips[i].Delete();
                    locationsBlips[i] = null;
                }
            }
        }
        
        // Helper method to get local police models based on zone area
        private void GetLocalPoliceModels(Vector3 position, out List<Model> copModels, out List<Model> copCarModels)
        {
            // Default: Los Santos PD
            copModels = new List<Model> { PedHash.Cop01SMY, PedHash.Cop01SFY };
            // Los Santos police models are the default and stay when the zone is unknown or
            // outside the listed districts.
            copCarModels = new List<Model> { VehicleHash.Police, VehicleHash.Police2, VehicleHash.Police3 };

            // The zone is looked up by the game's display name for the position; Find returns null
            // when no entry matches.
            Zone currentZone = Zones.ZoneList.Find(x => x.Name == World.GetZoneDisplayName(position));
            if (currentZone != null)
            {
                // Blaine County & Rural Areas: Sheriff visuals.
                if (currentZone.DistrictName == "BlaineCounty" || currentZone.DistrictName == "GrandSenoraDesert" || currentZone.DistrictName == "SanChianskiMountainRange" || currentZone.DistrictName == "FortZancudo")
                {
                    // Sheriff ped and car models replace both lists together.
                    copModels = new List<Model> { PedHash.Sheriff01SMY, PedHash.Sheriff01SFY }; 
                    copCarModels = new List<Model> { VehicleHash.Sheriff, VehicleHash.Sheriff2 };
                }
            }
        }
        
        // Helper method to calculate destination coordinates
        public static Vector3 GetCoordsInDistance(Vector3 startPosition, float distanceToPosition)
        {
            // Draws a whole angle from 0 to 89, then offsets X by its sine and Y by its cosine;
            // since sin² + cos² = 1 the new point always lies distanceToPosition away
            // horizontally, with Z unchanged.
            int angle = RND.Next(0, 90);
            Vector3 newPosition = new Vector3(startPosition.X + distanceToPosition * (float)Math.Sin(angle), startPosition.Y + distanceToPosition * (float)Math.Cos(angle), startPosition.Z);
            return newPosition;
        }

        // Clean up the mission and reset mission variables
        public void EndMission()
        {
            // Returns at once when no mission is active, so a second call does nothing.
            if (!missionActive)
                return;

            // Delete blips            
            if (misionZoneBlip != null && misionZoneBlip.Exists())
                misionZoneBlip.Delete();
            if (missionBlip != null && missionBlip.Exists())
                missionBlip.Delete();
            if (missionTargetBlip != null && missionTargetBlip.Exists())
                missionTargetBlip.Delete();
            if (missionDestinationBlip != null && missionDestinationBlip.Exists())
                missionDestinationBlip.Delete();
            if (driveLocBlip != null && driveLocBlip.Exists())
                driveLocBlip.Delete();
            
            //Delete Target Vehicle
            if (missionTargetVehicle != null && missionTargetVehicle.Exists())
            {
                // Slot 0 is compared here before the ped loop below nulls it; the driver is
                // released unless it is that ped, which the ped loop releases, or the player.
                if (missionTargetVehicle.Driver != null && missionTargetVehicle.Driver != missionScenarioPeds[0] && missionTargetVehicle.Driver != playerPed)
                {
                    missionTargetVehicle.Driver.MarkAsNoLongerNeeded();
                    missionTargetVehicle.Driver.IsPersistent = false;
                }
                // The vehicle is released first; it is also deleted when the transport ended at
                // its destination and the player is more than 200 units from the first garage
                // position, or when a Parking mission ends before its scenario started.
                missionTargetVehicle.IsPersistent = false;
                missionTargetVehicle.MarkAsNoLongerNeeded();
                if (TransportScenario.currentStage == TransportScenario.TransportStage.TransportArrivedToDestination)
                {
                    if (World.GetDistance(playerPed.Position, TransportScenario.destination.garagePosition1) > 200)
                        missionTargetVehicle.Delete(); // Delete the target vehicle if player is too far from destination
                }
                
                // missionLocation is read here and set to null further down, so this check must
                // stay above that reset.
                if (missionLocation != null && missionLocation.Scenario == Location.ScenarioType.Parking && !missionScenarioStarted)
                {
                    missionTargetVehicle.Delete(); // Cleanup parked vehicles
                }
            }

            // Reset variables
            missionActive = false;
            // Every mission flag goes back to its start value so no state carries into the next
            // mission.
            canStartMission = false;
            missionTargetFound = false;
            missionTargetVehiclePlate = "";
            missionTargetConfirmed = false;
            parkingPoliceRolled = false;
            missionScenarioStarted = false;
            missionTargetParked = false;
            playerAsTarget = false;
            warningLevel = 0;
            nextProtectCombatRefreshTime = 0;
            protectCalmDownUntil = 0;
            // The per-guard action timers are zeroed in place, keeping the array's length.
            Array.Clear(protectGuardNextActionTime, 0, protectGuardNextActionTime.Length);
            impoundAlarmTriggered = false;
            policePacified = false;

            // Example: 600 in-game minutes now with missionCoolDown 30 gives a next mission time
            // of 630.
            nextMissionAvailableTime = GetTotalInGameMinutes() + missionCoolDown;

            // Reset race
            Function.Call(GTA.Native.Hash.CLEAR_GPS_MULTI_ROUTE);
            // Clears the GPS multi route and stops drawing it before the race flags are reset.
            Function.Call(GTA.Native.Hash.SET_GPS_MULTI_ROUTE_RENDER, false);
            RaceScenario.driftActive = false;
            raceInProgress = false;
            RaceScenario.raceFinished = false;
            raceLost = false;

            // Delete mission vehicles
            for (int i = 0; i < missionScenarioVehicles.Length; i++)
            {
                // Mission vehicles and peds are handed back to the game rather than deleted, and
                // each slot is nulled even when its entity no longer exists.
                if (missionScenarioVehicles[i] != null && missionScenarioVehicles[i].Exists())
                {
                    missionScenarioVehicles[i].MarkAsNoLongerNeeded();
                    missionScenarioVehicles[i].IsPersistent = false;
                }
                missionScenarioVehicles[i] = null;
            }

            // Delete mission peds
            for (int i = 0; i < missionScenarioPeds.Length; i++)
            {
                if (missionScenarioPeds[i] != null && missionScenarioPeds[i].Exists())
                {
                    missionScenarioPeds[i].MarkAsNoLongerNeeded();
                    missionScenarioPeds[i].IsPersistent = false;
                }
                missionScenarioPeds[i] = null;
            }

            // Cleanup Protect mission resources
            if (pursuitVehicle != null && pursuitVehicle.Exists())
            {
                pursuitVehicle.MarkAsNoLongerNeeded();
                pursuitVehicle.IsPersistent = false;
                pursuitVehicle = null;
            }

            // Cleanup pursuit peds
            foreach (Ped ped in pursuitPeds)
            {
                if (ped != null && ped.Exists())
                {
                    // A pursuit ped's attached blip is deleted before the ped is released.
                    if (ped.AttachedBlip != null && ped.AttachedBlip.Exists())
                        ped.AttachedBlip.Delete();
                    ped.MarkAsNoLongerNeeded();
                    ped.IsPersistent = false;
                }
            }
            // The list and the spawned flag are both cleared so a later mission can spawn a new
            // pursuit.
            pursuitPeds.Clear();
            pursuitSpawned = false;

            needsRespray = false;
            missionLocation = null;
            driveScenarioLocation = Vector3.Zero;
            
            // Cleanup ParkingScenario equipment
            if (vladEquipmentBlip != null && vladEquipmentBlip.Exists())
            {
                // The equipment blip is deleted, while the flatbed and tow trucks are released and
                // their fields nulled.
                vladEquipmentBlip.Delete();
                vladEquipmentBlip = null;
            }
            if (vladFlatbed != null && vladFlatbed.Exists())
            {
                vladFlatbed.MarkAsNoLongerNeeded();
                vladFlatbed.IsPersistent = false;
                vladFlatbed = null;
            }
            if (vladTowTruck != null && vladTowTruck.Exists())
            {
                vladTowTruck.MarkAsNoLongerNeeded();
                vladTowTruck.IsPersistent = false;
                vladTowTruck = null;
            }
            if (vladTowTruck2 != null && vladTowTruck2.Exists())
            {
                vladTowTruck2.MarkAsNoLongerNeeded();
                vladTowTruck2.IsPersistent = false;
                vladTowTruck2 = null;
            }
            
            // Restore relationship groups to neutral
            PedRelatioshipGroup.SetRelationshipBetweenGroups(playerPed.RelationshipGroup, Relationship.Neutral, true);
            // Both directions between the player's group and PedRelatioshipGroup go back to
            // Neutral.
            playerPed.RelationshipGroup.SetRelationshipBetweenGroups(PedRelatioshipGroup, Relationship.Neutral, true);
        }
    }
}
