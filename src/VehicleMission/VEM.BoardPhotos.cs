/*
 * Draws car photos with colored frames on the garage whiteboards, lets an on-foot player view a
 * board through a scripted camera, and recomputes each slot's maximum reward from its car's price.
 * DrawBoardPhotoTextures3D and CheckBoardInspection do one frame of work per call: markers, polys,
 * help text and the disabled player control last only that frame. Both take a board's position and
 * axes from its whiteboards prop when it exists, otherwise from boardLocations and boardRotations,
 * and neither draws photos nor offers a new inspection while garageDoorsLocked is set.
 * StartInspectingBoard and StopInspectingBoard share isInspectingBoard and boardCamera, and the
 * second undoes the flag, control and visibility changes the first makes.
 */
using System;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;

namespace VehicleMission
{
	public partial class VEM
	{
		/// <summary>
		/// Each call draws one frame: for every board, rows 0 to 4 of wantedCars that have a
		/// texture get a textured marker, plus an optional frame built from DRAW_POLY triangles.
		/// Rows with no car or no texture are left empty, so later rows keep their own vertical
		/// slots.
		/// </summary>
		private void DrawBoardPhotoTextures3D()
		{
			if (garageDoorsLocked)
				return;

			// Only the nearest board counts; if all boards are 40 units or more away, nothing is
			// requested or drawn.
			float minDistance = float.MaxValue;
			for (int i = 0; i < boardLocations.Length; i++)
			{
				float dist = World.GetDistance(playerPed.Position, boardLocations[i]);
				if (dist < minDistance) minDistance = dist;
			}
			if (minDistance >= 40f)
				return;

			// The first nearby call only issues the request and returns, so drawing starts on a
			// later call once the dictionary reports loaded.
			if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, BoardTextureDictName))
			{
				Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, BoardTextureDictName, true);
				return;
			}

			// Checked again on every drawn frame; pins are spawned only after the textures and
			// photo availability are both confirmed.
			boardPhotosAvailable = CheckIfBoardPhotosAvailable();
			if (!boardPhotosAvailable)
				return;

			if (!boardPhotoPinsSpawned)
				TrySpawnBoardPhotoPins();

			for (int i = 0; i < boardLocations.Length; i++)
			{
				Prop board = whiteboards[i];
				// The live prop is preferred, so photos follow the prop if it has moved from its
				// stored place.
				Vector3 boardRotation = (board != null && board.Exists())
					? board.Rotation
					: boardRotations[i];

				Vector3 boardRight;
				Vector3 boardUp;
				Vector3 boardFacing;
				Vector3 boardSurfacePosition;

				if (board != null && board.Exists())
				{
					boardSurfacePosition = board.LeftPosition;
					boardRight = board.RightVector;
					boardUp = board.UpVector;
					boardFacing = board.ForwardVector;
				}
				else
				{
					// Rebuilds the axes from the Z rotation alone, ignoring pitch and roll. For Z
					// = 90 degrees, cos is 0 and sin is 1, giving right (0,1,0) and facing
					// (-1,0,0); StartInspectingBoard builds its forward vector with the same
					// formula.
					double zRadians = boardRotations[i].Z * System.Math.PI / 180.0;
					float cosZ = (float)System.Math.Cos(zRadians);
					float sinZ = (float)System.Math.Sin(zRadians);
					boardRight = new Vector3(cosZ, sinZ, 0f);
					boardUp = new Vector3(0f, 0f, 1f);
					boardFacing = new Vector3(-sinZ, cosZ, 0f);
					boardSurfacePosition = boardLocations[i];
				}

				// Points the facing vector toward the player's side of the board, so frame and
				// photo are pushed out on that side; a player exactly in the board plane counts as
				// in front.
				float playerSideSign = Vector3.Dot(playerPed.Position - boardLocations[i], boardFacing) >= 0f
					? 1f
					: -1f;
				Vector3 playerSideFacing = boardFacing * playerSideSign;

				for (int row = 0; row < 5; row++)
				{
					Car car = wantedCars[row];
					if (car == null)
						continue;

					string textureName;
					if (!TryGetBoardTextureName(car.DisplayName, out textureName))
						continue;

					// Rows stack downward from the price column, each boardPhotoRowSpacing lower:
					// with a spacing of 0.3, row 2 sits 0.6 below row 0.
					Vector3 rowCenter = boardSurfacePosition
						+ boardRight * (priceColumnOffset + boardPhotoExtraRightOffset)
						+ boardUp * (textLocalOffset.Z - boardPhotoDownOffset)
						- boardUp * (row * boardPhotoRowSpacing);

					// Wnętrze ramki
					Vector3 frameInnerCenter = rowCenter
						+ playerSideFacing * boardPhotoFrameForward
						+ boardRight * boardPhotoTextureLocalOffset.X
						+ boardUp * (boardPhotoTextureLocalOffset.Y
									 + (boardPhotoFrameBorderMain
										- boardPhotoFrameBorderBottom) / 2f);

					// Zdjęcie
					Vector3 photoCenter = frameInnerCenter
						+ playerSideFacing * (boardPhotoTextureForward
											   + boardPhotoTextureLocalOffset.Z);

					// The marker faces the same player-side direction the frame and photo were
					// offset along.
					Vector3 photoNormal = playerSideFacing;

					// Frame and photo take their tilt from this one per-board, per-row value: the
					// frame axes turn by the negated angle within the board plane, and the marker
					// adds tiltDeg to its Z rotation. The factor 0.017453292 is pi/180.
					float tiltDeg = boardPhotoTiltAngles[i, row];
					float tiltRad = -tiltDeg * 0.017453292f;

					float cosTilt = (float)System.Math.Cos(tiltRad);
					float sinTilt = (float)System.Math.Sin(tiltRad);

					// With tiltDeg 0, cosTilt is 1 and sinTilt 0, so the photo axes equal
					// boardRight and boardUp.
					Vector3 photoRightAxis =
						boardRight * cosTilt +
						boardUp * sinTilt;

					Vector3 photoUpAxis =
						boardUp * cosTilt -
						boardRight * sinTilt;

					// Combines the board's rotation, two configurable offsets and the row tilt on
					// Z.
					Vector3 photoMarkerRotation = boardRotation
						+ boardPhotoMarkerBoardRotationOffset
						+ boardPhotoTextureRotationOffset
						+ new Vector3(0f, 0f, tiltDeg);

					// The frame is sized from the marker scale, so changing
					// boardPhotoTextureMarkerScale resizes frame and photo together.
					float halfWidth = boardPhotoTextureMarkerScale.X / 2f;
					float halfHeight = boardPhotoTextureMarkerScale.Y / 2f;

					// Polyflaga
					if (boardPhotoPolyFrameEnabled)
					{
						// Top and sides grow by the main border, the bottom by its own border.
						// Inner edges sit inside the photo by boardPhotoFrameOverlap and are
						// clamped at 0: with halfWidth 0.2 and overlap 0.25, innerRight is 0
						// rather than -0.2.
						float outerRight = halfWidth + boardPhotoFrameBorderMain;
						float outerUp = halfHeight + boardPhotoFrameBorderMain;
						float outerDown = halfHeight + boardPhotoFrameBorderBottom;

						float innerRight = System.Math.Max(
							0f,
							halfWidth - boardPhotoFrameOverlap);

						float innerUp = System.Math.Max(
							0f,
							halfHeight - boardPhotoFrameOverlap);

						int red = VEM.BoardPhotoFrameColor.R;
						int green = VEM.BoardPhotoFrameColor.G;
						int blue = VEM.BoardPhotoFrameColor.B;
						int alpha = VEM.BoardPhotoFrameColor.A;

						// GÓRA
						Vector3 topLeft =
							frameInnerCenter
							- photoRightAxis * outerRight
							+ photoUpAxis * outerUp;

						Vector3 topRight =
							frameInnerCenter
							+ photoRightAxis * outerRight
							+ photoUpAxis * outerUp;

						Vector3 innerTopLeft =
							frameInnerCenter
							- photoRightAxis * outerRight
							+ photoUpAxis * innerUp;

						Vector3 innerTopRight =
							frameInnerCenter
							+ photoRightAxis * outerRight
							+ photoUpAxis * innerUp;

						// The top strip spans the full outer width, from outerUp down to innerUp.
						// The first two triangles cover it; the last two repeat them with the
						// vertex order reversed, so both windings are drawn.
						Function.Call(Hash.DRAW_POLY,
							topLeft.X, topLeft.Y, topLeft.Z,
							topRight.X, topRight.Y, topRight.Z,
							innerTopLeft.X, innerTopLeft.Y, innerTopLeft.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							topRight.X, topRight.Y, topRight.Z,
							innerTopRight.X, innerTopRight.Y, innerTopRight.Z,
							innerTopLeft.X, innerTopLeft.Y, innerTopLeft.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							innerTopLeft.X, innerTopLeft.Y, innerTopLeft.Z,
							topRight.X, topRight.Y, topRight.Z,
							topLeft.X, topLeft.Y, topLeft.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							innerTopLeft.X, innerTopLeft.Y, innerTopLeft.Z,
							innerTopRight.X, innerTopRight.Y, innerTopRight.Z,
							topRight.X, topRight.Y, topRight.Z,
							red, green, blue, alpha);

						// DÓŁ
						Vector3 bottomLeft =
							frameInnerCenter
							- photoRightAxis * outerRight
							- photoUpAxis * outerDown;

						Vector3 bottomRight =
							frameInnerCenter
							+ photoRightAxis * outerRight
							- photoUpAxis * outerDown;

						Vector3 innerBottomLeft =
							frameInnerCenter
							- photoRightAxis * outerRight
							- photoUpAxis * innerUp;

						Vector3 innerBottomRight =
							frameInnerCenter
							+ photoRightAxis * outerRight
							- photoUpAxis * innerUp;

						// The bottom strip mirrors the top, running from -innerUp down to
						// -outerDown; its inner edge uses innerUp because there is no separate
						// inner bottom extent. The last two triangles again reverse the first two.
						Function.Call(Hash.DRAW_POLY,
							innerBottomLeft.X, innerBottomLeft.Y, innerBottomLeft.Z,
							innerBottomRight.X, innerBottomRight.Y, innerBottomRight.Z,
							bottomLeft.X, bottomLeft.Y, bottomLeft.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							innerBottomRight.X, innerBottomRight.Y, innerBottomRight.Z,
							bottomRight.X, bottomRight.Y, bottomRight.Z,
							bottomLeft.X, bottomLeft.Y, bottomLeft.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							bottomLeft.X, bottomLeft.Y, bottomLeft.Z,
							innerBottomRight.X, innerBottomRight.Y, innerBottomRight.Z,
							innerBottomLeft.X, innerBottomLeft.Y, innerBottomLeft.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							bottomLeft.X, bottomLeft.Y, bottomLeft.Z,
							bottomRight.X, bottomRight.Y, bottomRight.Z,
							innerBottomRight.X, innerBottomRight.Y, innerBottomRight.Z,
							red, green, blue, alpha);

						// LEWO
						Vector3 leftOuterTop =
							frameInnerCenter
							- photoRightAxis * outerRight
							+ photoUpAxis * outerUp;

						Vector3 leftOuterBottom =
							frameInnerCenter
							- photoRightAxis * outerRight
							- photoUpAxis * outerDown;

						Vector3 leftInnerTop =
							frameInnerCenter
							- photoRightAxis * innerRight
							+ photoUpAxis * innerUp;

						Vector3 leftInnerBottom =
							frameInnerCenter
							- photoRightAxis * innerRight
							- photoUpAxis * innerUp;

						// The left strip is a trapezoid from the outer corners to the inner
						// corners at innerRight and plus or minus innerUp, overlapping the top and
						// bottom strips at the corners; the last two triangles reverse the first
						// two.
						Function.Call(Hash.DRAW_POLY,
							leftOuterTop.X, leftOuterTop.Y, leftOuterTop.Z,
							leftInnerTop.X, leftInnerTop.Y, leftInnerTop.Z,
							leftOuterBottom.X, leftOuterBottom.Y, leftOuterBottom.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							leftInnerTop.X, leftInnerTop.Y, leftInnerTop.Z,
							leftInnerBottom.X, leftInnerBottom.Y, leftInnerBottom.Z,
							leftOuterBottom.X, leftOuterBottom.Y, leftOuterBottom.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							leftOuterBottom.X, leftOuterBottom.Y, leftOuterBottom.Z,
							leftInnerTop.X, leftInnerTop.Y, leftInnerTop.Z,
							leftOuterTop.X, leftOuterTop.Y, leftOuterTop.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							leftOuterBottom.X, leftOuterBottom.Y, leftOuterBottom.Z,
							leftInnerBottom.X, leftInnerBottom.Y, leftInnerBottom.Z,
							leftInnerTop.X, leftInnerTop.Y, leftInnerTop.Z,
							red, green, blue, alpha);

						// PRAWO
						Vector3 rightOuterTop =
							frameInnerCenter
							+ photoRightAxis * innerRight
							+ photoUpAxis * innerUp;

						Vector3 rightInnerTop =
							frameInnerCenter
							+ photoRightAxis * outerRight
							+ photoUpAxis * outerUp;

						Vector3 rightOuterBottom =
							frameInnerCenter
							+ photoRightAxis * innerRight
							- photoUpAxis * innerUp;

						Vector3 rightInnerBottom =
							frameInnerCenter
							+ photoRightAxis * outerRight
							- photoUpAxis * outerDown;

						// On this side rightOuterTop and rightOuterBottom lie at the inner
						// corners, and rightInnerTop and rightInnerBottom at the outer ones; the
						// four triangles form the mirror of the left strip, with both windings.
						Function.Call(Hash.DRAW_POLY,
							rightOuterTop.X, rightOuterTop.Y, rightOuterTop.Z,
							rightInnerTop.X, rightInnerTop.Y, rightInnerTop.Z,
							rightOuterBottom.X, rightOuterBottom.Y, rightOuterBottom.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							rightInnerTop.X, rightInnerTop.Y, rightInnerTop.Z,
							rightInnerBottom.X, rightInnerBottom.Y, rightInnerBottom.Z,
							rightOuterBottom.X, rightOuterBottom.Y, rightOuterBottom.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							rightOuterBottom.X, rightOuterBottom.Y, rightOuterBottom.Z,
							rightInnerTop.X, rightInnerTop.Y, rightInnerTop.Z,
							rightOuterTop.X, rightOuterTop.Y, rightOuterTop.Z,
							red, green, blue, alpha);

						Function.Call(Hash.DRAW_POLY,
							rightOuterBottom.X, rightOuterBottom.Y, rightOuterBottom.Z,
							rightInnerBottom.X, rightInnerBottom.Y, rightInnerBottom.Z,
							rightInnerTop.X, rightInnerTop.Y, rightInnerTop.Z,
							red, green, blue, alpha);
					}

					// RYSOWANIE TEKSTURY
					Function.Call(
						Hash.DRAW_MARKER,
BoardTextureMarkerType,
photoCenter.X, photoCenter.Y, photoCenter.Z,
photoNormal.X, photoNormal.Y, photoNormal.Z,
photoMarkerRotation.X, photoMarkerRotation.Y, photoMarkerRotation.Z,
boardPhotoTextureMarkerScale.X,
boardPhotoTextureMarkerScale.Y,
boardPhotoTextureMarkerScale.Z,
255, 255, 255, 255,
false, // bobUpAndDown
false, // faceCamera
boardPhotoTextureMarkerRotationOrder, // p19
false, // rotate
BoardTextureDictName,
textureName,
false // drawOnEnts
						);
				}
			}
		}

		/// <summary>
		/// While inspecting, control is disabled again, the stop prompt shows, Context or
		/// FrontendCancel ends it, and the method returns early, so garageDoorsLocked does not end
		/// an inspection already running. Otherwise an on-foot player near a board gets the start
		/// prompt. scriptLanguage 0 selects English text; any other value selects Polish.
		/// </summary>
		private void CheckBoardInspection()
		{
			if (isInspectingBoard)
			{
				Game.Player.SetControlState(false, SetPlayerControlFlags.None);
				Screen.ShowHelpTextThisFrame(scriptLanguage == 0
					? "Press ~INPUT_CONTEXT~ to stop inspecting."
					: "Naciśnij ~INPUT_CONTEXT~, aby odejść.");

				if (Game.IsControlJustPressed(GTA.Control.Context)
					|| Game.IsControlJustPressed(GTA.Control.FrontendCancel))
				{
					StopInspectingBoard();
				}
				return;
			}

			if (playerPed.IsInVehicle())
				return;

			// A board counts only if it is strictly closer than 3.0, and the limit shrinks to each
			// closer hit, so the nearest board wins; at exactly 3.0 none is chosen.
			int closestBoardIndex = -1;
			float closestDistance = 3.0f;

			for (int i = 0; i < boardLocations.Length; i++)
			{
				float playerDistanceToBoard = World.GetDistance(playerPed.Position, boardLocations[i]);
				if (playerDistanceToBoard < closestDistance)
				{
					closestDistance = playerDistanceToBoard;
					closestBoardIndex = i;
				}
			}

			// Even when a board is in range, no prompt appears while garageDoorsLocked is set.
			if (closestBoardIndex != -1 && !garageDoorsLocked)
			{
				Screen.ShowHelpTextThisFrame(scriptLanguage == 0
					? "Press ~INPUT_CONTEXT~ to inspect the board."
					: "Naciśnij ~INPUT_CONTEXT~, aby przyjrzeć się tablicy.");

				if (Game.IsControlJustPressed(GTA.Control.Context))
				{
					StartInspectingBoard(closestBoardIndex);
				}
			}
		}

		/// <summary>
		/// Sets the flag, disables control, clears tasks and hides the ped before creating the
		/// camera. If creation returns null, the flag, control and visibility are restored and no
		/// camera renders; the cleared tasks stay cleared.
		/// </summary>
		private void StartInspectingBoard(int index)
		{
			isInspectingBoard = true;
			Game.Player.SetControlState(false, SetPlayerControlFlags.None);
			playerPed.Task.ClearAll();

			playerPed.IsVisible = false;

			// The camera sits 2.45 units from the board's position along its forward axis, on
			// whichever side is nearer the player: a player behind the board gets positionAtBack.
			float inspectDistance = 2.45f;
			// Without the board prop, its stored place and Z rotation stand in, as for the lamps.
			Prop board = whiteboards[index] != null && whiteboards[index].Exists() ? whiteboards[index] : null;
			Vector3 boardPosition = board != null ? board.Position : boardLocations[index];
			Vector3 boardForward = board != null
				? board.ForwardVector
				: new Vector3(-(float)Math.Sin(boardRotations[index].Z * Math.PI / 180.0), (float)Math.Cos(boardRotations[index].Z * Math.PI / 180.0), 0f);
			Vector3 positionInFront = boardPosition + (boardForward * inspectDistance);
			Vector3 positionAtBack = boardPosition - (boardForward * inspectDistance);
			Vector3 cameraPosition = World.GetDistance(playerPed.Position, positionInFront) <
										World.GetDistance(playerPed.Position, positionAtBack)
										? positionInFront
										: positionAtBack;

			// Created with zero rotation; PointAt turns it to the board before rendering starts.
			boardCamera = GTA.Camera.Create("DEFAULT_SCRIPTED_CAMERA", cameraPosition, Vector3.Zero, 45.0f, true);
			if (boardCamera == null)
			{
				isInspectingBoard = false;
				Game.Player.SetControlState(true, SetPlayerControlFlags.None);
				playerPed.IsVisible = true;
				return;
			}

			boardCamera.PointAt(boardPosition);
			ScriptCameraDirector.StartRendering();
		}

		/// <summary>
		/// Control and visibility are restored even when no camera exists. Rendering stops only if
		/// this camera is the one being rendered; the camera is then deleted and the field cleared
		/// for the next inspection.
		/// </summary>
		private void StopInspectingBoard()
		{
			isInspectingBoard = false;
			Game.Player.SetControlState(true, SetPlayerControlFlags.None);
			playerPed.IsVisible = true;

			if (boardCamera != null)
			{
				if (ScriptCameraDirector.RenderingCam == boardCamera)
				{
					ScriptCameraDirector.StopRendering(true);
				}
				boardCamera.Delete();
				boardCamera = null;
			}
		}

		/// <summary>
		/// Refreshes maxRewards for the five slots that match the board rows, from
		/// rewardPercentages and each car's Price, passing the result through
		/// RoundRewardToHundreds.
		/// </summary>
		private void CheckRewards()
		{
			for (int i = 0; i < 5; i++)
			{
				if (wantedCars[i] != null)
				{
					// Reward is a percentage of the price. For 15% of 200000 this gives 30000
					// before rounding. Slots with no car keep their previous maxRewards value.
					float rewardValue = (float)(rewardPercentages[i] / 100d * wantedCars[i].Price);
					maxRewards[i] = RoundRewardToHundreds(rewardValue);
				}
			}
		}
	}
}
