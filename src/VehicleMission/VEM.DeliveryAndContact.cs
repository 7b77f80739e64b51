/*
 * Runs the car-delivery minigame and the phone contact for the current character, who must be
 * Michael, Franklin or Trevor. Per-tick checks move MinigameStage through three stages. It goes
 * from LookingForCar to DrivingTodropoffLocation when the player sits in a listed car, then to
 * WalkingAway when that car stops on the drop-off spot with no wanted level. It returns to
 * LookingForCar once the player walks away past a closed garage door and is paid.
 * CheckDropOffLocation re-picks the nearest garage and moves the route blip, and answering the
 * contact dispatches on contact, garage, door and mission state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using iFruitAddon2;

namespace VehicleMission
{
	public partial class VEM : Script
	{
		/// <summary>
		/// Sets isPlayerInWantedCar and the delivery stage from the vehicle the player is in. Slot
		/// 5 holds the mission target and is matched by entity identity. Slots 0 to 4 are matched
		/// by DisplayName, so any car of a listed model counts, not just one spawned car.
		/// </summary>
		private void CheckIfPlayerIsInWantedCar()
		{
			// Returns at once unless the current character's own contact flag is set; any
			// character name other than the three always returns here.
			if ((currentCharacterName != "Michael" || !contactCreatedMichael) && (currentCharacterName != "Franklin" || !contactCreatedFranklin) && (currentCharacterName != "Trevor" || !contactCreatedTrevor))
			{
				return;
			}
			// WalkingAway is excluded because the player is told to leave the car then, and the
			// branches below would otherwise reset the stage back to LookingForCar.
			if (playerPed.IsInVehicle() && MinigameStage != DeliveryStage.WalkingAway)
			{
				string displayName = playerPed.CurrentVehicle.DisplayName;
				bool isMissionTarget = missionActive && missionTargetVehicle != null && playerPed.CurrentVehicle == missionTargetVehicle;
				int wantedSlot = -1;
				// Slot 5 wins only for the exact mission entity; otherwise the first slot with a
				// matching DisplayName is taken, so two slots with the same model resolve to the
				// lower index.
				if (isMissionTarget && wantedCars[5] != null)
				{
					wantedSlot = 5;
				}
				else
				{
					for (int i = 0; i < 5; i++)
					{
						if (wantedCars[i] != null && wantedCars[i].DisplayName == displayName)
						{
							wantedSlot = i;
							break;
						}
					}
				}
				if (wantedSlot != -1)
				{
					isPlayerInWantedCar = true;
					wantedCarIndex = wantedSlot;
					wantedCarEntity = playerPed.CurrentVehicle;
					// isWantedCarMessageSeen makes the subtitle and blip setup run once per entry
					// into a listed car instead of every tick; it is cleared when the player
					// leaves for an unlisted car or goes on foot.
					if (!isWantedCarMessageSeen)
					{
						// The blip goes to the marker of the garage chosen by
						// CheckDropOffLocation; an index outside 0 to 3 falls back to
						// dropoffLocation itself.
						currentDropoffLocation = GetDropOffMarkerLocationByIndex(currentDropoffLocationIndex);
						isWantedCarMessageSeen = true;
						// The mission target in slot 5 gets no subtitle here, only the route blip.
						if (wantedCarIndex != 5)
						{
							Screen.ShowSubtitle(GetStringToLanguage(2), 7000);
						}
						dropoffLocationBlip = World.CreateBlip(currentDropoffLocation);
						Function.Call(Hash.SET_BLIP_SPRITE, dropoffLocationBlip, 50);
						dropoffLocationBlip.Color = BlipColor.Yellow;
						dropoffLocationBlip.Name = ((scriptLanguage == 0) ? "Vlad's Garage" : "Garaż Vlada");
						dropoffLocationBlip.ShowRoute = true;
					}
					MinigameStage = DeliveryStage.DrivingTodropoffLocation;
				}
				else
				{
					// Entering an unlisted car abandons the previous delivery: the old car is
					// handed back to the game and the route blip removed.
					isPlayerInWantedCar = false;
					isWantedCarMessageSeen = false;
					if (wantedCarEntity != null && wantedCarEntity.Exists())
					{
						wantedCarEntity.MarkAsNoLongerNeeded();
						wantedCarEntity = null;
					}
					if (dropoffLocationBlip != null && dropoffLocationBlip.Exists())
					{
						dropoffLocationBlip.Delete();
					}
					MinigameStage = DeliveryStage.LookingForCar;
				}
			}
			else if (MinigameStage == DeliveryStage.WalkingAway)
			{
				// Only the flag is cleared so the stage stays WalkingAway, which
				// CheckIfPlayerHasLeftWarehouse needs to finish and pay the delivery.
				isPlayerInWantedCar = false;
			}
			else
			{
				// Player on foot while not walking away gets the same reset as entering an
				// unlisted car.
				isPlayerInWantedCar = false;
				isWantedCarMessageSeen = false;
				if (wantedCarEntity != null && wantedCarEntity.Exists())
				{
					wantedCarEntity.MarkAsNoLongerNeeded();
					wantedCarEntity = null;
				}
				if (dropoffLocationBlip != null && dropoffLocationBlip.Exists())
				{
					dropoffLocationBlip.Delete();
				}
				MinigameStage = DeliveryStage.LookingForCar;
			}
		}

		/// <summary>
		/// Moves a delivery to WalkingAway when the car is within 1.5 units of dropoffLocation and
		/// the player has no wanted level. Within 20 units while wanted it only shows a subtitle
		/// each tick. It reads wantedCarEntity, which CheckIfPlayerIsInWantedCar sets before the
		/// stage becomes DrivingTodropoffLocation.
		/// </summary>
		private void CheckIfPlayerIsAtDropoffLocation()
		{
			if (MinigameStage == DeliveryStage.DrivingTodropoffLocation)
			{
				float distance = World.GetDistance(wantedCarEntity.Position, dropoffLocation);
				if (distance < 1.5 && Game.Player.Wanted.WantedLevel == 0)
				{
					// The stage is set before the car is stopped so that, when the player gets
					// out, CheckIfPlayerIsInWantedCar keeps WalkingAway instead of resetting to
					// LookingForCar.
					MinigameStage = DeliveryStage.WalkingAway;
					StopWantedCar();
				}
				else if (distance < 20.0 && Game.Player.Wanted.WantedLevel > 0)
				{
					Screen.ShowSubtitle(GetStringToLanguage(3), 1000);
				}
			}
			// Hint for a player holding the contact who drives an unlisted vehicle within 6 units
			// of the garage while still looking for a car.
			if (((currentCharacterName == "Michael" && contactCreatedMichael) || (currentCharacterName == "Franklin" && contactCreatedFranklin) || (currentCharacterName == "Trevor" && contactCreatedTrevor)) && playerPed.IsInVehicle() && MinigameStage == DeliveryStage.LookingForCar && World.GetDistance(playerPed.CurrentVehicle.Position, dropoffLocation) < 6.0)
			{
				Screen.ShowSubtitle(GetStringToLanguage(4), 1000);
			}
		}

		/// <summary>
		/// Immobilises the delivered car and makes the player climb out. The natives act on
		/// playerPed.CurrentVehicle and the properties on wantedCarEntity; these are the same car
		/// when called from CheckIfPlayerIsAtDropoffLocation.
		/// </summary>
		private void StopWantedCar()
		{
			Function.Call((Hash)0xE4E2FD323574965C, playerPed.CurrentVehicle, true);
			Function.Call(Hash.SET_VEHICLE_HANDBRAKE, playerPed.CurrentVehicle, true);
			wantedCarEntity.IsUndriveable = true;
			wantedCarEntity.IsEngineRunning = false;
			wantedCarEntity.LockStatus = VehicleLockStatus.CannotBeTriedToEnter;
			playerPed.Task.LeaveVehicle(playerPed.CurrentVehicle, true);
		}

		/// <summary>
		/// Finishes a delivery once the player is farther than walkAwayDistance from
		/// dropoffLocation and the garage door's X rotation is above -2.1. It computes a
		/// condition-scaled reward, pays it, frees the list slot and resets state.
		/// isVehicleDelivered blocks a second payout within the same pass before ResetVariables
		/// runs.
		/// </summary>
		private void CheckIfPlayerHasLeftWarehouse()
		{
			if (MinigameStage != DeliveryStage.WalkingAway)
			{
				return;
			}
			float distance = World.GetDistance(playerPed.Position, dropoffLocation);
			Vector3 doorRotation = Vector3.Zero;
			Prop prop = null;
			// Each garage has its own door model, searched within 15 units. If dropoffLocation
			// matches none of the four, or the door is not found, the method returns early and the
			// delivery cannot complete.
			if (dropoffLocation == garageLocation1)
			{
				prop = World.GetClosestProp(dropoffLocation, 15f, "prop_hw1_03_gardoor_01");
			}
			else if (dropoffLocation == garageLocation2)
			{
				prop = World.GetClosestProp(dropoffLocation, 15f, "prop_gar_door_04");
			}
			else if (dropoffLocation == garageLocation3)
			{
				prop = World.GetClosestProp(dropoffLocation, 15f, "prop_com_gar_door_01");
			}
			else if (dropoffLocation == garageLocation4)
			{
				prop = World.GetClosestProp(dropoffLocation, 15f, "prop_gar_door_03");
			}
			if (prop != null && prop.Exists())
			{
				doorRotation = prop.Rotation;
			}
			else
			{
				return;
			}
			Screen.ShowSubtitle((scriptLanguage == 0) ? "Walk away." : "Opuść garaż.", 1000);
			if (dropoffLocationBlip != null && dropoffLocationBlip.Exists())
			{
				dropoffLocationBlip.Delete();
			}
			// Payment waits for both distance and the door's X rotation; while either fails, only
			// the subtitle shows each tick.
			if (distance > walkAwayDistance && !isVehicleDelivered && doorRotation.X > -2.1f)
			{
				isVehicleDelivered = true;
				// Body health counts twice and engine health once, scaled so 1000 and 1000 give
				// 1.0; for example, body 800 and engine 500 give (1600 + 500) / 3 / 1000 = 0.7.
				float condition = (wantedCarEntity.BodyHealth * 2f + wantedCarEntity.EngineHealth) / 3f / 1000f;
				// Base reward is the slot's price times its percentage times condition; for
				// example, price 50000 at 10% with condition 0.7 gives 3500.
				float reward = wantedCars[wantedCarIndex].Price * (rewardPercentages[wantedCarIndex] / 100f) * condition;
				string message = "";
				if (wantedCarEntity == missionTargetVehicle)
				{
					// The special-delivery bonus is a share of maxRewards for this slot and rises with
					// condition: above 0.97 gets 35%, above 0.7 gets 25%, above 0.4 gets 20%,
					// above 0.2 gets 15%, and 0.2 or below gets nothing.
					if (condition > 0.97f)
					{
						specialDeliveryBonus = 0.35f * maxRewards[wantedCarIndex];
						reward += specialDeliveryBonus;
					}
					else if (condition > 0.7f)
					{
						specialDeliveryBonus = 0.25f * maxRewards[wantedCarIndex];
						reward += specialDeliveryBonus;
					}
					else if (condition > 0.4f)
					{
						specialDeliveryBonus = 0.2f * maxRewards[wantedCarIndex];
						reward += specialDeliveryBonus;
					}
					else if (condition > 0.2f)
					{
						specialDeliveryBonus = 0.15f * maxRewards[wantedCarIndex];
						reward += specialDeliveryBonus;
					}
				}
				// Only rewards above 0.12 condition are rounded; at or below, the reward is
				// replaced by a flat -500 in the last branch below.
				if (condition > 0.12f)
				{
					reward = RoundRewardToHundreds(reward);
				}
				// The message tiers are above 0.99, above 0.7, above 0.4 and above 0.12, with a
				// penalty text otherwise. The top message tier of 0.99 is not the same as the top
				// bonus tier of 0.97.
				if (condition > 0.99f)
				{
					message = string.Format(GetStringToLanguage(5), Convert.ToInt32(reward).ToString("C0", new CultureInfo("en-US")));
				}
				else if (condition > 0.7f)
				{
					message = string.Format(GetStringToLanguage(6), Convert.ToInt32(reward).ToString("C0", new CultureInfo("en-US")));
				}
				else if (condition > 0.4f)
				{
					message = string.Format(GetStringToLanguage(7), Convert.ToInt32(reward).ToString("C0", new CultureInfo("en-US")));
				}
				else if (condition > 0.12f)
				{
					message = string.Format(GetStringToLanguage(8), Convert.ToInt32(reward).ToString("C0", new CultureInfo("en-US")));
				}
				else
				{
					message = GetStringToLanguage(9);
					reward = -500f;
				}
				if (!debugMode)
				{
					DrawNotificationVlad((scriptLanguage == 0) ? "Vehicle delivered" : "Pojazd dostarczony", message);
				}
				else
				{
					// Debug mode shows the raw maximum, condition, reward and bonus instead of the
					// localized message.
					DrawNotificationVlad("Vehicle delivered", "Max:" + maxRewards[wantedCarIndex] + "\nCondition: " + condition + "\nReward: " + Convert.ToInt32(reward) + "\nBonus: " + specialDeliveryBonus);
				}
				// For a condition of 0.12 or below, this adds -500, so the player loses money.
				Game.Player.Money += Convert.ToInt32(reward);
				if (wantedCarEntity == missionTargetVehicle)
				{
					// EndMission runs before the target entity is deleted.
					EndMission();
					missionTargetVehicle.Delete();
				}
				wantedCarEntity.Delete();
				// A car at 0.2 condition or below keeps its slot, so the same model stays wanted.
				// Above 0.2 the slot is emptied and FillWantedCarList refills it.
				if (condition > 0.2f)
				{
					wantedCars[wantedCarIndex] = null;
					FillWantedCarList();
				}
				ResetVariables();
				// The garage just used goes on cooldown, and its doors lock, so the next delivery
				// needs a call that reaches HandleGarageDoors.
				StartCoolDown(currentDropoffLocationIndex);
				garageDoorsLocked = true;
				MinigameStage = DeliveryStage.LookingForCar;
				Game.DoAutoSave();
				// Each character has its own counter, saved under Data. The unlock notice shows
				// only when the count equals deliveriesToUnlockMissions exactly, so it appears
				// once. Script.Wait pauses this script for 7000 ms first.
				if (currentCharacterName == "Michael")
				{
					deliveriesCompletedMichael++;
					base.Settings.SetValue("Data", "deliveriesCompletedMichael", deliveriesCompletedMichael);
					base.Settings.Save();
					if (deliveriesCompletedMichael == deliveriesToUnlockMissions)
					{
						Script.Wait(7000);
						DrawNotificationVlad("", GetStringToLanguage(43));
					}
				}
				if (currentCharacterName == "Franklin")
				{
					deliveriesCompletedFranklin++;
					base.Settings.SetValue("Data", "deliveriesCompletedFranklin", deliveriesCompletedFranklin);
					base.Settings.Save();
					if (deliveriesCompletedFranklin == deliveriesToUnlockMissions)
					{
						Script.Wait(7000);
						DrawNotificationVlad("", GetStringToLanguage(43));
					}
				}
				if (currentCharacterName == "Trevor")
				{
					deliveriesCompletedTrevor++;
					base.Settings.SetValue("Data", "deliveriesCompletedTrevor", deliveriesCompletedTrevor);
					base.Settings.Save();
					if (deliveriesCompletedTrevor == deliveriesToUnlockMissions)
					{
						Script.Wait(7000);
						DrawNotificationVlad("", GetStringToLanguage(43));
					}
				}
			}
		}

		/// <summary>
		/// Draws a translucent cylinder on a drop-off spot while driving a delivery within 50 units
		/// of dropoffLocation. Garages are tested in order 1 to 4, and the first within 50 units of
		/// the player gets the marker.
		/// </summary>
		private void CheckIfCanDrawMarker()
		{
			if (MinigameStage == DeliveryStage.DrivingTodropoffLocation && !(World.GetDistance(playerPed.Position, dropoffLocation) >= 50.0))
			{
				if (World.GetDistance(playerPed.Position, garageLocation1) < 50.0)
				{
					World.DrawMarker(MarkerType.VerticalCylinder, dropOffMarkerLocation, Vector3.WorldEast, Vector3.Zero, new Vector3(2.6f, 2.6f, 0.5f), Color.FromArgb(90, Color.White));
				}
				else if (World.GetDistance(playerPed.Position, garageLocation2) < 50.0)
				{
					World.DrawMarker(MarkerType.VerticalCylinder, dropOffMarkerLocation2, Vector3.WorldEast, Vector3.Zero, new Vector3(2.6f, 2.6f, 0.5f), Color.FromArgb(90, Color.White));
				}
				else if (World.GetDistance(playerPed.Position, garageLocation3) < 50.0)
				{
					World.DrawMarker(MarkerType.VerticalCylinder, dropOffMarkerLocation3, Vector3.WorldEast, Vector3.Zero, new Vector3(2.6f, 2.6f, 0.5f), Color.FromArgb(90, Color.White));
				}
				else if (World.GetDistance(playerPed.Position, garageLocation4) < 50.0)
				{
					World.DrawMarker(MarkerType.VerticalCylinder, dropOffMarkerLocation4, Vector3.WorldEast, Vector3.Zero, new Vector3(2.6f, 2.6f, 0.5f), Color.FromArgb(90, Color.White));
				}
			}
		}

		/// <summary>
		/// If the player dies or stops playing during a delivery drive or an active mission, the
		/// blip is removed, the stage reset and the mission ended.
		/// </summary>
		private void CheckIfPlayerIsDead()
		{
			if ((MinigameStage == DeliveryStage.DrivingTodropoffLocation || missionActive) && (playerPed.IsDead || !Game.Player.IsPlaying))
			{
				DestroyDropoffLocationBlips();
				MinigameStage = DeliveryStage.LookingForCar;
				EndMission();
			}
		}

		private void DestroyDropoffLocationBlips()
		{
			if (dropoffLocationBlip != null && dropoffLocationBlip.Exists())
			{
				dropoffLocationBlip.Delete();
			}
		}

		/// <summary>
		/// Runs at most once per 1000 ms of game time and only when tickers are enabled and the
		/// character has the contact. It queries nearby vehicles of the five listed models, using a
		/// default Model for empty slots. It skips the player's current and last vehicles, and cars
		/// more than 5 units above or below the player.
		/// </summary>
		private void FindWantedVehicles()
		{
			if (!nearbyVehicleNotification || (currentCharacterName != "Michael" || !contactCreatedMichael) && (currentCharacterName != "Franklin" || !contactCreatedFranklin) && (currentCharacterName != "Trevor" || !contactCreatedTrevor) || Game.GameTime < nextFindWantedTime)
			{
				return;
			}
			nextFindWantedTime = Game.GameTime + 1000;
			Model[] models = new Model[5]
			{
				wantedCars[0]?.Model ?? default(Model),
				wantedCars[1]?.Model ?? default(Model),
				wantedCars[2]?.Model ?? default(Model),
				wantedCars[3]?.Model ?? default(Model),
				wantedCars[4]?.Model ?? default(Model)
			};
			allVehicles = World.GetNearbyVehicles(playerPed, nearbyVehicleSearchRadius, models);
			for (int i = 0; i < allVehicles.Length; i++)
			{
				if (allVehicles[i] == playerPed.CurrentVehicle || allVehicles[i] == playerPed.LastVehicle)
				{
					continue;
				}
				if (Math.Abs(allVehicles[i].Position.Z - playerPed.Position.Z) < 5.0)
				{
					// One ticker is posted per matching slot, so a model listed in two slots posts
					// two tickers for one car.
					for (int j = 0; j < 5; j++)
					{
						if (wantedCars[j] != null && allVehicles[i].DisplayName == wantedCars[j].DisplayName)
						{
							Notification.PostTicker(((scriptLanguage == 0) ? "Nearby: ~y~" : "W pobliżu: ~y~") + allVehicles[i].LocalizedName, false, false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Re-picks dropoffLocation as the garage with the shortest travel distance. It only does
		/// so while the player is more than 100 travel-distance units from the current one, so the
		/// choice does not change near a garage. Equal distances resolve to the lowest garage
		/// index.
		/// </summary>
		private void CheckDropOffLocation()
		{
			if (World.CalculateTravelDistance(playerPed.Position, dropoffLocation) <= 100.0)
			{
				return;
			}
			float distanceToGarage1 = World.CalculateTravelDistance(playerPed.Position, garageLocation1);
			float distanceToGarage2 = World.CalculateTravelDistance(playerPed.Position, garageLocation2);
			float distanceToGarage3 = World.CalculateTravelDistance(playerPed.Position, garageLocation3);
			float distanceToGarage4 = World.CalculateTravelDistance(playerPed.Position, garageLocation4);
			float distanceToCurrentDropoff = World.CalculateTravelDistance(playerPed.Position, currentDropoffLocation);
			if (Math.Min(distanceToGarage1, Math.Min(distanceToGarage2, Math.Min(distanceToGarage3, distanceToGarage4))) == distanceToGarage1)
			{
				currentDropoffLocationIndex = 0;
				dropoffLocation = garageLocation1;
			}
			else if (Math.Min(distanceToGarage1, Math.Min(distanceToGarage2, Math.Min(distanceToGarage3, distanceToGarage4))) == distanceToGarage2)
			{
				currentDropoffLocationIndex = 1;
				dropoffLocation = garageLocation2;
			}
			else if (Math.Min(distanceToGarage1, Math.Min(distanceToGarage2, Math.Min(distanceToGarage3, distanceToGarage4))) == distanceToGarage3)
			{
				currentDropoffLocationIndex = 2;
				dropoffLocation = garageLocation3;
			}
			else if (Math.Min(distanceToGarage1, Math.Min(distanceToGarage2, Math.Min(distanceToGarage3, distanceToGarage4))) == distanceToGarage4)
			{
				currentDropoffLocationIndex = 3;
				dropoffLocation = garageLocation4;
			}
			// Outside a delivery drive only dropoffLocation changes; the blip is moved only while
			// driving.
			if (MinigameStage != DeliveryStage.DrivingTodropoffLocation)
			{
				return;
			}
			// Each block moves the blip when its garage is closer by travel than
			// currentDropoffLocation and beats at least two of the other three. For example, with
			// distances 300, 500, 600 and 900 and a current 450, only garage 1 qualifies, so the
			// blip goes to its marker.
			if (distanceToGarage1 < distanceToCurrentDropoff && (distanceToGarage1 < distanceToGarage2 && distanceToGarage1 < distanceToGarage3 || (distanceToGarage1 < distanceToGarage2 && distanceToGarage1 < distanceToGarage4 || distanceToGarage1 < distanceToGarage3 && distanceToGarage1 < distanceToGarage4)))
			{
				currentDropoffLocation = dropOffMarkerLocation;
				if (dropoffLocationBlip.Exists())
				{
					dropoffLocationBlip.Delete();
				}
				dropoffLocationBlip = World.CreateBlip(currentDropoffLocation);
				Function.Call(Hash.SET_BLIP_SPRITE, dropoffLocationBlip, 50);
				dropoffLocationBlip.Color = BlipColor.Yellow;
				dropoffLocationBlip.Name = ((scriptLanguage == 0) ? "Vlad's Garage" : "Garaż Vlada");
				dropoffLocationBlip.ShowRoute = true;
			}
			if (distanceToGarage2 < distanceToCurrentDropoff && (distanceToGarage2 < distanceToGarage1 && distanceToGarage2 < distanceToGarage3 || (distanceToGarage2 < distanceToGarage1 && distanceToGarage2 < distanceToGarage4 || distanceToGarage2 < distanceToGarage3 && distanceToGarage2 < distanceToGarage4)))
			{
				currentDropoffLocation = dropOffMarkerLocation2;
				if (dropoffLocationBlip.Exists())
				{
					dropoffLocationBlip.Delete();
				}
				dropoffLocationBlip = World.CreateBlip(currentDropoffLocation);
				Function.Call(Hash.SET_BLIP_SPRITE, dropoffLocationBlip, 50);
				dropoffLocationBlip.Color = BlipColor.Yellow;
				dropoffLocationBlip.Name = ((scriptLanguage == 0) ? "Vlad's Garage" : "Garaż Vlada");
				dropoffLocationBlip.ShowRoute = true;
			}
			if (distanceToGarage3 < distanceToCurrentDropoff && (distanceToGarage3 < distanceToGarage1 && distanceToGarage3 < distanceToGarage2 || (distanceToGarage3 < distanceToGarage1 && distanceToGarage3 < distanceToGarage4 || distanceToGarage3 < distanceToGarage2 && distanceToGarage3 < distanceToGarage4)))
			{
				currentDropoffLocation = dropOffMarkerLocation3;
				if (dropoffLocationBlip.Exists())
				{
					dropoffLocationBlip.Delete();
				}
				dropoffLocationBlip = World.CreateBlip(currentDropoffLocation);
				Function.Call(Hash.SET_BLIP_SPRITE, dropoffLocationBlip, 50);
				dropoffLocationBlip.Color = BlipColor.Yellow;
				dropoffLocationBlip.Name = ((scriptLanguage == 0) ? "Vlad's Garage" : "Garaż Vlada");
				dropoffLocationBlip.ShowRoute = true;
			}
			if (distanceToGarage4 < distanceToCurrentDropoff && (distanceToGarage4 < distanceToGarage1 && distanceToGarage4 < distanceToGarage2 || (distanceToGarage4 < distanceToGarage1 && distanceToGarage4 < distanceToGarage3 || distanceToGarage4 < distanceToGarage2 && distanceToGarage4 < distanceToGarage3)))
			{
				currentDropoffLocation = dropOffMarkerLocation4;
				if (dropoffLocationBlip.Exists())
				{
					dropoffLocationBlip.Delete();
				}
				dropoffLocationBlip = World.CreateBlip(currentDropoffLocation);
				Function.Call(Hash.SET_BLIP_SPRITE, dropoffLocationBlip, 50);
				dropoffLocationBlip.Color = BlipColor.Yellow;
				dropoffLocationBlip.Name = ((scriptLanguage == 0) ? "Vlad's Garage" : "Garaż Vlada");
				dropoffLocationBlip.ShowRoute = true;
			}
		}

		/// <summary>
		/// Posts a feed message with the contact's portrait texture and name as sender and topic as
		/// the subject line.
		/// </summary>
		public void DrawNotificationVlad(string topic, string message)
		{
			Notification.PostMessageText(message, new GTA.Graphics.TextureAsset("CHAR_JIMMY_BOSTON", "CHAR_JIMMY_BOSTON"), false, FeedTextIcon.Blank, "Vlad", topic);
		}

		/// <summary>
		/// Greets and then sets and saves only the current character's contact flag under Contacts;
		/// a flag that is already set is left untouched. These flags gate every delivery check in
		/// this class.
		/// </summary>
		private void CreateContact()
		{
			if (currentCharacterName == "Michael" && !contactCreatedMichael)
			{
				DrawNotificationVlad("Privet!", GetStringToLanguage(10));
				contactCreatedMichael = true;
				base.Settings.SetValue("Contacts", "contactCreatedMichael", contactCreatedMichael);
				base.Settings.Save();
			}
			if (currentCharacterName == "Franklin" && !contactCreatedFranklin)
			{
				DrawNotificationVlad("Privet!", GetStringToLanguage(10));
				contactCreatedFranklin = true;
				base.Settings.SetValue("Contacts", "contactCreatedFranklin", contactCreatedFranklin);
				base.Settings.Save();
			}
			if (currentCharacterName == "Trevor" && !contactCreatedTrevor)
			{
				DrawNotificationVlad("Privet!", GetStringToLanguage(10));
				contactCreatedTrevor = true;
				base.Settings.SetValue("Contacts", "contactCreatedTrevor", contactCreatedTrevor);
				base.Settings.Save();
			}
		}

		private void DrawContact()
		{
			// Creates a new phone and adds the contact with an 1800 dial timeout; answering it
			// runs ContactAnsweredVlad.
			iFruit = new CustomiFruit();
			iFruitContact item = new iFruitContact("Vlad")
			{
				DialTimeout = 1800,
				Active = true,
				Icon = new ContactIcon("CHAR_JIMMY_BOSTON")
			};
			item.Answered += ContactAnsweredVlad;
			iFruit.Contacts.Add(item);
		}

		/// <summary>
		/// Without the contact, a call far from dropoffLocation lists the four garage addresses,
		/// and a call within 20 units creates the contact and unlocks the doors. With the contact,
		/// the first matching branch runs: start a mission, report its status, confirm a target
		/// within 10 units, open the doors, warn about a wanted level, or list the cars. The phone
		/// closes after every branch.
		/// </summary>
		private void ContactAnsweredVlad(iFruitAddon2.iFruitContact contact)
		{
			bool hasContact = (currentCharacterName == "Michael" && contactCreatedMichael) || (currentCharacterName == "Franklin" && contactCreatedFranklin) || (currentCharacterName == "Trevor" && contactCreatedTrevor);
			bool isNearGarage = World.GetDistance(playerPed.Position, dropoffLocation) < 20f;
			if (!hasContact && !isNearGarage)
			{
				DrawNotificationVlad("???", GetStringToLanguage(14));
				DrawNotificationVlad((scriptLanguage == 0) ? "Addresses" : "Adresy", World.GetStreetName(garageLocation1) + ", " + World.GetZoneLocalizedName(garageLocation1) + "\n" + World.GetStreetName(garageLocation2) + ", " + World.GetZoneLocalizedName(garageLocation2) + "\n" + World.GetStreetName(garageLocation3) + ", " + World.GetZoneLocalizedName(garageLocation3) + "\n" + World.GetStreetName(garageLocation4) + ", " + World.GetZoneLocalizedName(garageLocation4));
			}
			else if (!hasContact && isNearGarage)
			{
				CreateContact();
				garageDoorsLocked = false;
			}
			else
			{
				// This is true everywhere except beside a locked garage, so a call there skips
				// mission handling and reaches the door branches.
				bool isAwayOrUnlocked = !isNearGarage || (isNearGarage && !garageDoorsLocked);
				if (!Game.IsMissionActive && !missionActive && isAwayOrUnlocked)
				{
					HandleNoActiveMission();
				}
				else if (missionActive && !missionTargetFound && missionScenarioStarted && isAwayOrUnlocked)
				{
					HandleMissionStatusReport();
				}
				else if (missionActive && missionTargetFound && !missionTargetConfirmed && playerPed.IsInRange(missionTargetVehicle.Position, 10f))
				{
					HandleMissionTargetConfirmed();
				}
				else if (isNearGarage && garageDoorsLocked && Game.Player.Wanted.WantedLevel == 0)
				{
					HandleGarageDoors();
				}
				else if (isNearGarage && garageDoorsLocked && Game.Player.Wanted.WantedLevel > 0)
				{
					DrawNotificationVlad("", GetStringToLanguage(3));
				}
				else
				{
					// Reads Name from slots 0 to 4 directly, so all five must be filled when this
					// branch runs.
					DrawNotificationVlad((scriptLanguage == 0) ? "Wanted Vehicles" : "Lista pojazdów", "• " + wantedCars[0].Name + "\n• " + wantedCars[1].Name + "\n• " + wantedCars[2].Name + "\n• " + wantedCars[3].Name + "\n• " + wantedCars[4].Name);
				}
			}
			iFruit.Close();
		}

		/// <summary>
		/// Maps a garage index of 0 to 3 to its drop-off marker; any other index returns
		/// dropoffLocation.
		/// </summary>
		private Vector3 GetDropOffMarkerLocationByIndex(int index)
		{
			switch (index)
			{
			case 0:
				return dropOffMarkerLocation;
			case 1:
				return dropOffMarkerLocation2;
			case 2:
				return dropOffMarkerLocation3;
			case 3:
				return dropOffMarkerLocation4;
			default:
				return dropoffLocation;
			}
		}

		/// <summary>
		/// When missions are enabled and one can start, this character's delivery count decides
		/// between starting a mission and listing the wanted cars. Otherwise a notice is sent at
		/// most once per 30 in-game minutes.
		/// </summary>
		private void HandleNoActiveMission()
		{
			bool missionsUnlocked = (currentCharacterName == "Michael" && deliveriesCompletedMichael >= deliveriesToUnlockMissions) || (currentCharacterName == "Franklin" && deliveriesCompletedFranklin >= deliveriesToUnlockMissions) || (currentCharacterName == "Trevor" && deliveriesCompletedTrevor >= deliveriesToUnlockMissions);
			if (missionsEnabled && canStartMission)
			{
				if (missionsUnlocked)
				{
					StartMission();
				}
				else
				{
					DrawNotificationVlad((scriptLanguage == 0) ? "Wanted Vehicles" : "Lista pojazdów", "• " + wantedCars[0].Name + "\n• " + wantedCars[1].Name + "\n• " + wantedCars[2].Name + "\n• " + wantedCars[3].Name + "\n• " + wantedCars[4].Name);
				}
				return;
			}
			if (GetTotalInGameMinutes() > nextAskForMissionTime)
			{
				DrawNotificationVlad("", GetStringToLanguage(11));
				nextAskForMissionTime = GetTotalInGameMinutes() + 30;
			}
		}

		/// <summary>
		/// Reports the special delivery: the model name from slot 5, street, zone, colour, plate
		/// and a status from the mission scenario. Street, zone and colour show "???" when the
		/// target entity no longer exists. Race status depends on whether the race type is Drag.
		/// </summary>
		private void HandleMissionStatusReport()
		{
			string status;
			switch (missionLocation.Scenario)
			{
			case Location.ScenarioType.Drive:
				status = (scriptLanguage == 0) ? "Moving" : "W ruchu";
				break;
			case Location.ScenarioType.Parking:
				status = (scriptLanguage == 0) ? "Parked" : "Zaparkowany";
				break;
			case Location.ScenarioType.Protect:
				status = (scriptLanguage == 0) ? "Protected" : "Strzeżony";
				break;
			case Location.ScenarioType.PoliceParking:
				status = (scriptLanguage == 0) ? "Protected" : "Strzeżony";
				break;
			case Location.ScenarioType.Transport:
				status = (scriptLanguage == 0) ? "Transport" : "Transportowany";
				break;
			case Location.ScenarioType.Race:
				status = (scriptLanguage == 0) ? ((RaceScenario.race.type == Race.RaceType.Drag) ? "Drag race" : "Drift") : ((RaceScenario.race.type == Race.RaceType.Drag) ? "Wyścig" : "Drift");
				break;
			default:
				status = "???";
				break;
			}
			bool targetExists = missionTargetVehicle != null && missionTargetVehicle.Exists();
			string street = (targetExists ? World.GetStreetName(missionTargetVehicle.Position) : "???");
			string zone = (targetExists ? World.GetZoneLocalizedName(missionTargetVehicle.Position) : "???");
			string color = (targetExists ? GetVehicleColor(missionTargetVehicle) : "???");
			DrawNotificationVlad((scriptLanguage == 0) ? "Special delivery" : "Dostawa specjalna", wantedCars[5].Name + "\n" + street + ", " + zone + "\n" + ((scriptLanguage == 0) ? "Color: " : "Kolor: ") + color + "\n" + ((scriptLanguage == 0) ? "Plate: " : "Tablica: ") + missionTargetVehiclePlate + "\nStatus: " + status);
		}
	}
}
