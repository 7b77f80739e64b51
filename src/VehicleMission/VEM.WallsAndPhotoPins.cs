/*
 * Draws an on-screen debug readout of the delivery, mission, race and cooldown state, keeps the
 * four garage map blips visible except for the current drop-off, and renders the wanted-car list
 * as 3D text on the board props with pin props placed beside the photo frames.
 * DrawWantedListOnWalls3D requests ten scaleform movies, five for names and five for prices, and
 * re-sends their text only when the wanted list or rewards change. It then draws every row each
 * call. Board geometry comes from the whiteboard prop's own vectors when that prop exists,
 * otherwise from the stored board location and yaw. TrySpawnBoardPhotoPins waits for the pin
 * models and rolls random offsets once per slot, keeping them in arrays. ClearAllBoardPhotoPins
 * deletes the pins, resets those arrays and lowers the boardPhotoPinsSpawned flag so the next
 * spawn call rebuilds them.
 */
using GTA;
using GTA.Native;
using GTA.Math;
using GTA.UI;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace VehicleMission
{
    public partial class VEM : Script
    {
        // RENDERING DEBUG
        private void DrawUI()
        {
            // The whole panel is rebuilt on every call, so when debugging is disabled nothing here
            // is computed or drawn.
            if (UI_Debug.Enabled)
            {
                // Clearing first stops elements from earlier calls piling up, because each call
                // adds the full set of lines again.
                UI_Debug.Items.Clear();
                // Dist is the travel distance to the drop-off, converted to whole metres by
                // Convert.ToInt32, which rounds rather than truncates.
                UI_Debug.Items.Add(new TextElement(
                    $"Stage: {MinigameStage.ToString()} | Doors: {(garageDoorsLocked ? "~r~LOCKED" : "~g~OPEN")}~w~ | Dist: {Convert.ToInt32(World.CalculateTravelDistance(playerPed.Position, dropoffLocation))}m | Photos: {boardPhotosAvailable}",
                    new PointF(2, 0), 0.3f, Color.White, GTA.UI.Font.ChaletLondon));

                if (playerPed.IsInVehicle())
                {
                    // Membership is decided by display name only, so any vehicle sharing a listed
                    // display name reports YES.
                    bool pOnList = Cars.CarList.Any(c => c.DisplayName == playerPed.CurrentVehicle.DisplayName);
                    UI_Debug.Items.Add(new TextElement(
                        $"Car: ~y~{playerPed.CurrentVehicle.DisplayName} ~w~| On list: {(pOnList ? "~g~YES" : "~r~NO")} ~w~| In wanted: {(isPlayerInWantedCar ? "~g~YES" : "~r~NO")}",
                        new PointF(2, 18), 0.3f, Color.White, GTA.UI.Font.ChaletLondon));
                }
                else
                {
                    // On foot, the wanted-car flag is printed as NO directly and
                    // isPlayerInWantedCar is not read.
                    UI_Debug.Items.Add(new TextElement(
                        "Car: ~r~On foot ~w~| In wanted: ~r~NO",
                        new PointF(2, 18), 0.3f, Color.White, GTA.UI.Font.ChaletLondon));
                }

                string wListStr = "Wanted: ";
                // Walks all five wanted slots; empty slots print NULL and a separator goes only
                // between entries, so five entries get four separators.
                for (int i = 0; i < 5; i++)
                {
                    if (wantedCars[i] != null)
                        wListStr += $"~y~{wantedCars[i].DisplayName} ~s~({wantedCars[i].ZoneType.ToString().Replace("Location.ZoneLevel.", "")})";
                    else
                        wListStr += "~r~NULL";
                    if (i < 4) wListStr += " ~w~/ ";
                }
                UI_Debug.Items.Add(new TextElement(wListStr, new PointF(2, 36), 0.28f, Color.White, GTA.UI.Font.ChaletLondon));

                UI_Debug.Items.Add(new TextElement(
                    $"Mission: {(missionActive ? "~g~ON" + (missionTargetVehicle != null ? " ~w~(~y~" + missionTargetVehicle.DisplayName + "~w~)" : "") : "~r~OFF")} ~w~| Scenario: {(missionScenarioStarted ? "~g~YES" : "~r~NO")} ~w~| Found: {(missionTargetFound ? "~g~YES" : "~r~NO")} ~w~| Confirmed: {(missionTargetConfirmed ? "~g~YES" : "~r~NO")}",
                    new PointF(2, 54), 0.3f, Color.White, GTA.UI.Font.ChaletLondon));

                UI_Debug.Items.Add(new TextElement(
                    $"Race: {(raceInProgress ? "~g~ON" : "~r~OFF")} ~w~| CanStart: {(canStartRace ? "~g~YES" : "~r~NO")} ~w~| Finished: {(RaceScenario.raceFinished ? "~g~YES" : "~r~NO")}",
                    new PointF(2, 72), 0.3f, Color.White, GTA.UI.Font.ChaletLondon));

                // The contact flag is picked by character name, and any name other than Michael or
                // Franklin falls through to Trevor's flag.
                UI_Debug.Items.Add(new TextElement(
                    $"Zone: ~y~{World.GetZoneDisplayName(playerPed.Position)} ~w~| District: ~y~{World.GetZoneLocalizedName(playerPed.Position)} ~w~| Char: ~y~{currentCharacterName} ~w~| Contact: {(currentCharacterName == "Michael" ? (contactCreatedMichael ? "~g~YES" : "~r~NO") : currentCharacterName == "Franklin" ? (contactCreatedFranklin ? "~g~YES" : "~r~NO") : (contactCreatedTrevor ? "~g~YES" : "~r~NO"))}",
                    new PointF(2, 108), 0.3f, Color.White, GTA.UI.Font.ChaletLondon));

                // Cooldown status
                string cdStr = "Cooldown: ";
                // Four garage cooldown slots, labelled G1 to G4; remaining minutes are end time
                // minus the current in-game minute total, e.g. end 1500 and now 1440 gives "G1:ON
                // (60m)".
                for (int i = 0; i < 4; i++)
                {
                    if (deliveryCoolDownActive[i])
                    {
                        long remaining = coolDownEndGameTime[i] - GetTotalInGameMinutes();
                        cdStr += $"G{i+1}:~r~ON ({remaining}m)~w~ ";
                    }
                    else { cdStr += $"G{i+1}:~g~OFF~w~ "; }
                }
                // Mission cooldown
                long mRemaining = nextMissionAvailableTime - GetTotalInGameMinutes();
                // The mission cooldown reads ON only while time remains; zero or negative counts
                // as OFF.
                if (mRemaining > 0) cdStr += $"| M:~r~ON ({mRemaining}m)~w~";
                else cdStr += "| M:~g~OFF~w~";
                UI_Debug.Items.Add(new TextElement(cdStr, new PointF(2, 126), 0.3f, Color.White, GTA.UI.Font.ChaletLondon));

                // PoliceParking-specific debug
                if (missionActive && missionLocation != null && missionLocation.Scenario == Location.ScenarioType.PoliceParking)
                {
                    // Counts scenario peds that still exist; health is not checked, so an existing
                    // dead ped is still counted.
                    int aliveCops = 0;
                    for (int i = 0; i < missionScenarioPeds.Length; i++)
                    {
                        if (missionScenarioPeds[i] != null && missionScenarioPeds[i].Exists()) aliveCops++;
                    }
                    Vector3 mLocPos = new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z);
                    // Falls back to 0 when there is no live target vehicle, so a 0.0m reading can
                    // mean either "no target" or "at the scene".
                    float vehDist = (missionTargetVehicle != null && missionTargetVehicle.Exists()) ? World.GetDistance(missionTargetVehicle.Position, mLocPos) : 0f;
                    // Looks for the nearest Flatbed within 25 units of the target; with no live
                    // target the search is skipped.
                    Vehicle nearFlatbed = (missionTargetVehicle != null && missionTargetVehicle.Exists()) ? World.GetClosestVehicle(missionTargetVehicle.Position, 25.0f, new Model(VehicleHash.Flatbed)) : null;
                    bool hasFlatbedNearby = nearFlatbed != null && nearFlatbed.Exists();
                    bool isTargetAttached = missionTargetVehicle != null && missionTargetVehicle.Exists() && missionTargetVehicle.IsAttached();
                    string lockInfo = (missionTargetVehicle != null && missionTargetVehicle.Exists()) ? missionTargetVehicle.LockStatus.ToString() : "N/A";
                    UI_Debug.Items.Add(new TextElement(
                        $"PolPark | Cops: {aliveCops} | Alarm: {(impoundAlarmTriggered ? "~r~YES" : "~g~NO")} ~w~| DistToScene: {vehDist:F1}m | Lock: {lockInfo}",
                        new PointF(2, 162), 0.28f, Color.White, GTA.UI.Font.ChaletLondon));
                    UI_Debug.Items.Add(new TextElement(
                        $"FlatbedNear: {(hasFlatbedNearby ? "~g~YES" : "~r~NO")}~w~ | Attached: {(isTargetAttached ? "~g~YES" : "~r~NO")}",
                        new PointF(2, 180), 0.28f, Color.White, GTA.UI.Font.ChaletLondon));
                }

                // Drawn once, after every line for this call has been added.
                UI_Debug.Draw();
            }
        }

        // UPDATE GARAGE BLIPS AND DELIVERY LOCATION BLIPS
        private void ManageGarageBlips()
        {
            // While driving to a drop-off, only the blip whose index matches
            // currentDropoffLocationIndex is hidden, e.g. index 2 hides doorBlip3; an index
            // outside 0 to 3 hides none.
            if (MinigameStage == DeliveryStage.DrivingTodropoffLocation)
            {
                if (doorBlip != null && doorBlip.Exists()) doorBlip.Alpha = (currentDropoffLocationIndex == 0) ? 0 : 255;
                if (doorBlip2 != null && doorBlip2.Exists()) doorBlip2.Alpha = (currentDropoffLocationIndex == 1) ? 0 : 255;
                if (doorBlip3 != null && doorBlip3.Exists()) doorBlip3.Alpha = (currentDropoffLocationIndex == 2) ? 0 : 255;
                if (doorBlip4 != null && doorBlip4.Exists()) doorBlip4.Alpha = (currentDropoffLocationIndex == 3) ? 0 : 255;
            }
            else
            {
                // In every other stage all four blips are fully visible again, which undoes any
                // hiding from the driving stage.
                if (doorBlip != null && doorBlip.Exists()) doorBlip.Alpha = 255;
                if (doorBlip2 != null && doorBlip2.Exists()) doorBlip2.Alpha = 255;
                if (doorBlip3 != null && doorBlip3.Exists()) doorBlip3.Alpha = 255;
                if (doorBlip4 != null && doorBlip4.Exists()) doorBlip4.Alpha = 255;
            }
        }

        // WALL MANAGEMENT
        private string FormatWallText(string text)
        {
            // Wraps text in a font tag using the board font, size 85 and a fixed grey, for the
            // scaleform name slot to render.
            return $"<FONT FACE=\"{boardFontName}\" SIZE=\"85\" COLOR=\"#a5a2a2\">{text}</FONT>";
        }

        private int RoundRewardToHundreds(float reward)
        {
            // Rounds to the nearest hundred with midpoints away from zero: 1250 gives 12.5, then
            // 13, then 1300, and -1250 gives -1300.
            return (int)(Math.Round(reward / 100f, MidpointRounding.AwayFromZero) * 100);
        }

        // Renders 3D text billboards using Scaleform on 4 separate wall props
        private void DrawWantedListOnWalls3D()
        {
            if (garageDoorsLocked) return; // Do not show list during meeting

            // distance check
            float minDist = float.MaxValue;
            // Finds the nearest board; with no board locations minDist stays at float.MaxValue and
            // nothing is drawn.
            for (int i = 0; i < boardLocations.Length; i++)
            {
                float d = World.GetDistance(playerPed.Position, boardLocations[i]);
                if (d < minDist) minDist = d;
            }

            if (minDist < 40f)
            {
                // A null first slot means the movies were never requested, so all ten are
                // requested together.
                if (wallScaleforms[0] == null)
                {
                    for (int i = 0; i < 10; i++)
                        wallScaleforms[i] = Scaleform.RequestMovie(wallScaleformNames[i]);
                }

                for (int i = 0; i < 10; i++)
                {
                    // Nothing is set up or drawn until every movie reports loaded; the next call
                    // checks again.
                    if (!wallScaleforms[i].IsLoaded) return;
                }

                string[] activeCarNames = new string[5];
                int validCount = 0;

                for (int i = 0; i < 5; i++)
                {
                    if (wantedCars[i] != null)
                    {
                        activeCarNames[validCount] = wantedCars[i].Name;
                        validCount++;
                    }
                }

                // The state key joins each filled slot's name and reward, so any change in cars or
                // rewards produces a different string and triggers a text refresh.
                string newTextState = "";
                for (int i = 0; i < 5; i++)
                {
                    if (wantedCars[i] != null) newTextState += wantedCars[i].Name + maxRewards[i].ToString();
                }

                if (newTextState != currentWallTextState)
                {
                    // Filled slots are packed into the top rows: if only slots 0 and 3 hold cars,
                    // they land in rows 0 and 1. The name goes to movie usedIdx and the price to
                    // movie usedIdx + 5.
                    int usedIdx = 0;
                    for (int i = 0; i < 5; i++)
                    {
                        if (wantedCars[i] != null)
                        {
                            wallScaleforms[usedIdx].CallFunction(
                                "SET_PLAYER_NAME",
                                FormatWallText(wantedCars[i].Name)
                            );

                            // "C0" with en-US gives whole-dollar currency regardless of system
                            // culture, e.g. 25000 becomes "$25,000".
                            wallScaleforms[usedIdx + 5].CallFunction(
                                "SET_PLAYER_NAME",
                                FormatWallText(maxRewards[i].ToString("C0", new System.Globalization.CultureInfo("en-US")))
                            );

                            usedIdx++;
                        }
                    }

                    // Rows left over after packing are blanked in both columns so that stale names
                    // from an earlier, longer list disappear.
                    for (int i = usedIdx; i < 5; i++)
                    {
                        wallScaleforms[i].CallFunction("SET_PLAYER_NAME", "");
                        wallScaleforms[i + 5].CallFunction("SET_PLAYER_NAME", "");
                    }

                    // Saved only after the movies are updated, so later calls skip the scaleform
                    // calls until the list changes.
                    currentWallTextState = newTextState;
                }

                for (int i = 0; i < boardLocations.Length; i++)
                {
                    Vector3 pos = boardLocations[i];
                    double angle = (boardRotations[i].Z * Math.PI / 180.0);
                    float cosA = (float)Math.Cos(angle);
                    float sinA = (float)Math.Sin(angle);

                    Prop boardProp = (whiteboards[i] != null && whiteboards[i].Exists()) ? whiteboards[i] : null;
                    Vector3 baseLeftPos;
                    Vector3 textDir, pricePos, upVec, forwardVec;
                    // With a live board prop, its left position and axes place both columns. The
                    // forward push uses the sign of the player's offset along the board's forward
                    // vector, so the text sits on whichever face the player is standing at.
                    if (boardProp != null)
                    {
                        baseLeftPos = boardProp.LeftPosition;
                        textDir = boardProp.RightVector;
                        forwardVec = boardProp.ForwardVector;
                        float playerSideSign = Vector3.Dot(playerPed.Position - boardProp.Position, forwardVec) >= 0f ? 1f : -1f;
                        Vector3 playerFacingForward = forwardVec * playerSideSign;
                        upVec = boardProp.UpVector;
                        // Higher, thinner columns: names top-left, prices top-right.
                        pos = baseLeftPos + textDir * nameColumnCenter + upVec * textLocalOffset.Z + playerFacingForward * textForwardFromBoard;
                        // The price column uses one of two offsets depending on
                        // boardPhotosAvailable, so the column moves when photos are turned on or
                        // off.
                        float priceColumnOffsetUsed = boardPhotosAvailable ? priceColumnOffset : priceColumnOffsetNoPhotos;
                        pricePos = baseLeftPos + textDir * priceColumnOffsetUsed + upVec * textLocalOffset.Z + playerFacingForward * textForwardFromBoard;
                    }
                    else
                    {
                        // Without a prop, the local offsets are rotated by the board yaw:
                        // nameColumnCenter along the board's X axis and textLocalOffset.Y along
                        // its Y axis. At yaw 90, cos is 0 and sin is 1, giving leftX = pos.X -
                        // textLocalOffset.Y and leftY = pos.Y + nameColumnCenter.
                        float leftX = pos.X + (nameColumnCenter * cosA) - (textLocalOffset.Y * sinA);
                        float leftY = pos.Y + (nameColumnCenter * sinA) + (textLocalOffset.Y * cosA);
                        baseLeftPos = new Vector3(leftX, leftY, pos.Z + textLocalOffset.Z);
                        float priceColumnOffsetUsed = boardPhotosAvailable ? priceColumnOffset : priceColumnOffsetNoPhotos;
                        float priceX = pos.X + (priceColumnOffsetUsed * cosA) - (textLocalOffset.Y * sinA);
                        float priceY = pos.Y + (priceColumnOffsetUsed * sinA) + (textLocalOffset.Y * cosA);
                        pricePos = new Vector3(priceX, priceY, pos.Z + textLocalOffset.Z);

                        // The fallback uses world up for the row step and makes the name anchor
                        // the base position.
                        upVec = new Vector3(0f, 0f, 1f);
                        pos = baseLeftPos;
                    }
                    // Text orientation comes from wallRotations plus textRotationOffsetZ, not from
                    // the board prop's rotation, even when a prop exists.
                    Vector3 visualRot = new Vector3(wallRotations[i].X, wallRotations[i].Y, wallRotations[i].Z + textRotationOffsetZ);

                    // A second, per-board check against the name anchor means only boards within
                    // 40 units are drawn, even when another board passed the first check.
                    float distToBoard = World.GetDistance(playerPed.Position, pos);

                    if (distToBoard < 40f)
                    {
                        // Each row steps 0.33 down along the board's up vector, so row 4 sits 1.32
                        // below row 0.
                        for (int row = 0; row < 5; row++)
                        {
                            // Vertical step down
                            Vector3 offsetVertical = upVec * (row * 0.33f);

                            // The names
                            var nameScf = wallScaleforms[row];
                            Vector3 nameRenderPos = pos - offsetVertical;
                            // Scaleform 3D draw natives render for a single frame only, so the
                            // rows stay visible only while this runs every tick.
                            Function.Call(
                                Hash.DRAW_SCALEFORM_MOVIE_3D_SOLID,
                                nameScf.Handle,
                                nameRenderPos.X, nameRenderPos.Y, nameRenderPos.Z,
                                visualRot.X, visualRot.Y, visualRot.Z,
                                2.0f, 2.0f, 2.0f,
                                2.0f * 0.74f, 2.0f * 0.74f, 2.0f * 0.74f,
                                2
                            );

                            // The prices
                            var priceScf = wallScaleforms[row + 5];
                            // The price movie for a row is the name index plus 5, matching the
                            // packing used when the text was set.
                            Vector3 priceRenderPos = pricePos - offsetVertical;
                            Function.Call(
                                Hash.DRAW_SCALEFORM_MOVIE_3D_SOLID,
                                priceScf.Handle,
                                priceRenderPos.X, priceRenderPos.Y, priceRenderPos.Z,
                                visualRot.X, visualRot.Y, visualRot.Z,
                                2.0f, 2.0f, 2.0f,
                                2.0f * 0.74f, 2.0f * 0.74f, 2.0f * 0.74f,
                                2
                            );
                        }
                    }
                }
            }
        }

        private bool TryGetBoardTextureName(string wantedDisplayName, out string textureName)
        {
            textureName = string.Empty;
            if (string.IsNullOrWhiteSpace(wantedDisplayName)) return false;

            // Names are upper-cased to form the cache key, so different casings of the same name
            // share one entry.
            string normalized = wantedDisplayName.ToUpperInvariant();
            // Fast path: if we've resolved this before, return from cache.
            if (boardTextureNameCache.ContainsKey(normalized))
            {
                // A cached empty string marks a known miss, which returns false without querying
                // the dictionary again.
                textureName = boardTextureNameCache[normalized];
                return !string.IsNullOrEmpty(textureName);
            }

            if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, BoardTextureDictName))
            {
                // While the dictionary is still streaming, nothing is cached, so this name is
                // looked up again once the dictionary has loaded.
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, BoardTextureDictName, true);
                return false;
            }

            // A texture counts as present only when both reported dimensions are positive; the
            // upper-case spelling is tried first.
            Vector2 size = Function.Call<Vector2>(Hash.GET_TEXTURE_RESOLUTION, BoardTextureDictName, normalized);
            if (size.X > 0f && size.Y > 0f)
            {
                textureName = normalized;
                boardTextureNameCache[normalized] = textureName;
                return true;
            }

            // The lower-case spelling is tried next and cached under the upper-case key, so the
            // next lookup skips both native queries.
            string lowerName = normalized.ToLowerInvariant();
            size = Function.Call<Vector2>(Hash.GET_TEXTURE_RESOLUTION, BoardTextureDictName, lowerName);
            if (size.X > 0f && size.Y > 0f)
            {
                textureName = lowerName;
                boardTextureNameCache[normalized] = textureName;
                return true;
            }

            // If we reach this point, no texture exists for this name. Cache the miss.
            boardTextureNameCache[normalized] = string.Empty;
            return false;
        }

        private void ClearAllBoardPhotoPins()
        {
            // Walks the full four-board by five-row grid regardless of how many pins exist.
            for (int boardIndex = 0; boardIndex < 4; boardIndex++)
            {
                for (int rowIndex = 0; rowIndex < 5; rowIndex++)
                {
                    Prop pinProp = boardPhotoPins[boardIndex, rowIndex];
                    if (pinProp != null)
                    {
                        if (pinProp.Exists()) pinProp.Delete();
                        boardPhotoPins[boardIndex, rowIndex] = null;
                    }

                    // Offsets are zeroed and the model index set to -1 so that the next spawn
                    // rolls fresh random values for every slot.
                    boardPhotoPinDownOffsets[boardIndex, rowIndex] = 0f;
                    boardPhotoPinHorizontalOffsets[boardIndex, rowIndex] = 0f;
                    boardPhotoTiltAngles[boardIndex, rowIndex] = 0f;
                    boardPhotoPinModelIndices[boardIndex, rowIndex] = -1;
                }
            }

            // Lowering the flag is what lets TrySpawnBoardPhotoPins rebuild, since it returns
            // early while the flag is set.
            boardPhotoPinsSpawned = false;
        }

        private bool AreBoardPhotoPinModelsLoaded()
        {
            // Only the first unloaded model is requested before returning false, so the models are
            // requested one per call as each finishes loading; an empty model list counts as
            // loaded.
            for (int i = 0; i < boardPhotoPinModels.Length; i++)
            {
                if (!boardPhotoPinModels[i].IsLoaded)
                {
                    boardPhotoPinModels[i].Request();
                    return false;
                }
            }

            return true;
        }

        private float GetRandomBoardPhotoPinOffset(float minValue, float maxValue)
        {
            // Maps NextDouble, which is in [0, 1), linearly into [minValue, maxValue); e.g. a
            // range of -0.02 to 0.02 with a draw of 0.75 gives 0.01.
            return minValue + (float)(RND.NextDouble() * (maxValue - minValue));
        }

        private bool TrySpawnBoardPhotoPins()
        {
            // Once spawned, pins are not repositioned by later calls until they are cleared.
            if (boardPhotoPinsSpawned) return true;

            if (!AreBoardPhotoPinModelsLoaded()) return false;

            // Half the photo marker height, used to lift the pin from the frame centre towards its
            // top edge before the random downward offset is applied.
            float frameCenterOffset = boardPhotoTextureMarkerScale.Y / 2f;

            for (int boardIndex = 0; boardIndex < boardLocations.Length; boardIndex++)
            {
                Prop boardProp = whiteboards[boardIndex];
                Vector3 boardRotation = (boardProp != null && boardProp.Exists()) ? boardProp.Rotation : boardRotations[boardIndex];

                Vector3 baseLeftPos;
                Vector3 textDir;
                Vector3 upVec;
                Vector3 forwardVec;
                if (boardProp != null && boardProp.Exists())
                {
                    baseLeftPos = boardProp.LeftPosition;
                    textDir = boardProp.RightVector;
                    upVec = boardProp.UpVector;
                    forwardVec = boardProp.ForwardVector;
                }
                else
                {
                    // The fallback basis comes from the yaw alone: right is (cos, sin, 0) and
                    // forward is (-sin, cos, 0), so yaw 0 gives right along +X and forward along
                    // +Y.
                    double ang2d = boardRotations[boardIndex].Z * Math.PI / 180.0;
                    float cosA2d = (float)Math.Cos(ang2d);
                    float sinA2d = (float)Math.Sin(ang2d);
                    textDir = new Vector3(cosA2d, sinA2d, 0f);
                    upVec = new Vector3(0f, 0f, 1f);
                    forwardVec = new Vector3(-sinA2d, cosA2d, 0f);
                    baseLeftPos = boardLocations[boardIndex];
                }

                // The sign chooses which face of the board the pins are pushed out from.
                Vector3 pinBoardForwardVec = forwardVec * boardPhotoPinBoardForwardSign;

                for (int rowIndex = 0; rowIndex < 5; rowIndex++)
                {
                    // Each row anchor sits to the right of the price column and steps down by
                    // boardPhotoRowSpacing per row.
                    Vector3 rowAnchor = baseLeftPos + (textDir * (priceColumnOffset + boardPhotoExtraRightOffset)) + (upVec * (textLocalOffset.Z - boardPhotoDownOffset)) - (upVec * (rowIndex * boardPhotoRowSpacing));
                    Vector3 photoFramePos = rowAnchor + (pinBoardForwardVec * boardPhotoFrameForward) + (textDir * boardPhotoTextureLocalOffset.X) + (upVec * (boardPhotoTextureLocalOffset.Y + ((boardPhotoFrameBorderMain - boardPhotoFrameBorderBottom) / 2f)));

                    Prop pinProp = boardPhotoPins[boardIndex, rowIndex];
                    // Random values are rolled only for slots without a live pin, so surviving
                    // pins keep their placement across retries.
                    if (pinProp == null || !pinProp.Exists())
                    {
                        boardPhotoPinDownOffsets[boardIndex, rowIndex] = GetRandomBoardPhotoPinOffset(boardPhotoPinDownOffsetMin, boardPhotoPinDownOffsetMax);
                        boardPhotoPinHorizontalOffsets[boardIndex, rowIndex] = GetRandomBoardPhotoPinOffset(boardPhotoPinHorizontalOffsetMin, boardPhotoPinHorizontalOffsetMax);
                        boardPhotoTiltAngles[boardIndex, rowIndex] = GetRandomBoardPhotoPinOffset(boardPhotoTiltAngleMin, boardPhotoTiltAngleMax);
                        boardPhotoPinModelIndices[boardIndex, rowIndex] = RND.Next(0, boardPhotoPinModels.Length);
                    }

                    float pinDownOffset = boardPhotoPinDownOffsets[boardIndex, rowIndex];
                    float pinHorizontalOffset = boardPhotoPinHorizontalOffsets[boardIndex, rowIndex];
                    float pinTiltAngle = boardPhotoTiltAngles[boardIndex, rowIndex];

                    Vector3 pinPos = photoFramePos + (textDir * pinHorizontalOffset) + (upVec * (frameCenterOffset - pinDownOffset)) + (pinBoardForwardVec * (boardPhotoTextureForward + boardPhotoTextureLocalOffset.Z + boardPhotoPinForwardOffset));
                    Vector3 pinRot = boardRotation + boardPhotoPinBaseRotationOffset + boardPhotoPinRotationOffset + new Vector3(0f, 0f, pinTiltAngle);

                    if (pinProp == null || !pinProp.Exists())
                    {
                        int modelIndex = boardPhotoPinModelIndices[boardIndex, rowIndex];
                        // An out-of-range stored index falls back to the first model instead of
                        // indexing past the array.
                        if (modelIndex < 0 || modelIndex >= boardPhotoPinModels.Length) modelIndex = 0;
                        pinProp = World.CreateProp(boardPhotoPinModels[modelIndex], pinPos, pinRot, false, false);
                        // A failed creation aborts without setting the flag. Pins already created
                        // stay stored with their offsets, and the next call retries the rest.
                        if (pinProp == null) return false;

                        boardPhotoPins[boardIndex, rowIndex] = pinProp;
                        pinProp.IsCollisionEnabled = false;
                        pinProp.IsPersistent = true;
                    }

                    // New and existing pins are both placed, rotated, made slightly translucent
                    // and frozen in the same pass.
                    pinProp.Position = pinPos;
                    pinProp.Rotation = pinRot;
                    pinProp.Opacity = 230;
                    pinProp.IsPositionFrozen = true;
                }
            }

            // The flag is set only after every board and row has a pin.
            boardPhotoPinsSpawned = true;
            return true;
        }
    }
}
