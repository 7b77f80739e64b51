/*
 * Builds and runs the vehicle-theft missions and the helper cars that appear in traffic.
 * CheckMission decides when a mission may start, checking per character how many deliveries they
 * have made and when the next mission is due. StartMission then calls PickMissionLocation,
 * GetMissionVehicleData, SpawnMissionTarget and AddMissionBlips in that order, because each step
 * reads fields that the one before it set (missionLocation, wantedCars[5], missionTargetVehicle
 * and its plate). Once the player has the car, HandleMissionTargetConfirmed reacts, and
 * HandleGarageDoors later decides whether the delivery garage opens. Separately, FindHelper swaps
 * random nearby cars for one of wantedCars[0..4], using the zone-filtered list that
 * GetVehiclesByZoneType caches.
 */
using System;
using System.Collections.Generic;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

namespace VehicleMission
{
    public partial class VEM : Script
    {
        #region Methods

        /// <summary>
        /// Runs once the player has the mission car. In the PoliceParking scenario it only asks for
        /// a respray. In every other scenario it sends the delivery message and may add a wanted
        /// star, and unless the scenario is Protect or a finished race, it sends the scenario peds
        /// after the player.
        /// </summary>
        private void HandleMissionTargetConfirmed()
        {
            // HandleGarageDoors reads this flag, together with the player's current vehicle, to
            // tell a delivery attempt apart from an ordinary garage visit.
            missionTargetConfirmed = true;

            if (missionLocation.Scenario == Location.ScenarioType.PoliceParking)
            {
                // While this is true, HandleGarageDoors refuses to unlock for the mission car.
                // This method never clears it.
                needsRespray = true;

                // The guard covers a target that is null or already deleted. In that case
                // originalCarColor keeps whatever value it had before.
                if (missionTargetVehicle != null && missionTargetVehicle.Exists())
                {
                    originalCarColor = missionTargetVehicle.Mods.PrimaryColor;   //zapamietuje oryginalny kolor pojazdu
                }

                // This branch only picks the message text from the wanted level. Unlike the other
                // scenarios, it leaves the wanted level unchanged.
                if (Game.Player.Wanted.WantedLevel > 0)
                {
                    // scriptLanguage 0 selects the English text. Any other value selects the
                    // Polish text. The same rule applies to every two-language string in this
                    // file.
                    DrawNotificationVlad(scriptLanguage == 0 ? "One more thing" : "Jeszcze jedno", scriptLanguage == 0 ? "Shake off the cops and change the car's color!" : "Zgub gliny i przemaluj ten wózek, zanim do mnie przyjedziesz.");
                }
                else
                {
                    DrawNotificationVlad(scriptLanguage == 0 ? "One more thing" : "Jeszcze jedno", scriptLanguage == 0 ? "Good job! You just need to change the color before delivering it to me." : "Dobra robota! Jeszcze tylko go przemaluj i wpadaj na warsztat.");
                }
            }
            else
            {
                bool isRaceScenario = missionLocation.Scenario == Location.ScenarioType.Race;
                // The delivery message is sent for every scenario except a race still in progress.
                // A running race gets message 33 instead, and the player keeps racing.
                if (!isRaceScenario || RaceScenario.raceFinished)
                {
                    if (Game.Player.Wanted.WantedLevel > 0)
                    {
                        // An existing wanted level goes up by one star, for example 2 becomes 3.
                        // ApplyWantedLevelChangeNow applies it at once instead of after the game's
                        // normal delay. A player with no stars stays at zero.
                        Game.Player.Wanted.SetWantedLevel(Game.Player.Wanted.WantedLevel + 1, false);
                        Game.Player.Wanted.ApplyWantedLevelChangeNow(false);
                    }
                    DrawNotificationVlad(scriptLanguage == 0 ? "Special delivery" : "Dostawa specjalna", GetStringToLanguage(12));
                }
                else if (isRaceScenario && !RaceScenario.raceFinished)
                {
                    DrawNotificationVlad(scriptLanguage == 0 ? "Special delivery" : "Dostawa specjalna", GetStringToLanguage(33));
                }

                // Protect missions and finished races return here, so their scenario peds keep
                // whatever tasks they already have.
                if (missionLocation.Scenario == Location.ScenarioType.Protect) return;
                if (isRaceScenario && RaceScenario.raceFinished) return;

                // Aktywuj chase task dla wszystkich pedów scenariusza
                for (int i = 0; i < missionScenarioPeds.Length; i++)
                {
                    // Slots can be null or hold deleted peds, for example after a ped has been
                    // cleaned up. These slots are skipped rather than aborting the loop.
                    if (missionScenarioPeds[i] == null || !missionScenarioPeds[i].Exists()) continue;
                    Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, missionScenarioPeds[i], 2, true);
                    Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, missionScenarioPeds[i], 52, true);
                    // Each ped gets its own sequence: drop current tasks, enter any vehicle with
                    // no timeout (-1), then chase the player's ped. The sequence must be closed
                    // before PerformSequence, and it is disposed once it has been handed to the
                    // ped.
                    TaskSequence sequence = new TaskSequence();
                    sequence.AddTask.ClearAllImmediately();
                    sequence.AddTask.EnterAnyVehicle(VehicleSeat.Any, -1, 1.0f, EnterVehicleFlags.None);
                    sequence.AddTask.ChaseWithGroundVehicle(playerPed);
                    sequence.Close();
                    missionScenarioPeds[i].Task.PerformSequence(sequence);
                    sequence.Dispose();
                }
            }
        }

        /// <summary>
        /// Shows the message that matches why the player is at the garage, then unlocks it. There
        /// are two early returns, one for a car still needing a respray and one for a dropoff on
        /// cooldown. Both leave garageDoorsLocked unchanged, so the doors stay shut.
        /// </summary>
        private void HandleGarageDoors()
        {
            if (missionActive && missionTargetConfirmed && playerPed.IsInVehicle() && playerPed.CurrentVehicle == missionTargetVehicle)
            {
                if (needsRespray)
                {
                    DrawNotificationVlad(scriptLanguage == 0 ? "Paint job needed" : "Przemaluj wóz", scriptLanguage == 0 ? "You deaf? I said change the color first!" : "Głuchy jesteś? Mówiłem, żebyś najpierw zmienił kolor!");
                    return;
                }
                DrawNotificationVlad("", GetStringToLanguage(38));
            }
            else
            {
                // The cooldown array is indexed by currentDropoffLocationIndex, so that index must
                // already point at a valid dropoff.
                if (deliveryCoolDownActive[currentDropoffLocationIndex])
                {
                    DrawNotificationVlad("", GetStringToLanguage(42));
                    return;
                }
                DrawNotificationVlad("", GetStringToLanguage(13));
            }
            // Wait(500) pauses this script for half a second after the message is queued, before
            // the doors are marked unlocked.
            Wait(500);
            garageDoorsLocked = false;
        }

        // Sprawdza czy pojazd należy do aktualnej misji (dostawy skryptu, nie nasz)
        public static bool IsMissionVehicle(Vehicle veh)
        {
            // Static so that other classes can ask whether a vehicle belongs to the script, as
            // FindHelper does before it deletes anything. A null or deleted vehicle always counts
            // as not a mission vehicle.
            if (veh == null || !veh.Exists()) return false;
            for (int i = 0; i < missionScenarioVehicles.Length; i++)
            {
                // Both the scenario vehicles and the target vehicle are compared only while they
                // still exist, so a deleted mission car no longer protects a vehicle from being
                // matched.
                if (missionScenarioVehicles[i] != null && missionScenarioVehicles[i].Exists() && veh == missionScenarioVehicles[i]) return true;
            }
            if (missionTargetVehicle != null && missionTargetVehicle.Exists() && veh == missionTargetVehicle) return true;
            return false;
        }

        /// <summary>
        /// Now and then, swaps one ambient vehicle near the player for one of wantedCars[0..4]. The
        /// first branch swaps a moving car. The second swaps a parked car and leaves the new one
        /// locked but able to be broken into. Both only use models present in the current zone's
        /// car list.
        /// </summary>
        private void FindHelper()
        {
            if (!spawnListVehicles) return;
            // spawnListVehicles turns the feature off entirely. Game.GameTime is in milliseconds,
            // so calls before nextHelperTime return at once.
            if (Game.GameTime < nextHelperTime) return;
            // helpFrequency is in seconds, for example 30 gives GameTime + 30000. The next time is
            // set before any attempt, so a failed attempt still waits the full interval.
            nextHelperTime = Game.GameTime + (helpFrequency * 1000);
            string currentGameDistrict = GetZoneTypeFromZoneName();
            List<Car> vehiclesByZone = GetVehiclesByZoneType();

            // RND.Next(0, 10) returns 0 to 9, and only 6 to 9 pass. That gives the driving branch
            // 4 chances in 10 and the parked branch the other 6.
            if (RND.Next(0, 10) > 5)   //Mission/MissionVladinPojazd
            {
                int vladsVehicleIndex = -1;
                // Up to 20 random draws over indices 0 to 4. A draw is accepted only if that
                // wanted car is set and is in the zone list. If none is accepted the method
                // returns quietly, with the timer already advanced.
                for (int attempts = 0; attempts < 20; attempts++)  // pętla losująca pojazd
                {
                    int randomIndex = RND.Next(0, 5);
                    if (wantedCars[randomIndex] != null && vehiclesByZone.Contains(wantedCars[randomIndex]))
                    {
                        vladsVehicleIndex = randomIndex;
                        break;
                    }
                }
                if (vladsVehicleIndex == -1) return;

                if (!vehiclesByZone.Contains(wantedCars[vladsVehicleIndex]))  // nie powinno się zdarzyć
                {
                    if (debugMode) Notification.PostTicker("~o~Brak pojazdów z tej dzielnicy.", false, false);
                }
                else
                {
                    Vehicle replacingVehicle = null;
                    for (int i = 0; i < 15; i++)
                    {
                        // Each try passes a distance from 60 to 99 (the upper bound of Next is
                        // exclusive) to GetCoordsInDistance, then takes the closest vehicle within
                        // 50 units of that point.
                        replacingVehicle = World.GetClosestVehicle(GetCoordsInDistance(playerPed.Position, RND.Next(60, 100)), 50f);
                        // The replacement has to be a moving car the player cannot see, not
                        // persistent, not the player's current or last vehicle, and not one of the
                        // script's mission vehicles. A candidate that fails is set to null, so
                        // after 15 failed tries the loop ends with null.
                        if (replacingVehicle != null && replacingVehicle.IsEngineRunning && !replacingVehicle.IsOnScreen && !replacingVehicle.IsPersistent && (playerPed.CurrentVehicle == null || (playerPed.CurrentVehicle != null && replacingVehicle != playerPed.CurrentVehicle)) && (playerPed.LastVehicle == null || (playerPed.LastVehicle != null && replacingVehicle != playerPed.LastVehicle)) && !IsMissionVehicle(replacingVehicle))   ///usuwanie
                        {
                            // Vehicles owned as mission entities, for example by other scripts,
                            // are rejected here even if they passed the checks above, and the loop
                            // moves on to the next try.
                            if (Function.Call<bool>(Hash.IS_ENTITY_A_MISSION_ENTITY, replacingVehicle))
                            {
                                if (debugMode)
                                {
                                    Notification.PostTicker($"~r~Mission entity: {replacingVehicle.DisplayName}", false, false);
                                }
                                replacingVehicle = null;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else replacingVehicle = null;
                    }
                    if (replacingVehicle == null)
                    {
                        if (debugMode) Notification.PostTicker($"~o~Brak pojazdów - w ruchu.", false, false);
                    }
                    else
                    {
                        // The model is requested and this method then yields each frame until it
                        // has loaded. Helper spawning therefore blocks the method for as long as
                        // loading takes.
                        wantedCars[vladsVehicleIndex].Model.Request();        ///tworzenie pojazdu Vlada
                        while (!wantedCars[vladsVehicleIndex].Model.IsLoaded) Script.Yield();
                        // The new car takes the exact position and heading of the replaced one,
                        // and the old car is deleted straight after. Because the replaced car had
                        // to be off-screen, the swap is not seen.
                        helpVehicle = World.CreateVehicle(wantedCars[vladsVehicleIndex].Model, replacingVehicle.Position, replacingVehicle.Heading);
                        helpVehicle.IsEngineRunning = true;
                        replacingVehicle.Delete();
                        // A random ped is created in the driver seat and told to cruise at speed
                        // 13, so the wanted car blends into traffic.
                        Ped driver = Function.Call<Ped>(Hash.CREATE_RANDOM_PED_AS_DRIVER, helpVehicle, false);
                        driver.Task.CruiseWithVehicle(helpVehicle, 13f, (VehicleDrivingFlags)786603);
                        if (debugMode)
                        {
                            // Only one helper blip is tracked, so in debug mode the previous blip
                            // is removed before the new vehicle is marked.
                            if (helpVehicleBlip != null && helpVehicleBlip.Exists()) helpVehicleBlip.Delete();
                            helpVehicleBlip = helpVehicle.AddBlip();
                            helpVehicleBlip.Color = (BlipColor)40;
                            helpVehicleBlip.Scale = 0.5f;
                            Notification.PostTicker($"~o~{helpVehicle.DisplayName} w trasie.", false, false);
                        }
                        // Vehicle, driver and models are released to the game's cleanup right
                        // away. The helpVehicle field still refers to the vehicle, but nothing
                        // keeps it alive.
                        helpVehicle.Model.MarkAsNoLongerNeeded();
                        helpVehicle.MarkAsNoLongerNeeded();
                        driver.Model.MarkAsNoLongerNeeded();
                        driver.MarkAsNoLongerNeeded();
                    }
                }
            }
            else //Parking/ParkingVladinPojazd
            {
                // Same random choice of wanted car as in the driving branch: up to 20 draws over
                // indices 0 to 4, filtered by zone.
                int vladsVehicleIndex = -1;
                for (int attempts = 0; attempts < 20; attempts++)//losowanie indeksu pojazdu z bieżącej dzielnicy
                {
                    int randomIndex = RND.Next(0, 5);
                    if (wantedCars[randomIndex] != null && vehiclesByZone.Contains(wantedCars[randomIndex]))
                    {
                        vladsVehicleIndex = randomIndex;
                        break;
                    }
                }
                if (vladsVehicleIndex == -1) return;

                if (!vehiclesByZone.Contains(wantedCars[vladsVehicleIndex]))  // nie powinno się zdarzyć
                {
                    if (debugMode) Notification.PostTicker("~o~Brak pojazdów z tej dzielnicy.", false, false);
                }
                else
                {
                    Vehicle replacingVehicle = null;
                    for (int i = 0; i < 15; i++)  // szukaj w bliskim, niestandardowym zasięgu
                    {
                        replacingVehicle = World.GetClosestVehicle(GetCoordsInDistance(playerPed.Position, RND.Next(60, 100)), 50f);
                        // Parked candidates are stricter than in the driving branch: the vehicle
                        // must be stopped, with its engine off, its driver seat empty, and be a
                        // car or motorcycle. The visibility, ownership and mission-vehicle checks
                        // are the same.
                        if (replacingVehicle != null && replacingVehicle.Speed == 0 && !replacingVehicle.IsEngineRunning && !replacingVehicle.IsPersistent && replacingVehicle.IsSeatFree(VehicleSeat.Driver) && (replacingVehicle.Model.IsMotorcycle || replacingVehicle.Model.IsCar) && !replacingVehicle.IsOnScreen && (playerPed.CurrentVehicle == null || (playerPed.CurrentVehicle != null && replacingVehicle != playerPed.CurrentVehicle)) && (playerPed.LastVehicle == null || (playerPed.LastVehicle != null && replacingVehicle != playerPed.LastVehicle)) && !IsMissionVehicle(replacingVehicle))
                        {
                            if (Function.Call<bool>(Hash.IS_ENTITY_A_MISSION_ENTITY, replacingVehicle))   ///usuwanie
                            {
                                if (debugMode)
                                {
                                    Notification.PostTicker($"~r~Mission entity: {replacingVehicle.DisplayName}", false, false);
                                }
                                replacingVehicle = null;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else replacingVehicle = null;
                    }
                    if (replacingVehicle == null)
                    {
                        if (debugMode) Notification.PostTicker($"~o~Brak pojazdów - parking.", false, false);
                    }
                    else
                    {
                        wantedCars[vladsVehicleIndex].Model.Request();        ///tworzenie pojazdu
                        while (!wantedCars[vladsVehicleIndex].Model.IsLoaded) Script.Yield();
                        // The new car is created 5 units above the spot and moved down only after
                        // the old car is deleted. That way it is not created inside the vehicle
                        // still parked there.
                        helpVehicle = World.CreateVehicle(wantedCars[vladsVehicleIndex].Model, replacingVehicle.Position + new Vector3(0f, 0f, 5f), replacingVehicle.Heading);
                        // The parked helper is locked but can be broken into, so the player has to
                        // break in to take it.
                        helpVehicle.LockStatus = VehicleLockStatus.CanBeBrokenInto;
                        Vector3 parkingSpot = replacingVehicle.Position;
                        replacingVehicle.Delete();
                        helpVehicle.Position = parkingSpot;
                        if (debugMode)
                        {
                            if (helpVehicleBlip != null && helpVehicleBlip.Exists()) helpVehicleBlip.Delete();
                            helpVehicleBlip = helpVehicle.AddBlip();
                            helpVehicleBlip.Color = (BlipColor)40;
                            helpVehicleBlip.Scale = 0.5f;
                            Notification.PostTicker($"~o~{helpVehicle.DisplayName} zaparkowany.", false, false);
                        }
                        helpVehicle.Model.MarkAsNoLongerNeeded();
                        helpVehicle.MarkAsNoLongerNeeded();
                    }
                }
            }
        }

        /// <summary>
        /// Turns the player's current zone into a wealth class string for GetVehiclesByZoneType.
        /// Fort Zancudo returns "Fort", which has no case there, so it gets the Mid list. Vinewood
        /// is the only district mapped to "Rich".
        /// </summary>
        public string GetZoneTypeFromZoneName()
        {
            // The zone is matched by display name. An unmatched zone returns "Unknown", which
            // GetVehiclesByZoneType treats as Mid.
            Zone zone = Zones.ZoneList.Find(x => x.Name == World.GetZoneDisplayName(playerPed.Position));
            if (zone == null) return "Unknown";
            switch (zone.DistrictName)
            {
                case "Downtown": return "Mid";
                case "FortZancudo": return "Fort";
                case "Vinewood": return "Rich";
                case "SouthLosSantos": return "Poor";
                case "PortOfSouthLosSantos": return "Poor";
                case "EastLosSantos": return "Poor";
                case "Vespucci": return "Mid";
                case "LosSantos": return "Mid";
                case "GrandSenoraDesert": return "Poor";
                case "SanChianskiMountainRange": return "Poor";
                case "BlaineCounty": return "Poor";
                default: return "Mid";
            }
        }

        public List<Car> GetVehiclesByZoneType()
        {
            string currentDistrict = GetZoneTypeFromZoneName();
            // The cache key is the class string, not the zone. Moving between two "Poor" districts
            // therefore returns the same list instance without filtering Cars.CarList again.
            if (currentDistrict == cachedZoneNameVEM && cachedVehiclesByZoneVEM != null)
                return cachedVehiclesByZoneVEM;

            cachedZoneNameVEM = currentDistrict;
            switch (currentDistrict)
            {
                // Rich zones draw from both Rich and Mid cars, while Poor zones use only Poor
                // cars. The default covers "Mid", "Fort" and "Unknown".
                case "Rich": cachedVehiclesByZoneVEM = Cars.CarList.FindAll(x => x.ZoneType == Location.ZoneLevel.Rich || x.ZoneType == Location.ZoneLevel.Mid); break;
                case "Poor": cachedVehiclesByZoneVEM = Cars.CarList.FindAll(x => x.ZoneType == Location.ZoneLevel.Poor); break;
                default: cachedVehiclesByZoneVEM = Cars.CarList.FindAll(x => x.ZoneType == Location.ZoneLevel.Mid); break;
            }
            return cachedVehiclesByZoneVEM;
        }

        /// <summary>
        /// Runs the availability check, then the character-change check. A character becomes
        /// eligible only with strictly more deliveries than deliveriesToUnlockMissions, for example
        /// 6 when the threshold is 5. Each name is paired with its own counter.
        /// </summary>
        private void CheckMission()
        {
            if (!canStartMission && (currentCharacterName == "Michael" && deliveriesCompletedMichael > deliveriesToUnlockMissions || currentCharacterName == "Franklin" && deliveriesCompletedFranklin > deliveriesToUnlockMissions || currentCharacterName == "Trevor" && deliveriesCompletedTrevor > deliveriesToUnlockMissions))
            {
                // Even when eligible, the flag is only raised when no game mission or script
                // mission is active and the in-game minute count has passed
                // nextMissionAvailableTime.
                if (!Game.IsMissionActive && !missionActive && GetTotalInGameMinutes() > nextMissionAvailableTime)
                {
                    canStartMission = true;
                    DrawNotificationVlad(scriptLanguage == 0 ? "Work to do" : "Robota", GetStringToLanguage(0));
                }
            }

            // missionStartCharacter is set in StartMission. Switching to another character ends
            // any running mission and makes a new one startable straight away, skipping the
            // delivery count above.
            if (currentCharacterName != missionStartCharacter)
            {
                if (missionActive)
                    EndMission();
                canStartMission = true;
                missionStartCharacter = currentCharacterName;
                if (debugMode) Notification.PostTicker("Character changed, mission deleted", false, false);
            }
        }

        /// <summary>
        /// Builds a full mission. Only in debug mode does an active mission block a restart, by
        /// showing a subtitle. Otherwise the old zone and waypoint blips are deleted and a new
        /// mission is set up, with missionActive set only at the end.
        /// </summary>
        private void StartMission()
        {
            if (missionActive && debugMode)
            {
                Screen.ShowSubtitle("Najpierw zakończ misje! (Num1)", 2500);
            }
            else
            {
                if (misionZoneBlip != null && misionZoneBlip.Exists()) misionZoneBlip.Delete();
                if (missionBlip != null && missionBlip.Exists()) missionBlip.Delete();
                missionStartCharacter = currentCharacterName;
                // missionLocation must be chosen first. Race data comes next because
                // GetMissionVehicleData reads RaceScenario.race.type when it picks cars for a
                // race.
                PickMissionLocation();
                if (missionLocation.Scenario == Location.ScenarioType.Race) // wyznacza wariant wyścigu tylko dla typu Race
                {
                    RaceScenario.GetRaceData();
                }
                GetMissionVehicleData();
                if (missionLocation.Scenario == Location.ScenarioType.Drive)
                {
                    // Drive missions snap the location to a street position using 100 as the
                    // argument, and Parking or PoliceParking missions use 200. A Z of 0 is
                    // replaced by 70 only for Drive.
                    Vector3 p = GetNextPositionOnStreet(new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z), 100);
                    driveScenarioLocation.X = p.X;
                    driveScenarioLocation.Y = p.Y;
                    driveScenarioLocation.Z = p.Z;
                    if (driveScenarioLocation.Z == 0) driveScenarioLocation.Z = 70;
                }
                if (missionLocation.Scenario == Location.ScenarioType.Parking || missionLocation.Scenario == Location.ScenarioType.PoliceParking)
                {
                    Vector3 p = GetNextPositionOnStreet(new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z), 200);
                    driveScenarioLocation.X = p.X;
                    driveScenarioLocation.Y = p.Y;
                    driveScenarioLocation.Z = p.Z;
                }
                // Spawning has to come before AddMissionBlips, which reads missionTargetVehicle
                // and missionTargetVehiclePlate to name the waypoint.
                SpawnMissionTarget();
                AddMissionBlips();
                if (missionLocation.Scenario == Location.ScenarioType.PoliceParking) SpawnVladEquipment(); //generuje pakiet
                if (debugMode)
                {
                    // The debug subtitle reads like "NAME, 250,000$, Rich, Race (Drift)". The N0
                    // format adds the current culture's thousands separators.
                    string generatedNameAndPrice = wantedCars[5].DisplayName + ", " + wantedCars[5].Price.ToString("N0") + "$";
                    string generatedZone = missionLocation.ZoneType.ToString().Replace("Location.ZoneLevel.", "");
                    string generatedScenario = missionLocation.Scenario.ToString();
                    if (missionLocation.Scenario == Location.ScenarioType.Race && RaceScenario.race != null)
                    {
                        generatedScenario += " (" + RaceScenario.race.type.ToString() + ")";
                    }
                    string generatedMission = generatedNameAndPrice + ", " + generatedZone + ", " + generatedScenario;
                    Screen.ShowSubtitle(generatedMission, 4000);
                }
                else
                    SendMissionNotification();
                missionActive = true;
            }
        }

        /// <summary>
        /// The scenario index is drawn over the count of enum names and cast back to ScenarioType,
        /// so each name has the same chance. A Transport mission may then use Transport, Drive or
        /// Parking spots, and any other type only uses spots of that exact type.
        /// </summary>
        private void PickMissionLocation()
        {
            Location.ScenarioType type = (Location.ScenarioType)RND.Next(Enum.GetNames(typeof(Location.ScenarioType)).Length);
            type = (Location.ScenarioType)RND.Next(Enum.GetNames(typeof(Location.ScenarioType)).Length);
            List<Location> locationList = new List<Location>();
            // A Transport mission can use Drive or Parking spots too; the mission then takes a
            // copy of the spot with Scenario set to Transport.
            if (type == Location.ScenarioType.Transport)
                locationList = Locations.LocationList.FindAll(x => x.Scenario == Location.ScenarioType.Transport || x.Scenario == Location.ScenarioType.Drive || x.Scenario == Location.ScenarioType.Parking);
            else
                locationList = Locations.LocationList.FindAll(x => x.Scenario == type);
            // The spot is drawn uniformly from the filtered list, for example index 0 to 11 when
            // twelve spots match.
            missionLocation = locationList[RND.Next(locationList.Count)];
            // The Scenario change is made on a copy, which is taken out of LocationList again, so
            // the shared Location keeps its own type for later missions.
            if (type == Location.ScenarioType.Transport)
            {
                missionLocation = new Location(missionLocation.X, missionLocation.Y, missionLocation.Z, missionLocation.VehicleHeading, missionLocation.ZoneType, Location.ScenarioType.Transport);
                Locations.LocationList.Remove(missionLocation);
            }
        }

        /// <summary>
        /// Picks the mission car into wantedCars[5] and its reward. Slot 5 is kept for the mission,
        /// while FindHelper only draws slots 0 to 4. Each scenario filters Cars.CarList
        /// differently, and the last else covers any scenario not listed.
        /// </summary>
        private void GetMissionVehicleData()
        {
            List<Car> carsToPickFrom = new List<Car>();
            if (missionLocation == null) if (debugMode) Notification.PostTicker("brak lokacji", false, false);

            if (missionLocation.Scenario == Location.ScenarioType.Protect)
            {
                carsToPickFrom = Cars.CarList.FindAll(x => x.ProtectedOnly == true);
            }
            else if (missionLocation.Scenario == Location.ScenarioType.Transport || missionLocation.Scenario == Location.ScenarioType.PoliceParking)
            {
                // Transport and PoliceParking take only cars priced above 185000 that are neither
                // bikes nor big vehicles.
                carsToPickFrom = Cars.CarList.FindAll(x => x.Model.IsBike == false && x.Model.IsBigVehicle == false && x.Price > 185000);
            }
            else if (missionLocation.Scenario == Location.ScenarioType.Race)
            {
                // RaceScenario.race must already be set, which StartMission ensures by calling
                // GetRaceData before this method for races.
                if (RaceScenario.race.type == Race.RaceType.Drift) //prostsze typy fizyki
                {
                    carsToPickFrom = Cars.CarList.FindAll(x => x.DisplayName.StartsWith("DRIFT"));
                }
                else //cięższe typy fizyki
                {
                    // Non-drift races use the game's own estimates: top speed above 40 and
                    // acceleration above 0.32. Drift cars are excluded here by a case-insensitive
                    // Contains, while the drift list uses a case-sensitive StartsWith("DRIFT").
                    carsToPickFrom = Cars.CarList.FindAll(x => !x.Model.IsBike && !x.Model.IsBigVehicle && !x.DisplayName.ToUpper().Contains("DRIFT") && Function.Call<float>(Hash.GET_VEHICLE_MODEL_ESTIMATED_MAX_SPEED, x.Model) > 40f && Function.Call<float>(Hash.GET_VEHICLE_MODEL_ACCELERATION, x.Model) > 0.32f);
                }
            }
            else if (missionLocation.Scenario == Location.ScenarioType.Drive || missionLocation.Scenario == Location.ScenarioType.Parking)
            {
                // Drive and Parking also match the car's zone level to the location's, so the car
                // suits the area where it spawns.
                carsToPickFrom = Cars.CarList.FindAll(x => x.Model.IsBike == false && x.Model.IsBigVehicle == false && x.Price > 60000 && x.ZoneType == missionLocation.ZoneType);
            }
            else carsToPickFrom = Cars.CarList.FindAll(x => x.Model.IsBike == false && x.Model.IsBigVehicle == false);
            if (carsToPickFrom.Count == 0)
                if (debugMode) Notification.PostTicker("nie znaleziono", false, false);
            wantedCars[5] = carsToPickFrom[RND.Next(0, carsToPickFrom.Count)];
            // Next excludes its upper bound: with a minimum of 10 and a maximum of 30 the
            // percentage is 10 to 29. For example, 20% of a 300000 car gives 60000 before
            // RoundRewardToHundreds.
            rewardPercentages[5] = RND.Next(minimumRewardPercentage, maximumRewardPercentage);
            maxRewards[5] = RoundRewardToHundreds((float)((rewardPercentages[5] / 100d) * wantedCars[5].Price));
        }

        /// <summary>
        /// Drive and Parking centre the zone on driveScenarioLocation, and PoliceParking on the
        /// exact location. Race, Protect and Transport shift the centre by -50 to 49 units in X and
        /// Y, so the circle does not give away the exact spot. Transport's circle has radius 0.
        /// </summary>
        private void AddMissionBlips()
        {
            if (missionLocation.Scenario == Location.ScenarioType.Drive)
                misionZoneBlip = World.CreateBlip(driveScenarioLocation, 150f);
            else if (missionLocation.Scenario == Location.ScenarioType.Parking)
                misionZoneBlip = World.CreateBlip(driveScenarioLocation, 120f);
            else if (missionLocation.Scenario == Location.ScenarioType.PoliceParking)
                misionZoneBlip = World.CreateBlip(new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z), 90f);
            else if (missionLocation.Scenario == Location.ScenarioType.Race || missionLocation.Scenario == Location.ScenarioType.Protect)
                misionZoneBlip = World.CreateBlip(new Vector3(missionLocation.X + RND.Next(-50, 50), missionLocation.Y + RND.Next(-50, 50), missionLocation.Z), 150f);
            else if (missionLocation.Scenario == Location.ScenarioType.Transport)
                misionZoneBlip = World.CreateBlip(new Vector3(missionLocation.X + RND.Next(-50, 50), missionLocation.Y + RND.Next(-50, 50), missionLocation.Z), 0f);
            // Every zone blip gets the same big translucent circle style, and IsShortRange limits
            // where it is shown on the map.
            if (misionZoneBlip != null)
            {
                misionZoneBlip.Sprite = BlipSprite.BigCircle;
                misionZoneBlip.Color = (BlipColor)66;
                misionZoneBlip.Alpha = 91;
                misionZoneBlip.IsShortRange = true;
            }
            // For scenarios other than Transport, the waypoint sits at the zone circle's centre,
            // which for Race and Protect is the shifted point. For Transport the blip is attached
            // to the target car and follows it.
            if (missionLocation.Scenario != Location.ScenarioType.Transport)
                missionBlip = World.CreateBlip(misionZoneBlip.Position); //waypoint dostawy
            else
                missionBlip = missionTargetVehicle.AddBlip();
            if (missionBlip != null)
            {
                if (missionLocation.Scenario == Location.ScenarioType.Drive)
                    Function.Call(Hash.SET_BLIP_SPRITE, missionBlip, 810);
                else if (missionLocation.Scenario == Location.ScenarioType.Parking)
                    Function.Call(Hash.SET_BLIP_SPRITE, missionBlip, 810);
                else if (missionLocation.Scenario == Location.ScenarioType.Race)
                    Function.Call(Hash.SET_BLIP_SPRITE, missionBlip, 571);
                else if (missionLocation.Scenario == Location.ScenarioType.Protect)
                    Function.Call(Hash.SET_BLIP_SPRITE, missionBlip, 229);
                else if (missionLocation.Scenario == Location.ScenarioType.PoliceParking)
                    missionBlip.Sprite = BlipSprite.PoliceStation;
                else if (missionLocation.Scenario == Location.ScenarioType.Transport)
                    Function.Call(Hash.SET_BLIP_SPRITE, missionBlip, 477);
                missionBlip.Color = (BlipColor)66;
                missionBlip.Scale = 1f;
                // Transport's blip is scaled down to 0.8 because it rides on the moving car. All
                // other scenarios keep scale 1.
                if (missionLocation.Scenario == Location.ScenarioType.Transport) missionBlip.Scale = 0.8f;
                missionBlip.Alpha = 245;
                // The blip name combines the car's localized name with the stored plate, for
                // example "NAME, Plate: PLATE". The plate is only valid because SpawnMissionTarget
                // ran first.
                missionBlip.Name = missionTargetVehicle.LocalizedName + ", " + (scriptLanguage == 0 ? "Plate: " : "Tablica: ") + missionTargetVehiclePlate;
            }
        }

        /// <summary>
        /// Creates the persistent target car for the chosen location. It first clears spawn space,
        /// then moves the car according to the scenario, applies a per-scenario tuning value, and
        /// finally records the plate. PoliceParking uses a random parking spot from the station's
        /// config when one with spots exists, and otherwise falls back to the location itself.
        /// </summary>
        private void SpawnMissionTarget()
        {
            Vector3 spawnPos = new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z);
            float spawnHeading = missionLocation.VehicleHeading;
            if (missionLocation.Scenario == Location.ScenarioType.PoliceParking)
            {
                PoliceStationConfig config = PoliceStationManager.GetConfig(spawnPos);
                if (config != null && config.ParkingSpots.Count > 0)
                {
                    ParkingSpot spot = config.ParkingSpots[RND.Next(config.ParkingSpots.Count)];
                    spawnPos = spot.Position;
                    spawnHeading = spot.Heading;
                }
            }
            // Only the single closest vehicle within 5 units is removed, and only if it is not a
            // mission entity. Races clear every such vehicle within 20 units, as the start area
            // needs more room.
            Vehicle nearbyVehicle = World.GetClosestVehicle(spawnPos, 5f);
            if (nearbyVehicle != null && nearbyVehicle.Exists() && !Function.Call<bool>(Hash.IS_ENTITY_A_MISSION_ENTITY, nearbyVehicle))
                nearbyVehicle.Delete();
            if (missionLocation.Scenario == Location.ScenarioType.Race)
            {
                Vehicle[] nearbyVehicles = World.GetNearbyVehicles(spawnPos, 20f);
                for (int i = 0; i < nearbyVehicles.Length; i++)
                {
                    if (nearbyVehicles[i] != null && nearbyVehicles[i].Exists() && !Function.Call<bool>(Hash.IS_ENTITY_A_MISSION_ENTITY, nearbyVehicles[i]))
                        nearbyVehicles[i].Delete();
                }
            }

            wantedCars[5].Model.Request();
            while (!wantedCars[5].Model.IsLoaded) Script.Yield();
            missionTargetVehicle = World.CreateVehicle(wantedCars[5].Model, spawnPos, spawnHeading);
            // Persistence keeps the game from cleaning up the target. It also means FindHelper's
            // candidate checks, which skip persistent vehicles, never pick it for replacement.
            missionTargetVehicle.IsPersistent = true;

            if (missionLocation.Scenario == Location.ScenarioType.Drive)
            {
                // Drive missions move the car onto a street found from a point at a distance of 60
                // to 99 from driveScenarioLocation.
                PlaceVehicleOnStreet(GetCoordsInDistance(driveScenarioLocation, RND.Next(60, 100)), missionTargetVehicle);
            }

            if (missionLocation.Scenario == Location.ScenarioType.Transport)
            {
                // Transport calls PlaceVehicleOnStreet with a point at distance 10 from where the
                // car was created, moving it onto a nearby street.
                PlaceVehicleOnStreet(GetCoordsInDistance(missionTargetVehicle.Position, 10f), missionTargetVehicle);
            }

            if (missionLocation.Scenario == Location.ScenarioType.Parking)
            {
                // Parking missions move the target to within 15 units of the parking spot drawn
                // from the chosen location, where the zone blip and the waypoint are.
                missionTargetVehicle.Position = driveScenarioLocation.Around(15f);
            }

            // Race and Transport get the highest tuning value, 70, and Parking and any unlisted
            // scenario get the lowest, 8.
            switch (missionLocation.Scenario)
            {
                case Location.ScenarioType.Parking: TuningMissionVehicle(missionTargetVehicle, 8); break;
                case Location.ScenarioType.Transport: TuningMissionVehicle(missionTargetVehicle, 70); break;
                case Location.ScenarioType.Race: TuningMissionVehicle(missionTargetVehicle, 70); break;
                case Location.ScenarioType.Drive: TuningMissionVehicle(missionTargetVehicle, 10); break;
                case Location.ScenarioType.Protect: TuningMissionVehicle(missionTargetVehicle, 35); break;
                case Location.ScenarioType.PoliceParking: TuningMissionVehicle(missionTargetVehicle, 25); break;
                default: TuningMissionVehicle(missionTargetVehicle, 8); break;
            }
            // The plate is read after tuning, so it is the plate the vehicle has at the end of
            // setup, and that is the one shown in the blip name.
            missionTargetVehiclePlate = missionTargetVehicle.Mods.LicensePlate;
        }
        #endregion
    }
}
