/*
 * Builds the scenes around a mission's target vehicle: a street-race meetup, a driven route, a
 * police-station lot with patrol cars, a guarded stop, and a fixed set of tow vehicles. Each scene
 * fills the shared missionScenarioPeds and missionScenarioVehicles arrays. Slot 0 holds the target
 * vehicle or its driver, and later slots hold the extras. The race, parking and tow-vehicle setups
 * mark what they keep as persistent. Every Start method reads missionTargetVehicle, so it must
 * exist before they are called. The accuracy helpers return random ranges by weapon, price, seat
 * or wanted level, and RestartPedsSequences runs the per-scenario restart checks and ends a lost
 * race.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

namespace VehicleMission
{
    public partial class VEM : Script
    {
        /// <summary>
        /// Clears nearby ambient cars and peds, then stages a meetup. Ped 0 stands by the locked
        /// target, raceLimit minus one more peds and tuned cars spawn nearby and are moved into a
        /// formation, and every ped faces a point just ahead of ped 0 while playing a scenario.
        /// Only slots 1 to 3 get fixed offsets, and slots 2 and 3 only when raceLimit is 4; any
        /// other slot keeps its random sidewalk or street spawn point.
        /// </summary>
        void StartScenarioRace()
        {
            // Persistent vehicles are skipped, and so is the target even when it is not
            // persistent.
            foreach (Vehicle v in World.GetNearbyVehicles(missionTargetVehicle.Position, 20.0f))
                if (v != null && v.Exists() && v != missionTargetVehicle && !v.IsPersistent)
                    v.Delete();

            // The player and persistent peds stay; only the rest within 20 m are removed.
            foreach (Ped p in World.GetNearbyPeds(missionTargetVehicle.Position, 20.0f))
                if (p != null && p.Exists() && !p.IsPlayer && !p.IsPersistent)
                    p.Delete();

            // Pauses 50 ms after the deletions; the same pause recurs between the repositioning
            // steps below.
            Script.Wait(50);
            missionTargetVehicle.LockStatus = VehicleLockStatus.CannotBeTriedToEnter;
            missionScenarioVehicles[0] = missionTargetVehicle;
            // RND.Next(11, 14) / 10 and RND.Next(10, 30) / 10 are integer divisions. The ped
            // therefore spawns 1 m ahead of the front (11 to 13 divide to 1) and 1 or 2 m to the
            // left (10 to 29 divide to 1 or 2).
            missionScenarioPeds[0] = World.CreatePed(GetPedModel(), missionScenarioVehicles[0].FrontPosition + missionScenarioVehicles[0].ForwardVector * (RND.Next(11, 14) / 10)
                + missionScenarioVehicles[0].RightVector * -(RND.Next(10, 30) / 10));
            Script.Wait(50);
            if (missionScenarioPeds[0] != null)
            {
                float gheight;
                // Probes down from Z 1000 so the ped lands on the ground under its spawn point; if
                // no ground is found, the spawn height is kept.
                if (World.GetGroundHeight(new Vector3(missionScenarioPeds[0].Position.X, missionScenarioPeds[0].Position.Y, 1000.0f), out gheight))
                {
                    missionScenarioPeds[0].Position = new Vector3(missionScenarioPeds[0].Position.X, missionScenarioPeds[0].Position.Y, gheight);
                }
                // RND.Next(-5, 5) yields -5 to 4, so the ped faces roughly along the car.
                missionScenarioPeds[0].Heading = missionScenarioVehicles[0].Heading + RND.Next(-5, 5);
            }

            // Each slot from 1 to raceLimit - 1 gets a ped on a sidewalk and a car on a street,
            // both picked near a random point within 30 m of the target.
            for (int i = 1; i < RaceScenario.race.raceLimit; i++)
            {
                missionScenarioPeds[i] = World.CreatePed(GetPedModel(), World.GetNextPositionOnSidewalk(missionScenarioVehicles[0].Position.Around(30.0f)));
                Model carModel = RaceScenario.GetRandomVehicleModel();
                carModel.Request();
                int modelLoadTimeout = 0;
                // Waits at most 100 yields for the model; the vehicle is created afterwards
                // whether or not loading finished, and the null check below covers a failed spawn.
                while (!carModel.IsLoaded && modelLoadTimeout < 100)
                {
                    Script.Yield();
                    modelLoadTimeout++;
                }
                missionScenarioVehicles[i] = World.CreateVehicle(carModel, World.GetNextPositionOnStreet(missionScenarioVehicles[0].Position.Around(30.0f)));
                // These cars are tuned with 90 and left breakable, while the target stays
                // unenterable.
                if (missionScenarioVehicles[i] != null) { RaceScenario.TuningVehicle(missionScenarioVehicles[i], 90); missionScenarioVehicles[i].LockStatus = VehicleLockStatus.CanBeBrokenInto; }
                carModel.MarkAsNoLongerNeeded();
            }

            // Ped 1 moves to just ahead of ped 0's front: 1.5 m further out when four racers take
            // part, 1 m otherwise. Its height comes from a ground probe there, falling back to ped
            // 0's own Z.
            if (missionScenarioPeds[0] != null && missionScenarioPeds[1] != null)
            {
                float gheight = missionScenarioPeds[0].Position.Z;
                float gheightTempX;
                if (World.GetGroundHeight(new Vector3(missionScenarioPeds[0].FrontPosition.X, missionScenarioPeds[0].FrontPosition.Y, 1000.0f), out gheightTempX)) { gheight = gheightTempX; }
                missionScenarioPeds[1].Position = new Vector3(missionScenarioPeds[0].FrontPosition.X + missionScenarioPeds[0].ForwardVector.X * (RaceScenario.race.raceLimit == 4 ? 1.5f : 1),
                    missionScenarioPeds[0].FrontPosition.Y + missionScenarioPeds[0].ForwardVector.Y * (RaceScenario.race.raceLimit == 4 ? 1.5f : 1), gheight);
            }
            Script.Wait(50);

            // Car 1 parks 3.6 m left of the target and 0.68 m ahead, turned by GetBestHeading
            // toward ped 1. Ped 1 must therefore be moved first.
            if (missionScenarioVehicles[1] != null && missionScenarioPeds[1] != null) { missionScenarioVehicles[1].Position = missionScenarioVehicles[0].Position + missionScenarioVehicles[0].RightVector * -3.6F + missionScenarioVehicles[0].ForwardVector * 0.68F; missionScenarioVehicles[1].Heading = RaceScenario.GetBestHeading(missionScenarioVehicles[1], missionScenarioPeds[1].Position); }
            Script.Wait(50);

            // With four racers, peds 2 and 3 flank the point ahead of ped 0, 0.75 m forward and
            // 1.15 m to the right and left. Cars 2 and 3 park to the right of the target and
            // further out on the left.
            if (RaceScenario.race.raceLimit == 4)
            {
                if (missionScenarioPeds[0] != null && missionScenarioPeds[2] != null)
                {
                    float gheight = missionScenarioPeds[0].Position.Z;
                    float gheightTempX;
                    if (World.GetGroundHeight(new Vector3(missionScenarioPeds[0].FrontPosition.X, missionScenarioPeds[0].FrontPosition.Y, 1000.0f), out gheightTempX)) { gheight = gheightTempX; }
                    missionScenarioPeds[2].Position = new Vector3(missionScenarioPeds[0].FrontPosition.X + missionScenarioPeds[0].ForwardVector.X * 0.75F + missionScenarioPeds[0].RightVector.X * 1.15F,
                        missionScenarioPeds[0].FrontPosition.Y + missionScenarioPeds[0].ForwardVector.Y * 0.75F + missionScenarioPeds[0].RightVector.Y * 1.15F, gheight);
                }
                Script.Wait(50);

                // The forward offset uses float division, so RND.Next(23, 33) / 10F gives 2.3 to
                // 3.2 m; the heading toward ped 2 gets a -5 to 4 degree jitter.
                if (missionScenarioVehicles[2] != null && missionScenarioPeds[2] != null) { missionScenarioVehicles[2].Position = missionScenarioVehicles[0].Position + missionScenarioVehicles[0].RightVector * 3.7F + missionScenarioVehicles[0].ForwardVector * (RND.Next(23, 33) / 10F); missionScenarioVehicles[2].Heading = RaceScenario.GetBestHeading(missionScenarioVehicles[2], missionScenarioPeds[2].Position) + RND.Next(-5, 5); }
                Script.Wait(50);

                if (missionScenarioPeds[0] != null && missionScenarioPeds[3] != null)
                {
                    float gheight = missionScenarioPeds[0].Position.Z;
                    float gheightTempX;
                    if (World.GetGroundHeight(new Vector3(missionScenarioPeds[0].FrontPosition.X, missionScenarioPeds[0].FrontPosition.Y, 1000.0f), out gheightTempX)) { gheight = gheightTempX; }
                    missionScenarioPeds[3].Position = new Vector3(missionScenarioPeds[0].FrontPosition.X + missionScenarioPeds[0].ForwardVector.X * 0.75f + missionScenarioPeds[0].RightVector.X * -1.15F,
                        missionScenarioPeds[0].FrontPosition.Y + missionScenarioPeds[0].ForwardVector.Y * 0.75f + missionScenarioPeds[0].RightVector.Y * -1.15F, gheight);
                }
                Script.Wait(50);

                // Car 3 sits beyond car 1 on the left, 6.6 m out and 3.0 to 3.9 m forward.
                if (missionScenarioVehicles[3] != null && missionScenarioPeds[3] != null) { missionScenarioVehicles[3].Position = missionScenarioVehicles[0].Position + missionScenarioVehicles[0].RightVector * -6.6F + missionScenarioVehicles[0].ForwardVector * (RND.Next(30, 40) / 10F); missionScenarioVehicles[3].Heading = RaceScenario.GetBestHeading(missionScenarioVehicles[3], missionScenarioPeds[3].Position) + RND.Next(-5, 5); }
            }

            // Vector3.Zero marks a missing ped 0; in that case the peds keep their current
            // heading.
            Vector3 aimCoord = Vector3.Zero;
            if (missionScenarioPeds[0] != null) { aimCoord = missionScenarioPeds[0].FrontPosition + missionScenarioPeds[0].ForwardVector * 0.75f; }

            // The final pass covers every slot: each ped is armed, turned, made persistent and put
            // in a scenario, and each car gets its engine running and is made persistent.
            for (int i = 0; i < RaceScenario.race.raceLimit; i++)
            {
                if (missionScenarioPeds[i] != null)
                {
                    missionScenarioPeds[i].Weapons.Give(WeaponHash.Pistol, 24, false, true);
                    if (aimCoord != Vector3.Zero) missionScenarioPeds[i].Heading = RaceScenario.GetBestHeading(missionScenarioPeds[i], aimCoord);
                    missionScenarioPeds[i].IsPersistent = true;
                    missionScenarioPeds[i].Task.ClearAll();
                    missionScenarioPeds[i].RelationshipGroup = PedRelatioshipGroup;
                    // The scenario picks a random entry of RaceScenario.scenarioList and uses the
                    // ped's current position and the heading set just above, so it keeps the ped
                    // where the formation placed it.
                    Function.Call(Hash.TASK_START_SCENARIO_AT_POSITION, missionScenarioPeds[i], RaceScenario.scenarioList[RND.Next(0, RaceScenario.scenarioList.Count)],
                        missionScenarioPeds[i].Position.X, missionScenarioPeds[i].Position.Y, missionScenarioPeds[i].Position.Z, missionScenarioPeds[i].Heading, 0, 0, 0);
                }
                if (missionScenarioVehicles[i] != null)
                {
                    missionScenarioVehicles[i].IsEngineRunning = true;
                    missionScenarioVehicles[i].IsPersistent = true;
                    // The target is frozen with an invisible, frozen driver seated in it, its
                    // radio playing loud on a random station and door 0 open.
                    if (i == 0)
                    {
                        missionScenarioVehicles[0].LockStatus = VehicleLockStatus.CannotBeTriedToEnter;
                        missionScenarioVehicles[0].CreateRandomPedOnSeat(VehicleSeat.Driver);
                        if (missionScenarioVehicles[0].Driver != null)
                        {
                            missionScenarioVehicles[0].Driver.IsVisible = false;
                            missionScenarioVehicles[0].Driver.IsPositionFrozen = true;
                        }
                        missionScenarioVehicles[0].IsPositionFrozen = true;
                        missionScenarioVehicles[0].IsRadioEnabled = true;
                        // Casts a random index below the count of RadioStation names to the enum.
                        missionScenarioVehicles[0].RadioStation = (RadioStation)RND.Next(Enum.GetNames(typeof(RadioStation)).Length);
                        Function.Call(Hash.SET_VEHICLE_RADIO_LOUD, missionScenarioVehicles[0], true);
                        Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, missionScenarioVehicles[0], 0, false, false);
                    }
                    // RND.Next(10) > 8 holds only for 9, giving each car a one-in-ten chance of
                    // having door 4 opened.
                    if (RND.Next(10) > 8) Function.Call(Hash.SET_VEHICLE_DOOR_OPEN, missionScenarioVehicles[i], 4, false, false);
                }
            }
        }

        /// <summary>
        /// Has a random driver take the target vehicle on a two-leg route, with blips at both
        /// waypoints that stay invisible unless debugMode is set. Old blips are deleted first, so
        /// repeated calls don't leave duplicates. A passenger may be added, and the occupants may
        /// be armed.
        /// </summary>
        void StartScenarioDrive()
        {
            if (driveLocBlip != null) driveLocBlip.Delete();
            driveLocBlip = World.CreateBlip(driveScenarioLocation);
            driveLocBlip.Color   = (BlipColor)51;
            driveLocBlip.Sprite  = BlipSprite.Number1;
            driveLocBlip.Scale   = 0.6F;
            if (!debugMode) driveLocBlip.Alpha = 0;

            if (missionDestinationBlip != null) missionDestinationBlip.Delete();
            // RND.Next(100, 200) excludes its upper bound, so the distance passed is 100 to 199.
            missionDestinationBlip = World.CreateBlip(GetNextPositionOnStreet(driveScenarioLocation, RND.Next(100, 200)));
            missionDestinationBlip.Color   = (BlipColor)41;
            missionDestinationBlip.Sprite  = BlipSprite.Number2;
            missionDestinationBlip.Scale   = 0.6F;
            if (!debugMode) missionDestinationBlip.Alpha = 0;

            Function.Call(Hash.CREATE_RANDOM_PED_AS_DRIVER, missionTargetVehicle, false);
            missionScenarioPeds[0] = missionTargetVehicle.Driver;
            // Without a driver, no route is assigned and no passenger is added.
            if (missionScenarioPeds[0] == null) return;

            // The driver first heads to the destination blip's street point, 100 to 200 m from the
            // location, then to the location, both at speed 20 with a stop range of 13. The final
            // Pause(1) closes the sequence.
            TaskSequence driveTask = new TaskSequence();
            driveTask.AddTask.ClearAll();
            driveTask.AddTask.DriveTo(missionTargetVehicle, missionDestinationBlip.Position, 20, VehicleDrivingFlags.FollowTraffic | VehicleDrivingFlags.UseShortCutLinks | VehicleDrivingFlags.AvoidEmptyVehicles, 13f);
            driveTask.AddTask.DriveTo(missionTargetVehicle, driveScenarioLocation, 20, VehicleDrivingFlags.FollowTraffic | VehicleDrivingFlags.UseShortCutLinks | VehicleDrivingFlags.AvoidEmptyVehicles, 13f);
            driveTask.AddTask.Pause(1);
            driveTask.Close();
            missionScenarioPeds[0].Task.PerformSequence(driveTask);
            driveTask.Dispose();

            // A coin flip, since RND.Next(0, 2) gives 0 or 1.
            bool hasPassenger = RND.Next(0, 2) == 1;
            if (hasPassenger && missionTargetVehicle.PassengerCapacity > 0)
            {
                missionScenarioPeds[1] = missionTargetVehicle.CreateRandomPedOnSeat(VehicleSeat.Passenger);
                if (missionScenarioPeds[1] != null) missionScenarioPeds[1].StaysInVehicleWhenJacked = false;
            }

            int pedCount = hasPassenger ? 2 : 1;
            for (int p = 0; p < pedCount; p++)
            {
                // Slot 1 is checked only when the coin flip chose a passenger. RND.Next(0, 10) >=
                // 7 holds for 7, 8 or 9, a 30% chance per occupant of a pistol with 24 rounds.
                if (missionScenarioPeds[p] != null && RND.Next(0, 10) >= 7)
                    missionScenarioPeds[p].Weapons.Give(WeaponHash.Pistol, 24, false, true);
            }
        }

        /// <summary>
        /// Makes the target breakable and spawns the station's peds, then fills up to two random
        /// free parking spots from this station's config with local patrol cars. Nothing more is
        /// added when no config is found or it has fewer than two spots.
        /// </summary>
        void StartScenarioPoliceParking()
        {
            missionTargetVehicle.LockStatus = VehicleLockStatus.CanBeBrokenInto;
            SpawnPoliceParkingPeds();

            PoliceStationConfig cfg = PoliceStationManager.GetConfig(new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z));
            if (cfg != null && cfg.ParkingSpots.Count > 1)
            {
                GetLocalPoliceModels(new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z), out _ /*unused ped models*/, out List<Model> vehModels);

                List<ParkingSpot> freeSpots = new List<ParkingSpot>();
                foreach (ParkingSpot spot in cfg.ParkingSpots)
                {
                    // A spot counts as free when it is more than 2.5 m from the target and no
                    // vehicle lies within 2.5 m of it.
                    if (World.GetDistance(spot.Position, missionTargetVehicle.Position) > 2.5f)
                    {
                        Vehicle[] nearby = World.GetNearbyVehicles(spot.Position, 2.5f);
                        if (nearby.Length == 0) freeSpots.Add(spot);
                    }
                }

                // Shuffles the spots by sorting on a fresh random key for each one.
                freeSpots = freeSpots.OrderBy(x => RND.Next()).ToList();

                // Example: five free spots give two cars, one free spot gives one, and none gives
                // none.
                int spawnCount = Math.Min(2, freeSpots.Count);
                for (int i = 0; i < spawnCount; i++)
                {
                    Model patrolCarModel = vehModels[RND.Next(vehModels.Count)];
                    patrolCarModel.Request();
                    int modelLoadTimeout = 0;
                    while (!patrolCarModel.IsLoaded && modelLoadTimeout < 100)
                    {
                        Script.Yield();
                        modelLoadTimeout++;
                    }
                    // If the model did not load within 100 yields, that spot is skipped but still
                    // counted, so fewer than two cars can appear.
                    if (patrolCarModel.IsLoaded)
                    {
                        ParkingSpot spot = freeSpots[i];
                        Vehicle patrolCar = World.CreateVehicle(patrolCarModel, spot.Position, spot.Heading);
                        if (patrolCar != null && patrolCar.Exists())
                        {
                            patrolCar.PlaceOnGround();
                            // Stores the car in the first empty or deleted slot from index 1 up,
                            // leaving slot 0 to the target. Only a stored car is made persistent,
                            // so with every slot taken it stays non-persistent.
                            for (int j = 1; j < missionScenarioVehicles.Length; j++)
                            {
                                if (missionScenarioVehicles[j] == null || !missionScenarioVehicles[j].Exists())
                                {
                                    missionScenarioVehicles[j] = patrolCar;
                                    patrolCar.IsPersistent = true;
                                    break;
                                }
                            }
                        }
                    }
                    patrolCarModel.MarkAsNoLongerNeeded();
                }
            }
        }

        /// <summary>
        /// Places a flatbed and two tow trucks at fixed coordinates with heading 70 and marks the
        /// tow truck with a yellow blip. Each spawn point is first cleared of non-persistent
        /// vehicles within 4.5 m, except the one the player is in. The model wait has no yield cap,
        /// so the script stays in that loop until all three models load.
        /// </summary>
        void SpawnVladEquipment()
        {
            Vector3 fPos = new Vector3(700.9625f, -1107.502f, 21.97461f);
            Vector3 tPos = new Vector3(702.5582f, -1102.227f, 21.95126f);
            Vector3 t2Pos = new Vector3(698.2028f, -1113.477f, 22.03078f);
            float heading = 70f;
            
            Vector3[] spawnPositions = { fPos, tPos, t2Pos };
            foreach (var pos in spawnPositions)
            {
                var nearby = World.GetNearbyVehicles(pos, 4.5f);
                foreach (var v in nearby)
                {
                    if (v != null && v.Exists() && v != playerPed.CurrentVehicle && !v.IsPersistent)
                    {
                        v.Delete();
                    }
                }
            }
            
            var fModel = new Model(VehicleHash.Flatbed);
            var tModel = new Model(VehicleHash.TowTruck);
            var t2Model = new Model(VehicleHash.TowTruck2);
            fModel.Request(); tModel.Request(); t2Model.Request();
            
            while (!fModel.IsLoaded || !tModel.IsLoaded || !t2Model.IsLoaded) Script.Yield();
            
            vladFlatbed = World.CreateVehicle(fModel, fPos, heading);
            vladTowTruck = World.CreateVehicle(tModel, tPos, heading);
            vladTowTruck2 = World.CreateVehicle(t2Model, t2Pos, heading);
            
            vladFlatbed.IsPersistent = true;
            vladTowTruck.IsPersistent = true;
            vladTowTruck2.IsPersistent = true;
            
            fModel.MarkAsNoLongerNeeded();
            tModel.MarkAsNoLongerNeeded();
            t2Model.MarkAsNoLongerNeeded();
            
            vladEquipmentBlip = World.CreateBlip(tPos);
            vladEquipmentBlip.Sprite = BlipSprite.TowTruck;
            vladEquipmentBlip.Color = BlipColor.Yellow;
            // A scriptLanguage of 0 selects the English name; any other value selects the Polish
            // one.
            vladEquipmentBlip.Name = scriptLanguage == 0 ? "Vlad's Equipment" : "Sprzęt Vlada";
        }

        /// <summary>
        /// Picks a guard tier from wantedCars[5].Price. The first threshold the price meets decides
        /// the guard models and weapon pool, and the number of models decides how many guards
        /// spawn. Example: 180000 fails the 250000 and 200000 checks and meets 170000, so three
        /// guards get a random MicroSMG, MiniSMG or Pistol with 50 rounds. Below 100000, a single
        /// bouncer gets a pistol with 24.
        /// </summary>
        void StartScenarioProtect()
        {
            missionTargetVehicle.LockStatus = VehicleLockStatus.CanBeBrokenInto;
            int price = wantedCars[5].Price;

            if (price >= 250000)
            {
                SpawnProtectPeds(
                    new[] { "s_m_m_highsec_01", "s_m_m_highsec_02", "u_m_m_jewelsec_01", "s_m_m_highsec_02" },
                    (int pedIndex) => {
                        // RND.Next(0, 5) covers all five indices of the weapon array; the selector
                        // ignores pedIndex.
                        int choice = RND.Next(0, 5);
                        WeaponHash[] weapons = { WeaponHash.CombatPDW, WeaponHash.AssaultSMG, WeaponHash.AssaultRifle, WeaponHash.SMG, WeaponHash.AdvancedRifle };
                        return (weapons[choice], 100);
                    });
            }
            else if (price >= 200000)
            {
                SpawnProtectPeds(
                    new[] { "s_m_m_highsec_01", "s_m_m_highsec_02", "u_m_m_jewelsec_01" },
                    (int pedIndex) => {
                        int choice = RND.Next(0, 3);
                        WeaponHash[] weapons = { WeaponHash.MiniSMG, WeaponHash.Pistol50, WeaponHash.SMG };
                        return (weapons[choice], 100);
                    });
            }
            else if (price >= 170000)
            {
                SpawnProtectPeds(
                    new[] { "s_m_m_highsec_01", "s_m_m_highsec_02", "u_m_m_jewelsec_01" },
                    (int pedIndex) => {
                        int choice = RND.Next(0, 3);
                        WeaponHash[] weapons = { WeaponHash.MicroSMG, WeaponHash.MiniSMG, WeaponHash.Pistol };
                        return (weapons[choice], 50);
                    });
            }
            else if (price >= 150000)
            {
                SpawnProtectPeds(
                    new[] { "u_m_m_jewelsec_01", "s_m_m_bouncer_01" },
                    (int pedIndex) => (WeaponHash.Pistol50, 24));
            }
            else if (price >= 100000)
            {
                SpawnProtectPeds(
                    new[] { "u_m_m_jewelsec_01", "s_m_m_bouncer_01" },
                    (int pedIndex) => (WeaponHash.Pistol, 24));
            }
            else
            {
                SpawnProtectPeds(
                    new[] { "s_m_m_bouncer_01" },
                    (int pedIndex) => (WeaponHash.Pistol, 24));
            }
        }

        /// <summary>
        /// RND.Next excludes max, so the draw runs from min to max - 1. Prices of 260000 or more
        /// raise the range, and passengers add 4 to both ends. A 300000 car gives 36 to 51 for a
        /// driver and 40 to 55 for a passenger; below 260000, it gives 32 to 45 and 36 to 49.
        /// </summary>
        int GetTransportEscortAccuracy(bool isPassenger, int targetPrice)
        {
            int min = targetPrice >= 260000 ? 36 : 32;
            int max = targetPrice >= 260000 ? 52 : 46;

            if (isPassenger)
            {
                min += 4;
                max += 4;
            }

            return RND.Next(min, max);
        }

        /// <summary>
        /// Stronger weapons get higher bands, each exclusive at the top, so a Pistol gives 18 to 30
        /// and the rifles 34 to 48. Any weapon not listed falls to 22 to 35.
        /// </summary>
        int GetProtectGuardAccuracy(WeaponHash weapon)
        {
            switch (weapon)
            {
                case WeaponHash.Pistol:
                    return RND.Next(18, 31);
                case WeaponHash.Pistol50:
                    return RND.Next(24, 37);
                case WeaponHash.MicroSMG:
                case WeaponHash.MiniSMG:
                    return RND.Next(26, 40);
                case WeaponHash.SMG:
                case WeaponHash.AssaultSMG:
                    return RND.Next(30, 44);
                case WeaponHash.CombatPDW:
                case WeaponHash.AssaultRifle:
                case WeaponHash.AdvancedRifle:
                    return RND.Next(34, 49);
                default:
                    return RND.Next(22, 36);
            }
        }

        /// <summary>
        /// Seat 0 draws 28 to 38; every other seat index draws 34 to 46.
        /// </summary>
        int GetPursuitAccuracy(int seatIndex)
        {
            if (seatIndex == 0)
                return RND.Next(28, 39);

            return RND.Next(34, 47);
        }

        /// <summary>
        /// A wanted level of 2 or above draws 24 to 36; lower levels, including 0, draw 18 to 28.
        /// </summary>
        int GetPoliceChaseAccuracy(int wantedLevel)
        {
            if (wantedLevel >= 2)
                return RND.Next(24, 37);

            return RND.Next(18, 29);
        }

        /// <summary>
        /// Spawns one guard per model name, placing guard i at offset spots[i] from the target. The
        /// spots are the four corners 3 m out along the world X and Y axes, not the car's own axes,
        /// so models may hold at most four names. Each guard's first action time, 1200 to 4999 ms
        /// from now, is stored in its own slot of protectGuardNextActionTime.
        /// </summary>
        void SpawnProtectPeds(string[] models, Func<int, (WeaponHash, int)> weaponSelector)
        {
            Vector3[] spots = {
                new Vector3(3f, 3f, 0),
                new Vector3(3f, -3f, 0),
                new Vector3(-3f, -3f, 0),
                new Vector3(-3f, 3f, 0)
            };

            string[] scenarios = { "WORLD_HUMAN_SMOKING", "WORLD_HUMAN_STAND_MOBILE", "WORLD_HUMAN_GUARD_STAND", "WORLD_HUMAN_COP_IDLES" };

            for (int i = 0; i < models.Length; i++)
            {
                missionScenarioPeds[i] = World.CreatePed(models[i], missionTargetVehicle.Position + spots[i]);
                // A failed spawn leaves slot i as returned and moves on; that guard's spot is not
                // reused.
                if (missionScenarioPeds[i] == null || !missionScenarioPeds[i].Exists()) continue;

                // RND.Next(0, 360) gives 0 to 359 degrees.
                missionScenarioPeds[i].Heading = RND.Next(0, 360);
                var (weapon, ammo) = weaponSelector(i);
                missionScenarioPeds[i].Weapons.Give(weapon, ammo, true, true);
                // Accuracy is keyed to the weapon actually given, so the tier's weapon pick also
                // sets the guard's aim.
                missionScenarioPeds[i].Accuracy = GetProtectGuardAccuracy(weapon);
                missionScenarioPeds[i].Armor = RND.Next(20, 81);
                missionScenarioPeds[i].KeepTaskWhenMarkedAsNoLongerNeeded = true;
                // BlockPermanentEvents keeps ambient events from overriding the guard's tasks.
                missionScenarioPeds[i].BlockPermanentEvents = true;
                // RND.Next(1, 3) gives a combat ability of 1 or 2; the range, attribute and flee
                // values that follow are the same for every guard.
                Function.Call(Hash.SET_PED_COMBAT_ABILITY, missionScenarioPeds[i], RND.Next(1, 3));
                Function.Call(Hash.SET_PED_COMBAT_RANGE, missionScenarioPeds[i], 1);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, missionScenarioPeds[i], 46, true);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, missionScenarioPeds[i], 5, true);
                Function.Call(Hash.SET_PED_COMBAT_ATTRIBUTES, missionScenarioPeds[i], 13, true);
                Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, missionScenarioPeds[i], 0, 0);
                Function.Call(Hash.TASK_START_SCENARIO_IN_PLACE, missionScenarioPeds[i], scenarios[RND.Next(scenarios.Length)], 0, true);
                protectGuardNextActionTime[i] = Game.GameTime + RND.Next(1200, 5000);
            }
        }

        /// <summary>
        /// Does nothing unless a mission is active and its scenario has started. Otherwise it runs
        /// the drive respawn check, then the drive and parking restarts in that order. If the race
        /// was lost, it ends the mission and clears raceLost so a later call does not end it again.
        /// </summary>
        void RestartPedsSequences()
        {
            if (!missionActive || !missionScenarioStarted) return;

            RestartDriveVehicleRespawn();
            RestartDriveSequence();
            RestartParkingSequence();

            if (raceLost)
            {
                EndMission();
                raceLost = false;
            }
        }

        /// <summary>
        /// Applies only to the Drive scenario while the target is neither found nor confirmed. When
        /// the target car is off screen and more than 330 m from driveScenarioLocation, it is
        /// placed on a street near the point GetCoordsInDistance returns for 80 m from that
        /// location.
        /// </summary>
        void RestartDriveVehicleRespawn()
        {
            if (missionTargetFound) return;
            if (missionTargetConfirmed) return;
            if (missionLocation.Scenario != Location.ScenarioType.Drive) return;
            if (missionTargetVehicle.IsOnScreen) return;
            if (missionTargetVehicle.IsInRange(driveScenarioLocation, 330.0f)) return;

            PlaceVehicleOnStreet(GetCoordsInDistance(driveScenarioLocation, 80.0f), missionTargetVehicle);
            if (debugMode) Notification.PostTicker("Vehicle respawned in zone", false, false);
        }
    }
}
