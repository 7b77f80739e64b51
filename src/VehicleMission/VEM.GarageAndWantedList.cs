/*
 * Helpers for the vehicle-delivery mission, run on the shared VEM state. They keep four garage
 * doors registered and locked or unlocked, and show subtitle hints near them. They also name the
 * player character, load extra cars from the settings file, reset per-mission fields and create
 * the garage blips. The rest picks the five wanted cars and saves their indexes, clears props near
 * the first garage, and runs per-location delivery cooldowns. garageDoorsLocked links the door
 * logic to the mission, wantedCars and rewardPercentages link list loading to filling, and
 * StartCoolDown and CoolDownTimers share the cooldown arrays.
 */
using System;
using System.Linq;

using System.Drawing;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using iFruitAddon2;
using Control = GTA.Control;
using Screen = GTA.UI.Screen;

namespace VehicleMission
{
	public partial class VEM : Script
	{
		/// <summary>
		/// Each call sets every door it can find to a locked or unlocked state. Doors are open only
		/// when the current character has created the contact, the lock flag is false, the player
		/// is within 80 units of the drop-off and no respray is needed.
		/// </summary>
		private void ManageGarageDoors()
		{
			// These hashes are the door-system keys; each must match between ADD_DOOR_TO_SYSTEM
			// and the later state and distance calls for the same door.
			int hashGarage1 = (int)StringHash.AtStringHash("vem_garage_1");
			int hashGarage2 = (int)StringHash.AtStringHash("vem_garage_2");
			int hashGarage3 = (int)StringHash.AtStringHash("vem_garage_3");
			int hashGarage4 = (int)StringHash.AtStringHash("vem_garage_4");

			int objGarage1 = 1991494706;
			int objGarage2 = -982531572;
			int objGarage3 = -190780785;
			int objGarage4 = -1212275031;

			// Each search looks within 20 units of a fixed point for that door's model and returns
			// 0 if none is found, so a door with no prop near its point is skipped by every step
			// below.
			int garageDoor1 = Function.Call<int>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, 523.8579f, 167.7482f, 100.5352f, 20f, objGarage1, false, false, false);
			int garageDoor2 = Function.Call<int>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, 947.2633f, -1697.976f, 29.33645f, 20f, objGarage2, false, false, false);
			int garageDoor3 = Function.Call<int>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, 258.6733f, 2589.273f, 44.954f, 20f, objGarage3, false, false, false);
			int garageDoor4 = Function.Call<int>(Hash.GET_CLOSEST_OBJECT_OF_TYPE, -1360.1f, -757.478f, 22.3f, 20f, objGarage4, false, false, false);


			if ((currentCharacterName == "Michael" && contactCreatedMichael) || (currentCharacterName == "Franklin" && contactCreatedFranklin) || (currentCharacterName == "Trevor" && contactCreatedTrevor))
			{
				// Nothing in this method sets the flag back to false, so once the player is over
				// 80 units from the drop-off or the car needs a respray, the doors stay locked
				// here.
				if (World.GetDistance(playerPed.Position, dropoffLocation) > 80 || needsRespray)
				{
					garageDoorsLocked = true;
				}

				// Registration checks IS_DOOR_REGISTERED_WITH_SYSTEM first, so calling this every
				// frame adds each door only once, using the prop's own coordinates.
				if (garageDoor1 != 0 && !Function.Call<bool>(Hash.IS_DOOR_REGISTERED_WITH_SYSTEM, hashGarage1))
				{
					// Register the door with the door system

					Vector3 gCoords = Function.Call<Vector3>(Hash.GET_ENTITY_COORDS, garageDoor1, false);

					Function.Call(Hash.ADD_DOOR_TO_SYSTEM, hashGarage1, objGarage1, gCoords.X, gCoords.Y, gCoords.Z, false, true, false);
				}
				if (garageDoor2 != 0 && !Function.Call<bool>(Hash.IS_DOOR_REGISTERED_WITH_SYSTEM, hashGarage2))
				{
					// Register the door with the door system
					Vector3 gCoords = Function.Call<Vector3>(Hash.GET_ENTITY_COORDS, garageDoor2, false);

					Function.Call(Hash.ADD_DOOR_TO_SYSTEM, hashGarage2, objGarage2, gCoords.X, gCoords.Y, gCoords.Z, false, true, false);
				}
				if (garageDoor3 != 0 && !Function.Call<bool>(Hash.IS_DOOR_REGISTERED_WITH_SYSTEM, hashGarage3))
				{
					// Register the door with the door system
					Vector3 gCoords = Function.Call<Vector3>(Hash.GET_ENTITY_COORDS, garageDoor3, false);

					Function.Call(Hash.ADD_DOOR_TO_SYSTEM, hashGarage3, objGarage3, gCoords.X, gCoords.Y, gCoords.Z, false, true, false);
				}
				if (garageDoor4 != 0 && !Function.Call<bool>(Hash.IS_DOOR_REGISTERED_WITH_SYSTEM, hashGarage4))
				{
					// Register the door with the door system
					Vector3 gCoords = Function.Call<Vector3>(Hash.GET_ENTITY_COORDS, garageDoor4, false);

					Function.Call(Hash.ADD_DOOR_TO_SYSTEM, hashGarage4, objGarage4, gCoords.X, gCoords.Y, gCoords.Z, false, true, false);
				}

				// Locking sets door state 1, turns the automatic opening distance down to 0 and
				// freezes the prop, so the door can neither open by itself nor be pushed open.
				if (garageDoorsLocked) // Garage should be locked
				{
					if (garageDoor1 != 0)
					{
						//Close and lock doors
						Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage1, 1, false, false);
						Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage1, 0.0f, false, false);
						Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor1, true);
					}
					if (garageDoor2 != 0)
					{
						//Close and lock doors
						Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage2, 1, false, false);
						Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage2, 0.0f, false, false);
						Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor2, true);

					}
					if (garageDoor3 != 0)
					{
						//Close and lock doors
						Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage3, 1, false, false);
						Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage3, 0.0f, false, false);
						Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor3, true);
					}
					if (garageDoor4 != 0)
					{
						//Close and lock doors
						Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage4, 1, false, false);
						Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage4, 0.0f, false, false);
						Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor4, true);
					}
				}
				else if (!garageDoorsLocked)
				{
					// Unlocking reverses all three lock steps: state 0, the prop unfrozen, and the
					// automatic distance restored.
					if (garageDoor1 != 0)
					{
						//Unlock doors
						Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage1, 0, false, false);
						// The automatic distance set to 0 while locked is raised again, so the door
						// opens as the player approaches.
						Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage1, 30.0f, false, false);
						Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor1, false);

					}
					if (garageDoor2 != 0)
					{
						//Unlock doors
						Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage2, 0, false, false);
						Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage2, 30.0f, false, false);
						Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor2, false);

					}
					if (garageDoor3 != 0)
					{
						//Unlock doors
						Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage3, 0, false, false);
						Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage3, 30.0f, false, false);
						Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor3, false);

					}
					if (garageDoor4 != 0)
					{
						//Unlock doors
						Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage4, 0, false, false);
						Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage4, 30.0f, false, false);
						Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor4, false);

					}
				}

				//Notify
				if (((MinigameStage == DeliveryStage.DrivingTodropoffLocation && garageDoorsLocked && (World.GetDistance(playerPed.Position, dropoffLocation) < garageWarningDistance) && ((Math.Abs(dropoffLocation.Z - playerPed.Position.Z)) < 2)) || (garageDoorsLocked && (World.GetDistance(playerPed.Position, dropoffLocation) < garageNotificationDistance) && ((Math.Abs(dropoffLocation.Z - playerPed.Position.Z)) < 2))) && Game.Player.Wanted.WantedLevel == 0) // Checking the z axis as well: can't enter closed garage if the player is on the roof.
				{
					// This hint shows only while the doors are locked, there is no wanted level
					// and the player is within 2 units of the drop-off's height. The player must
					// also be within the warning distance while driving to the drop-off, or within
					// the notification distance at any stage. A cooldown message comes before the
					// respray message, and the generic text shows only when neither applies.
					if (deliveryCoolDownActive[currentDropoffLocationIndex])
					{
						// scriptLanguage 0 selects the English text; any other value selects
						// Polish.
						Screen.ShowSubtitle(scriptLanguage == 0 ? "This chop shop is still processing the previous delivery." : "Ta dziupla nie opchnęła jeszcze poprzedniej dostawy.", 100);
					}
					else if (needsRespray)
					{
						Screen.ShowSubtitle(scriptLanguage == 0 ? "You gotta change the color on this ride first!" : "Miałeś przemalować samochód przed dostawą!", 500);
					}
					else
					{
						Screen.ShowSubtitle(GetStringToLanguage(1), 500);
					}
				}
			}
			else
			{
				// When the active character has not created the contact, the doors are forced
				// locked every frame, whatever the distance or the respray state.
				garageDoorsLocked = true; // Locking the door when it's not the player's mission.

				//Register
				if (garageDoor1 != 0 && !Function.Call<bool>(Hash.IS_DOOR_REGISTERED_WITH_SYSTEM, hashGarage1))
				{
					// Register the door with the door system

					Vector3 gCoords = Function.Call<Vector3>(Hash.GET_ENTITY_COORDS, garageDoor1, false);

					Function.Call(Hash.ADD_DOOR_TO_SYSTEM, hashGarage1, objGarage1, gCoords.X, gCoords.Y, gCoords.Z, false, true, false);
				}
				if (garageDoor2 != 0 && !Function.Call<bool>(Hash.IS_DOOR_REGISTERED_WITH_SYSTEM, hashGarage2))
				{
					// Register the door with the door system
					Vector3 gCoords = Function.Call<Vector3>(Hash.GET_ENTITY_COORDS, garageDoor2, false);

					Function.Call(Hash.ADD_DOOR_TO_SYSTEM, hashGarage2, objGarage2, gCoords.X, gCoords.Y, gCoords.Z, false, true, false);
				}
				if (garageDoor3 != 0 && !Function.Call<bool>(Hash.IS_DOOR_REGISTERED_WITH_SYSTEM, hashGarage3))
				{
					// Register the door with the door system
					Vector3 gCoords = Function.Call<Vector3>(Hash.GET_ENTITY_COORDS, garageDoor3, false);

					Function.Call(Hash.ADD_DOOR_TO_SYSTEM, hashGarage3, objGarage3, gCoords.X, gCoords.Y, gCoords.Z, false, true, false);
				}
				if (garageDoor4 != 0 && !Function.Call<bool>(Hash.IS_DOOR_REGISTERED_WITH_SYSTEM, hashGarage4))
				{
					// Register the door with the door system
					Vector3 gCoords = Function.Call<Vector3>(Hash.GET_ENTITY_COORDS, garageDoor4, false);

					Function.Call(Hash.ADD_DOOR_TO_SYSTEM, hashGarage4, objGarage4, gCoords.X, gCoords.Y, gCoords.Z, false, true, false);
				}

				//Close and lock doors
				if (garageDoor1 != 0)
				{
					Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage1, 1, false, false);
					Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage1, 0.0f, false, false);
					Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor1, true);
				}
				if (garageDoor2 != 0)
				{
					Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage2, 1, false, false);
					Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage2, 0.0f, false, false);
					Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor2, true);
				}
				if (garageDoor3 != 0)
				{
					Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage3, 1, false, false);
					Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage3, 0.0f, false, false);
					Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor3, true);
				}
				if (garageDoor4 != 0)
				{
					Function.Call(Hash.DOOR_SYSTEM_SET_DOOR_STATE, hashGarage4, 1, false, false);
					Function.Call(Hash.DOOR_SYSTEM_SET_AUTOMATIC_DISTANCE, hashGarage4, 0.0f, false, false);
					Function.Call(Hash.FREEZE_ENTITY_POSITION, garageDoor4, true);
				}

				//Notify
				float distance;
				// The nearest of the four garage locations decides whether the hint to call Vlad
				// appears.
				distance = Math.Min(Math.Min(World.GetDistance(playerPed.Position, garageLocation1), World.GetDistance(playerPed.Position, garageLocation2)), Math.Min(World.GetDistance(playerPed.Position, garageLocation3), World.GetDistance(playerPed.Position, garageLocation4)));
				if (distance < garageNotificationDistance && Game.Player.Wanted.WantedLevel == 0)
				{
					Screen.ShowSubtitle(scriptLanguage == 0 ? "Call ~y~Vlad~w~." : "Zadzwoń do ~y~Vlada~w~.", 500);
				}
			}
		}

		/// <summary>
		/// Maps the player model hash to one of three names; any other model, such as a freemode
		/// ped, is treated as Michael.
		/// </summary>
		private void GetCharacterName()
		{
			switch (playerPed.Model.Hash)
			{
				case -1692214353:
					currentCharacterName = "Franklin";
					break;
				case -1686040670:
					currentCharacterName = "Trevor";
					break;
				case 225514697:
					currentCharacterName = "Michael";
					break;
				default:
					currentCharacterName = "Michael";
					break;
			}
		}

		/// <summary>
		/// Reads sections ADDONVEHICLE1 to ADDONVEHICLE100 in order, skipping any with an empty
		/// model name or the model "GTR". A car is built only when ZoneType is exactly "Poor",
		/// "Mid" or "Rich"; any other value, including a missing one, adds nothing. The new Car
		/// object is not stored here.
		/// </summary>
		private void LoadAddonVehicles()
		{
			for (int i = 1; i <= 100; i++) //load up to 100 vehicles
			{
				string section = "ADDONVEHICLE" + i.ToString();

				string modelName = Settings.GetValue(section, "ModelName", "");
				if (modelName != "")
				{
					if (modelName != "GTR")
					{
						string name = Settings.GetValue(section, "DisplayName", "");
						int price = Settings.GetValue(section, "Price", 0);
						string zone = Settings.GetValue(section, "ZoneType", "");

						if (zone == "Poor")
						{
							new Car(name, modelName, price, modelName, Location.ZoneLevel.Poor, false, false);
						}
						else if (zone == "Mid")
						{
							new Car(name, modelName, price, modelName, Location.ZoneLevel.Mid, false, false);
						}
						else if (zone == "Rich")
						{
							new Car(name, modelName, price, modelName, Location.ZoneLevel.Rich, false, false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears the per-delivery fields between missions; wantedCarIndex -1 means no wanted car
		/// is selected, and Array.Clear zeroes every guard timer without reallocating the array.
		/// </summary>
		private void ResetVariables()
		{
			wantedCarEntity = null;
			isPlayerInWantedCar = false;
			isWantedCarMessageSeen = false;
			isVehicleDelivered = false;
			wantedCarIndex = -1;
			warningLevel = 0;
			nextProtectCombatRefreshTime = 0;
			protectCalmDownUntil = 0;
			nextRepositionTime = 0;
			playerAsTarget = false;
			Array.Clear(protectGuardNextActionTime, 0, protectGuardNextActionTime.Length);
			pursuitSpawned = false;
			impoundAlarmTriggered = false;
			policePacified = false;
		}

		/// <summary>
		/// Creates one short-range blip at each of the four garage locations with the same sprite,
		/// scale, colour and name. Short range means a blip shows on the minimap only when the
		/// player is nearby.
		/// </summary>
		private void GenerateBlip()
		{
			doorBlip = World.CreateBlip(garageLocation1);
			Function.Call(Hash.SET_BLIP_AS_SHORT_RANGE, doorBlip.Handle, true);
			Function.Call(Hash.SET_BLIP_SPRITE, doorBlip, 277);
			Function.Call(Hash.SET_BLIP_SCALE, doorBlip, 1.6f);
			doorBlip.Name = (scriptLanguage == 0 ? "Vlad's Garage" : "Garaż Vlada");
			doorBlip.Color = (BlipColor)66;

			doorBlip2 = World.CreateBlip(garageLocation2);
			Function.Call(Hash.SET_BLIP_AS_SHORT_RANGE, doorBlip2.Handle, true);
			Function.Call(Hash.SET_BLIP_SPRITE, doorBlip2, 277);
			Function.Call(Hash.SET_BLIP_SCALE, doorBlip2, 1.6f);
			doorBlip2.Name = (scriptLanguage == 0 ? "Vlad's Garage" : "Garaż Vlada");
			doorBlip2.Color = (BlipColor)66;

			doorBlip3 = World.CreateBlip(garageLocation3);
			Function.Call(Hash.SET_BLIP_AS_SHORT_RANGE, doorBlip3.Handle, true);
			Function.Call(Hash.SET_BLIP_SPRITE, doorBlip3, 277);
			Function.Call(Hash.SET_BLIP_SCALE, doorBlip3, 1.6f);
			doorBlip3.Name = (scriptLanguage == 0 ? "Vlad's Garage" : "Garaż Vlada");
			doorBlip3.Color = (BlipColor)66;

			doorBlip4 = World.CreateBlip(garageLocation4);
			Function.Call(Hash.SET_BLIP_AS_SHORT_RANGE, doorBlip4.Handle, true);
			Function.Call(Hash.SET_BLIP_SPRITE, doorBlip4, 277);
			Function.Call(Hash.SET_BLIP_SCALE, doorBlip4, 1.6f);
			doorBlip4.Name = (scriptLanguage == 0 ? "Vlad's Garage" : "Garaż Vlada");
			doorBlip4.Color = (BlipColor)66;
		}

		/// <summary>
		/// Fills the slots in order, so each slot is checked for duplicates against the other four,
		/// including the picks just made. Settings.Save then writes all five chosen indexes.
		/// </summary>
		private void FillWantedCarList()
		{
			FillSlot(0, new int[] { 1, 2, 3, 4 });
			FillSlot(1, new int[] { 0, 2, 3, 4 });
			FillSlot(2, new int[] { 0, 1, 3, 4 });
			FillSlot(3, new int[] { 0, 1, 2, 4 });
			FillSlot(4, new int[] { 0, 1, 2, 3 });

			Settings.Save();
		}

		private void FillSlot(int slot, int[] otherSlots)
		{
			// A slot is kept when it already holds a car and its saved index is below the list
			// size. A missing key reads as 0 and so passes the range check.
			if (wantedCars[slot] != null &&
			    base.Settings.GetValue<int>("WantedCars", "wantedCar" + slot.ToString(), 0) < Cars.CarList.Count)
			{
				return;
			}

			int carIndex = 0;
			int attempts = 0;
			bool duplicate;
			do
			{
				attempts++;
				// After 500 rejected draws, the slot takes the first car that is not
				// protected-only and has no "DRIFT" in its name. This ignores the DLC setting and
				// duplicates and leaves the reward percentage untouched. If no car qualifies, the
				// slot keeps its previous car and index 0 is saved.
				if (attempts > 500)
				{
					int fallback = Cars.CarList.FindIndex(x => !x.ProtectedOnly && !x.DisplayName.ToUpper().Contains("DRIFT"));
					if (fallback >= 0)
					{
						wantedCars[slot] = Cars.CarList[fallback];
						carIndex = fallback;
					}
					break;
				}

				// RND.Next excludes its upper bound, so k ranges over every valid index from 0 to
				// Count - 1.
				int k = RND.Next(0, Cars.CarList.Count);
				Car c = Cars.CarList[k];
				// A candidate is accepted only if DLC cars are enabled or it is not DLC, it is not
				// protected-only, and its upper-cased name lacks "DRIFT"; acceptance also rolls a
				// new reward percentage.
				if ((dlcVehicles || !c.DLC) && !c.ProtectedOnly && !c.DisplayName.ToUpper().Contains("DRIFT"))
				{
					wantedCars[slot] = c;
					rewardPercentages[slot] = RND.Next(minimumRewardPercentage, maximumRewardPercentage);
					carIndex = k;
				}

				// Duplicates are judged by DisplayName. When the draw was rejected, the slot's
				// earlier car is the one compared, and an empty slot always counts as a duplicate,
				// which forces another draw.
				if (wantedCars[slot] != null)
					duplicate = otherSlots.Any(i => wantedCars[i] != null && wantedCars[i].DisplayName == wantedCars[slot].DisplayName);
				else
					duplicate = true;
			}
			while (duplicate);

			// The index saved here is the list position of the accepted car, which
			// LoadWantedCarList reads back on the next load.
			base.Settings.SetValue("WantedCars", "wantedCar" + slot.ToString(), carIndex);
		}

		/// <summary>
		/// Restores the five slots from saved list indexes. An index past the end is clamped to the
		/// last car and rewritten: with 40 cars, a saved 45 becomes car 39 and the setting is
		/// updated to 39.
		/// </summary>
		private void LoadWantedCarList()
		{
			for (int slot = 0; slot < 5; slot++)
			{
				string key = "wantedCar" + slot.ToString();
				int savedIndex = Settings.GetValue<int>("WantedCars", key, -1);
				// A slot with no saved index stays empty, so FillWantedCarList picks a car for it.
				if (savedIndex < 0) continue;
				if (savedIndex >= Cars.CarList.Count)
				{
					wantedCars[slot] = Cars.CarList[Cars.CarList.Count - 1];
					Settings.SetValue("WantedCars", key, Cars.CarList.Count - 1);
				}
				else
				{
					wantedCars[slot] = Cars.CarList[savedIndex];
				}
			}

			// The loop fills every index below Length - 1 with a random value from
			// minimumRewardPercentage up to, but not including, maximumRewardPercentage; index 5
			// is then fixed at 1.
			for (int i = 0; i < rewardPercentages.Length - 1; i++)
			{
				rewardPercentages[i] = RND.Next(minimumRewardPercentage, maximumRewardPercentage);
			}
			rewardPercentages[5] = 1;
		}

		/// <summary>
		/// Works only around garageLocation1. Beyond 40 units garageClear is false. Within range it
		/// runs at most every 750 ms, deleting nearby props of the listed models that are not
		/// mission entities, and then sets garageClear to true only if a fresh search finds none
		/// left.
		/// </summary>
		private void ClearGarage()
		{
			if (World.GetDistance(playerPed.Position, garageLocation1) >= 40f) // Only cleanup if player is close to garage.
			{
				garageClear = false;
			}
			else
			{
				if (Game.GameTime < nextGarageCleanupTime) // Don't allow this to run every frame - delay by 750 ms or 0.75 seconds.
				{
					return;
				}

				nextGarageCleanupTime = Game.GameTime + 750;
				// This repeats the outer distance test, which always holds in this branch.
				if (World.GetDistance(playerPed.Position, garageLocation1) < 40f)
				{
					Prop[] props = World.GetNearbyProps(garageLocation1, 14.0f, modelsToClear);
					if (props.Length > 0)
					{
						for (int i = 0; i < props.Length; i++)
						{
							if (props[i] != null && props[i].Exists() && !Function.Call<bool>(Hash.IS_ENTITY_A_MISSION_ENTITY, props[i]))
								props[i].Delete();
						}
					}

					Prop[] newProps = World.GetNearbyProps(garageLocation1, 14.0f, modelsToClear);
					garageClear = newProps.Length == 0;
				}
			}
		}

		/// <summary>
		/// The end time is kept in total in-game minutes, and deliveryCoolDown is multiplied by 60:
		/// a value of 2 ends the cooldown 120 minutes after the current count.
		/// </summary>
		private void StartCoolDown(int index)
		{
			coolDownEndGameTime[index] = GetTotalInGameMinutes() + (deliveryCoolDown * 60);
			deliveryCoolDownActive[index] = true;
		}

		/// <summary>
		/// Checks indexes 0 to 3 only, and a cooldown ends once the in-game minute count reaches or
		/// passes its stored end time.
		/// </summary>
		private void CoolDownTimers()
		{
			long currentTime = GetTotalInGameMinutes();
			for (int i = 0; i < 4; i++)
			{
				if (deliveryCoolDownActive[i])
				{
					if (currentTime >= coolDownEndGameTime[i])
						deliveryCoolDownActive[i] = false;
				}
			}
		}

	}
}
