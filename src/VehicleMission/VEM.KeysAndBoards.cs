/*
 * Handles the script's key presses, which are mostly debug tools, and sets up the whiteboard props
 * and their lights. Pressing Pause and Scroll Lock together toggles debugMode, and almost every
 * other key does something only while it is on. The E key spawns each newly added eligible car in
 * turn under the player and saves a screenshot of it, using the same IsEligibleForWantedList
 * filter that CheckMissingImages applies. SpawnWhiteboards rebuilds the boards and then calls
 * RespawnBoardLights, and DrawBoardLights respawns the lights when any have gone missing, at most
 * once every 2000 ms of game time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using System.Windows.Forms;
using GTA.UI;
using System.IO;

using System.Diagnostics;
using System.Security;
using System.Media;
using iFruitAddon2;
using System.Reflection;


namespace VehicleMission
{
    public partial class VEM : Script
    {
        /// <summary>
        /// Each key is tested by its own if, so one press runs only the block for its key code, and
        /// every block except the toggle combo and the empty K block needs debugMode.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs k)
        {
            // The toggle fires whichever of the two keys goes down second, because the event
            // carries that key and IsKeyPressed checks that the other is still held.
            if ((k.KeyCode == Keys.Pause && Game.IsKeyPressed(Keys.Scroll)) || (k.KeyCode == Keys.Scroll && Game.IsKeyPressed(Keys.Pause)))
            {
                debugMode = !debugMode;
                // Toggling debug mode in either direction also clears garageDoorsLocked.
                garageDoorsLocked = false;
                Notification.PostTicker("Debug Mode: " + debugMode.ToString(), false, false);
            }
            if (k.KeyCode == Keys.F12 && debugMode)
            {
                // All five wanted slots are nulled, and FillWantedCarList is called after each
                // slot is cleared rather than once at the end.
                for (int i = 0; i < 5; i++)
                {
                    wantedCars[i] = null;
                    FillWantedCarList();
                }

                Notification.PostTicker("New Vehicle List", false, false);
            }

            if (k.KeyCode == Keys.L && debugMode)
            {
                UI_Debug.Enabled = !UI_Debug.Enabled;
            }
            if (k.KeyCode == Keys.I && debugMode)
            {
                // Only non-null wanted slots are candidates, so a list with two filled slots picks
                // from those two.
                var allCars = new List<Car>();
                for (int i = 0; i < 5; i++)
                    if (wantedCars[i] != null)
                        allCars.Add(wantedCars[i]);

                // With no wanted cars the red ticker is posted and nothing is spawned.
                if (allCars.Count == 0)
                {
                    Notification.PostTicker("~r~Brak pojazdów na liście!", false, false);
                }
                else
                {
                    Vector3[] garages = new[] {
        garageLocation1, garageLocation2, garageLocation3, garageLocation4 };
                    // The garage nearest the player wins, and OrderBy is stable, so a distance tie
                    // goes to the one listed first in the array.
                    Vector3 garage = garages.OrderBy(g => World.GetDistance(playerPed.Position, g)).First();
                    // The upper bound of RND.Next is exclusive, so with three cars the index is 0,
                    // 1 or 2.
                    Car car = allCars[RND.Next(0, allCars.Count)];
                    Vector3 spawnPos = World.GetNextPositionOnStreet(garage);
                    // Tworzenie pojazdu i ustawianie gracza w środku
                    car.Model.Request();
                    while (!car.Model.IsLoaded) Script.Wait(100);
                    // The loop above yields in 100 ms steps until the model is loaded, so
                    // CreateVehicle only ever gets a loaded model, facing the player's own
                    // heading.
                    var vehicle = World.CreateVehicle(car.Model, spawnPos, playerPed.Heading);
                    // The model is released once the vehicle exists, and the player is then put in
                    // as driver with the engine already running.
                    car.Model.MarkAsNoLongerNeeded();
                    vehicle.PlaceOnGround();
                    vehicle.IsEngineRunning = true;
                    playerPed.SetIntoVehicle(vehicle, VehicleSeat.Driver);
                }
            }
            // Since && binds tighter than ||, each character name is paired only with its own
            // contact flag, and the mission starts only for the character who is currently played.
            if (k.KeyCode == Keys.NumPad0 && debugMode)
            {
                if (currentCharacterName == "Michael" && contactCreatedMichael ||
                    currentCharacterName == "Franklin" && contactCreatedFranklin ||
                    currentCharacterName == "Trevor" && contactCreatedTrevor)
                {
                    StartMission();
                }
            }

            if (k.KeyCode == Keys.NumPad1 && debugMode)
            {
                EndMission();
            }
            if (k.KeyCode == Keys.NumPad4 && debugMode)
            {

            }

            // Captures a screenshot of every eligible car among the last newVehicles entries of
            // Cars.CarList. For example, with 500 entries and newVehicles 12 it checks indices 488
            // to 499, and with newVehicles 600 Math.Max clamps the start to 0, so the whole list
            // is checked.
            if (k.KeyCode == Keys.E && debugMode)
            {
                // ⚠️ Zapobieganie wielokrotnemu uruchomieniu
                if (boardPhotoCapturing) return;
                // A zero or negative count stops here with a hint to set it.
                if (newVehicles <= 0)
                {
                    Notification.PostTicker("~y~Ustaw newVehicles na liczbę nowych pojazdów.", false, false);
                    return;
                }

                List<Car> targets = new List<Car>();
                int alreadyKnownCarCount = Math.Max(0, Cars.CarList.Count - newVehicles);

                for (int i = alreadyKnownCarCount; i < Cars.CarList.Count; i++)
                {
                    var c = Cars.CarList[i];
                    if (IsEligibleForWantedList(c))
                        targets.Add(c);
                }

                // This return and the on-foot return below both happen before the camera lock, the
                // hidden ped or the busy flag, so nothing needs undoing.
                if (targets.Count == 0)
                {
                    Notification.PostTicker("~y~Brak nowych pojazdów kwalifikujących się do listy.", false, false);
                    return;
                }

                // The photos are taken from the vehicle the player sits in, so on foot nothing is
                // locked or hidden.
                if (!playerPed.IsInVehicle()) return;

                // The flag is raised before the lock, so repeat E presses return early until the
                // finally block clears it.
                boardPhotoCapturing = true;
                StartBoardPhotoCaptureCameraLock();
                Notification.PostTicker("~y~Robię zdjęcia ~w~" + targets.Count + " ~y~pojazdów...", false, false);

                // The folder goes on the user's desktop, and CreateDirectory does nothing if it
                // already exists.
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "NewVehiclesIMG");
                Directory.CreateDirectory(folder);

                // The ped is hidden for the shots, and the finally block makes it visible again.
                playerPed.IsVisible = false;
                int count = 0;
                // Every color whose enum name contains "Black" is dropped, so replacement colors
                // are never black.
                var availableColors = Enum.GetValues(typeof(VehicleColor))
    .Cast<VehicleColor>()
    .Where(c => !c.ToString().Contains("Black"))
    .ToArray();
                // The base point and heading are read once from the starting vehicle, so every
                // shot is taken at the same spot even though that vehicle is replaced.
                Vector3 spawnBase = playerPed.CurrentVehicle.Position;
                float heading = playerPed.CurrentVehicle.Heading;

                try
                {
                    // For each target: load the model, spawn the car, recolor it if needed, swap
                    // the player into it, ground it, wait and capture.
                    foreach (var car in targets)
                    {
                        car.Model.Request();
                        while (!car.Model.IsLoaded) Script.Wait(0);

                        // The car spawns 3 units above the base point while the previous vehicle
                        // still sits there, and PlaceOnGround lowers it after the old one is
                        // deleted.
                        Vehicle veh = World.CreateVehicle(car.Model, spawnBase + new Vector3(0, 0, 3), heading);
                        string pc = veh.Mods.PrimaryColor.ToString();
                        // The name check is lowercased, so any color name with "black" in any
                        // casing gets a random non-black primary, and the secondary color is set
                        // to match.
                        if (pc.ToLower().Contains("black"))
                        {
                            veh.Mods.PrimaryColor = availableColors[RND.Next(availableColors.Length)];
                            veh.Mods.SecondaryColor = veh.Mods.PrimaryColor;
                        }
                        // The vehicle the player is in is deleted before the swap: the starting
                        // vehicle on the first pass, then the previous shot's car, so only one
                        // capture car exists at a time.
                        playerPed.CurrentVehicle.MarkAsNoLongerNeeded();
                        playerPed.CurrentVehicle.Model.MarkAsNoLongerNeeded();
                        playerPed.CurrentVehicle.Delete();
                        playerPed.SetIntoVehicle(veh, VehicleSeat.Driver);
                        veh.PlaceOnGround();
                        veh.IsEngineRunning = false;

                        // The loop yields each tick for 200 ms of game time before the screenshot
                        // is taken.
                        int waitTick = Game.GameTime + 200;
                        while (Game.GameTime < waitTick) Script.Wait(0);

                        CaptureMyScreenToFolder(folder, car.DisplayName);

                        car.Model.MarkAsNoLongerNeeded();
                        // Only finished shots are counted; if an exception leaves the loop, the
                        // finally block still restores state but the success ticker is never
                        // posted.
                        count++;
                    }
                }
                finally
                {
                    // Runs whether the loop completes or throws, releasing the camera lock,
                    // showing the ped and clearing the busy flag.
                    StopBoardPhotoCaptureCameraLock();
                    playerPed.IsVisible = true;
                    boardPhotoCapturing = false; // ✅ odblokuj po zakończeniu
                }

                Notification.PostTicker("~g~Gotowe! Zdjęcia zapisane na pulpicie w NewVehiclesIMG (~w~" + count + "~g~ plików).", false, false);
            }
            if (k.KeyCode == Keys.K)
            {

            }
            // Teleports the player near the active mission, with an offset that depends on the
            // scenario; with no active mission, or another scenario type, nothing moves.
            if (k.KeyCode == Keys.O && debugMode)
            {
                if (missionActive)
                {
                    if (missionLocation.Scenario == Location.ScenarioType.Drive ||
                        missionLocation.Scenario == Location.ScenarioType.Parking)
                    {
                        // Drive and Parking scenarios drop the player 3 units above
                        // driveScenarioLocation.
                        playerPed.Position = new Vector3(driveScenarioLocation.X, driveScenarioLocation.Y, driveScenarioLocation.Z + 3);
                    }
                    else if (missionLocation.Scenario == Location.ScenarioType.Protect)
                    {
                        // Protect and PoliceParking both move the player to the street position
                        // nearest the mission location.
                        playerPed.Position = World.GetNextPositionOnStreet(new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z));
                    }
                    else if (missionLocation.Scenario == Location.ScenarioType.PoliceParking)
                    {
                        playerPed.Position = World.GetNextPositionOnStreet(new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z));
                    }
                    else if (missionLocation.Scenario == Location.ScenarioType.Race)
                    {
                        // Race goes 10 units ahead of the target vehicle and 3 up; Transport goes
                        // 7 ahead and, through RightVector times -3, 3 to its left.
                        playerPed.Position = missionTargetVehicle.Position + missionTargetVehicle.ForwardVector * 10 + missionTargetVehicle.UpVector * 3;
                    }
                    else if (missionLocation.Scenario == Location.ScenarioType.Transport)
                    {
                        playerPed.Position = missionTargetVehicle.Position + missionTargetVehicle.ForwardVector * 7 + missionTargetVehicle.RightVector * -3;
                    }

                }
            }

            // Appends a Location declaration built from the ped's position to the "notka" value in
            // the Notes section and saves it, only while the player is in a vehicle.
            if (k.KeyCode == Keys.NumPad7 && debugMode)
            {
                if (playerPed.IsInVehicle())
                {
                    string note = Settings.GetValue("Notes", "notka", "");
                    // This key always writes the name Loc0 and does not advance
                    // savedLocationCount. Convert.ToInt32 rounds the heading half to even, so 89.5
                    // becomes 90 and 90.5 also becomes 90.
                    note = note + " \n" + "public static Location Loc0 = new Location(" + playerPed.Position.X + ",, " + playerPed.Position.Y + ",, " + playerPed.Position.Z + ",, " + Convert.ToInt32(playerPed.CurrentVehicle.Heading) + ",, Location.ZoneLevel.Rich,,, Location.ScenarioType.Protect" + ");";
                    Settings.SetValue("Notes", "notka", note);
                    Settings.Save();
                    Notification.PostTicker("Saved: " + playerPed.CurrentVehicle.Position, false, false);
                }
            }
            if (k.KeyCode == Keys.NumPad8 && debugMode)
            {
                if (playerPed.IsInVehicle())
                {
                    // These numbered saves differ from each other only in the zone and scenario
                    // text they write.
                    string note = Settings.GetValue("Notes", "notka", "");
                    // Each save appends one more line to the stored note, and savedLocationCount gives
                    // each new line a different variable name.
                    note = note + " \n" + "public static Location Loc" + savedLocationCount + " = new Location(" + playerPed.Position.X + ",, " + playerPed.Position.Y + ",, " + playerPed.Position.Z + ",, " + Convert.ToInt32(playerPed.CurrentVehicle.Heading) + ",, Location.ZoneLevel.Rich,,, Location.ScenarioType.Parking" + ");";
                    Settings.SetValue("Notes", "notka", note);
                    Settings.Save();
                    Notification.PostTicker("Saved: " + playerPed.CurrentVehicle.Position, false, false);
                    savedLocationCount += 1;
                }
            }
            // NumPad9 writes the Rich zone with the Drive scenario.
            if (k.KeyCode == Keys.NumPad9 && debugMode)
            {
                if (playerPed.IsInVehicle())
                {
                    string note = Settings.GetValue("Notes", "notka", "");
                    note = note + " \n" + "public static Location Loc" + savedLocationCount + " = new Location(" + playerPed.Position.X + ",, " + playerPed.Position.Y + ",, " + playerPed.Position.Z + ",, " + Convert.ToInt32(playerPed.CurrentVehicle.Heading) + ",, Location.ZoneLevel.Rich,,, Location.ScenarioType.Drive" + ");";
                    Settings.SetValue("Notes", "notka", note);
                    Settings.Save();
                    Notification.PostTicker("Saved: " + playerPed.CurrentVehicle.Position, false, false);
                    savedLocationCount += 1;
                }
            }
            // NumPad5 writes the Mid zone with the Parking scenario.
            if (k.KeyCode == Keys.NumPad5 && debugMode)
            {
                if (playerPed.IsInVehicle())
                {
                    string note = Settings.GetValue("Notes", "notka", "");
                    note = note + " \n" + "public static Location Loc" + savedLocationCount + " = new Location(" + playerPed.Position.X + ",, " + playerPed.Position.Y + ",, " + playerPed.Position.Z + ",, " + Convert.ToInt32(playerPed.CurrentVehicle.Heading) + ",, Location.ZoneLevel.Mid,,, Location.ScenarioType.Parking" + ");";
                    Settings.SetValue("Notes", "notka", note);
                    Settings.Save();
                    Notification.PostTicker("Saved: " + playerPed.CurrentVehicle.Position, false, false);
                    savedLocationCount += 1;
                }
            }
            // NumPad6 writes the Mid zone with the Drive scenario.
            if (k.KeyCode == Keys.NumPad6 && debugMode)
            {
                if (playerPed.IsInVehicle())
                {
                    string note = Settings.GetValue("Notes", "notka", "");
                    note = note + " \n" + "public static Location Loc" + savedLocationCount + " = new Location(" + playerPed.Position.X + ",, " + playerPed.Position.Y + ",, " + playerPed.Position.Z + ",, " + Convert.ToInt32(playerPed.CurrentVehicle.Heading) + ",, Location.ZoneLevel.Mid,,, Location.ScenarioType.Drive" + ");";
                    Settings.SetValue("Notes", "notka", note);
                    Settings.Save();
                    Notification.PostTicker("Saved: " + playerPed.CurrentVehicle.Position, false, false);
                    savedLocationCount += 1;
                }
            }
            // NumPad2 writes the Poor zone with the Parking scenario.
            if (k.KeyCode == Keys.NumPad2 && debugMode)
            {
                if (playerPed.IsInVehicle())
                {
                    string note = Settings.GetValue("Notes", "notka", "");
                    note = note + " \n" + "public static Location Loc" + savedLocationCount + " = new Location(" + playerPed.Position.X + ",, " + playerPed.Position.Y + ",, " + playerPed.Position.Z + ",, " + Convert.ToInt32(playerPed.CurrentVehicle.Heading) + ",, Location.ZoneLevel.Poor,,, Location.ScenarioType.Parking" + ");";
                    Settings.SetValue("Notes", "notka", note);
                    Settings.Save();
                    Notification.PostTicker("Saved: " + playerPed.CurrentVehicle.Position, false, false);
                    savedLocationCount += 1;
                }
            }
            // NumPad3 writes the Poor zone with the Drive scenario.
            if (k.KeyCode == Keys.NumPad3 && debugMode)
            {
                if (playerPed.IsInVehicle())
                {
                    string note = Settings.GetValue("Notes", "notka", "");
                    note = note + " \n" + "public static Location Loc" + savedLocationCount + " = new Location(" + playerPed.Position.X + ",, " + playerPed.Position.Y + ",, " + playerPed.Position.Z + ",, " + Convert.ToInt32(playerPed.CurrentVehicle.Heading) + ",, Location.ZoneLevel.Poor, Location.ScenarioType.Drive" + ");";
                    Settings.SetValue("Notes", "notka", note);
                    Settings.Save();
                    Notification.PostTicker("Saved: " + playerPed.CurrentVehicle.Position, false, false);
                    savedLocationCount += 1;
                }
            }
            // Writes to a different key, "notes", and uses the vehicle's position formatted with
            // dot and an f suffix. The name is a random letter from a to z (97 plus 0 to 25)
            // followed by four digits from 0 to 8.
            if (k.KeyCode == Keys.T && debugMode)
            {
                string note = Settings.GetValue("Notes", "notes", "");
                char let = (char)((97) + RND.Next(0, 26));
                // The nesting adds each digit to the string on its right, so the parts join as
                // text rather than summing; for example 'k' with 3, 0, 7, 1 gives k3071.
                note = (note + ("\npublic static Location "
                                + (let + (RND.Next(0, 9)
                                + (RND.Next(0, 9)
                                + (RND.Next(0, 9)
                                + (RND.Next(0, 9)
                                + (" = new Location("
                                + (playerPed.CurrentVehicle.Position.X.ToString(dot) + ("f, "
                                + (playerPed.CurrentVehicle.Position.Y.ToString(dot) + ("f, "
                                + (playerPed.CurrentVehicle.Position.Z.ToString(dot) + ("f, "
                                + (playerPed.CurrentVehicle.Heading.ToString(dot) + "f, Location.ZoneLevel.Poor, Location.ScenarioType.Transport);")))))))))))))));
                Settings.SetValue("Notes", "notes", note);
                Settings.Save();
                Notification.PostTicker("location saved", false, false);
            }
        }

        /// <summary>
        /// Clears the photo pins and waits up to 100 yields for the board model. If it is not
        /// loaded by then, the method returns without creating any board.
        /// </summary>
        private void SpawnWhiteboards()
        {
            Model whiteboardModel = new Model(1335593994);
            whiteboardModel.Request();
            // Pin clearing runs before the load wait, so pins are gone even when the method
            // returns early.
            ClearAllBoardPhotoPins();

            int loadAttempts = 0;
            while (!whiteboardModel.IsLoaded && loadAttempts < 100)
            {
                Script.Yield();
                loadAttempts++;
            }

            if (!whiteboardModel.IsLoaded) return;

            for (int i = 0; i < 4; i++)
            {
                // Any board of the same model within 1.0 unit of the spot is deleted first, so
                // repeated calls do not stack duplicates.
                Prop existingBoard = World.GetClosestProp(boardLocations[i], 1.0f, new Model[] { whiteboardModel });
                if (existingBoard != null && existingBoard.Exists())
                    existingBoard.Delete();

                whiteboards[i] = World.CreateProp(whiteboardModel, boardLocations[i], boardRotations[i], false, false);

                if (whiteboards[i] != null)
                {
                    // Position and rotation are set again after creation and then frozen, so the
                    // board holds the exact configured placement.
                    whiteboards[i].Position = boardLocations[i];
                    whiteboards[i].Rotation = boardRotations[i];
                    whiteboards[i].IsPositionFrozen = true;
                }
            }
            // On the first call the texture dictionary is usually only requested, which returns
            // false, so pins are skipped until a later call.
            if (CheckIfBoardPhotosAvailable())
                TrySpawnBoardPhotoPins();
            RespawnBoardLights();
            whiteboardModel.MarkAsNoLongerNeeded();
        }
        /// <summary>
        /// Recreates one light per board location, waiting up to 80 yields for the model. It
        /// indexes whiteboards, boardLights and boardRotations by boardLocations.Length, so each
        /// needs at least that many entries.
        /// </summary>
        private void RespawnBoardLights()
        {
            boardLightModel.Request();
            int loadAttempts = 0;
            while (!boardLightModel.IsLoaded && loadAttempts < 80)
            {
                Script.Yield();
                loadAttempts++;
            }

            if (!boardLightModel.IsLoaded) return;

            for (int i = 0; i < boardLocations.Length; i++)
            {
                if (boardLights[i] != null && boardLights[i].Exists())
                    boardLights[i].Delete();

                // A live board supplies its actual position and facing, and the configured values
                // are used only when the board is missing.
                Prop board = whiteboards[i] != null && whiteboards[i].Exists() ? whiteboards[i] : null;
                Vector3 boardPos = board != null ? board.Position : boardLocations[i];
                // Forward is derived from the yaw in degrees as (-sin, cos, 0): Z 0 gives (0, 1,
                // 0) and Z 90 gives (-1, 0, 0).
                Vector3 boardForward = board != null
                    ? board.ForwardVector
                    : new Vector3(-(float)Math.Sin(boardRotations[i].Z * Math.PI / 180.0), (float)Math.Cos(boardRotations[i].Z * Math.PI / 180.0), 0f);

                // The light sits boardLightVerticalOffset above the board and
                // boardLightForwardOffset along its facing.
                Vector3 lightPos = boardPos
                    + new Vector3(0f, 0f, boardLightVerticalOffset)
                    + boardForward * boardLightForwardOffset;

                Vector3 lightRot = (board != null ? board.Rotation : boardRotations[i]) + boardLightRotationOffset;

                boardLights[i] = World.CreateProp(boardLightModel, lightPos, lightRot, false, false);

                if (boardLights[i] != null && boardLights[i].Exists())
                {
                    boardLights[i].Position = lightPos;
                    boardLights[i].Rotation = lightRot;
                    boardLights[i].IsCollisionEnabled = false;
                    boardLights[i].IsPositionFrozen = true;
                }
            }

            // The flag is set even when some CreateProp calls returned null, and the next check in
            // DrawBoardLights finds those gaps. A failed model load returns earlier and leaves the
            // flag unchanged.
            boardLightsSpawned = true;
        }

        private void DrawBoardLights()
        {
            // Until the lights are first spawned, every call does the check; after that it is
            // throttled, for example a check at GameTime 10000 skips calls until 12000.
            if (boardLightsSpawned && Game.GameTime < nextBoardLightRespawnCheckTime)
                return;

            nextBoardLightRespawnCheckTime = Game.GameTime + 2000;

            bool needsRespawn = !boardLightsSpawned;
            if (!needsRespawn)
            {
                for (int i = 0; i < boardLights.Length; i++)
                {
                    if (boardLights[i] == null || !boardLights[i].Exists())
                    {
                        needsRespawn = true;
                        break;
                    }
                }
            }

            // A single missing or deleted light makes RespawnBoardLights rebuild all of them, not
            // only the gaps.
            if (needsRespawn)
                RespawnBoardLights();
        }

        /// <summary>
        /// A car qualifies when it is non-null, is not DLC unless dlcVehicles is on, is not
        /// ProtectedOnly and has no "DRIFT" in its display name in any casing.
        /// </summary>
        private bool IsEligibleForWantedList(Car car)
        {
            return car != null
                && (dlcVehicles || !car.DLC)
                && !car.ProtectedOnly
                && !car.DisplayName.ToUpper().Contains("DRIFT");
        }

        private void CheckMissingImages()
        {
            // Each eligible car's upper-cased display name is looked up in vehicleImagePaths, and
            // the ticker shows a ratio such as 3/250 followed by the missing names.
            var eligible = Cars.CarList.FindAll(IsEligibleForWantedList);
            var missing = eligible
                .Where(x => !vehicleImagePaths.ContainsKey(x.DisplayName.ToUpper()))
                .Select(x => x.DisplayName)
                .ToList();

            if (missing.Count == 0)
                Notification.PostTicker("~g~All vehicle images found. (" + eligible.Count + "/" + eligible.Count + ")", false, false);
            else
                Notification.PostTicker("~y~Missing images: " + missing.Count + "/" + eligible.Count + "\n~w~" + string.Join(", ", missing), false, false);
        }
        /// <summary>
        /// While the texture dictionary is not loaded, this only requests it and returns false, so
        /// callers have to call it again later. Once loaded, it checks the "ADDER" texture and then
        /// "adder", and a positive width and height counts as available.
        /// </summary>
        private bool CheckIfBoardPhotosAvailable()
        {
            if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, BoardTextureDictName))
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, BoardTextureDictName, true);
                return false;
            }

            Vector2 size = Function.Call<Vector2>(Hash.GET_TEXTURE_RESOLUTION, BoardTextureDictName, "ADDER");
            bool available = size.X > 0 && size.Y > 0;
            if (!available)
            {
                Vector2 sizeLower = Function.Call<Vector2>(Hash.GET_TEXTURE_RESOLUTION, BoardTextureDictName, "adder");
                available = sizeLower.X > 0 && sizeLower.Y > 0;
            }

            return available;
        }
    }
}
