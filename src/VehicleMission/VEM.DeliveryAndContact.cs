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
		private void CheckIfPlayerIsInWantedCar()
		{
			// Does nothing unless the current character already has the contact. The same
			// per-character check guards FindWantedVehicles and the garage hint below.
			if ((!(currentCharacterName == "Michael") || !contactCreatedMichael) && (!(currentCharacterName == "Franklin") || !contactCreatedFranklin) && (!(currentCharacterName == "Trevor") || !contactCreatedTrevor))
			{
				return;
			}
			if (playerPed.IsInVehicle() && MinigameStage != DeliveryStage.WalkingAway)
			{
				string displayName = playerPed.CurrentVehicle.DisplayName;
				// When the player is in the mission target and slot 5 holds the special car, slot
				// 5 is used directly. Other cars are matched only against slots 0-4 by display
				// name, so any car of a wanted model counts.
				bool num = missionActive && missionTargetVehicle != null && playerPed.CurrentVehicle == missionTargetVehicle;
				int num2 = -1;
				if (num && wantedCars[5] != null)
				{
					num2 = 5;
				}
				else
				{
					for (int i = 0; i < 5; i++)
					{
						if (wantedCars[i] != null && wantedCars[i].DisplayName == displayName)
						{
							num2 = i;
							break;
						}
					}
				}
				if (num2 != -1)
				{
					isPlayerInWantedCar = true;
					wantedCarIndex = num2;
					wantedCarEntity = playerPed.CurrentVehicle;
					// The blip and subtitle are created only once per entry.
					// isWantedCarMessageSeen is cleared when the player leaves or switches to a
					// car that is not wanted, so getting back in recreates them.
					if (!isWantedCarMessageSeen)
					{
						currentDropoffLocation = GetDropOffMarkerLocationByIndex(currentDropoffLocationIndex);
						isWantedCarMessageSeen = true;
						// Slot 5 gets no subtitle here; the special delivery reports its status
						// through the contact instead.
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
				isPlayerInWantedCar = false;
			}
			else
			{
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

		private void CheckIfPlayerIsAtdropoffLocation()
		{
			if (MinigameStage == DeliveryStage.DrivingTodropoffLocation)
			{
				// This reads wantedCarEntity without a null check, so it relies on the
				// DrivingTodropoffLocation stage only ever being set after that field was
				// assigned.
				float distance = World.GetDistance(wantedCarEntity.Position, dropoffLocation);
				// The car must be within 1.5 units of the drop-off with no wanted level. With
				// heat, a reminder is shown inside 20 units instead.
				if ((double)distance < 1.5 && Game.Player.Wanted.WantedLevel == 0)
				{
					MinigameStage = DeliveryStage.WalkingAway;
					StopWantedCar();
				}
				else if ((double)distance < 20.0 && Game.Player.Wanted.WantedLevel > 0)
				{
					Screen.ShowSubtitle(GetStringToLanguage(3), 1000);
				}
			}
			if (((currentCharacterName == "Michael" && contactCreatedMichael) || (currentCharacterName == "Franklin" && contactCreatedFranklin) || (currentCharacterName == "Trevor" && contactCreatedTrevor)) && playerPed.IsInVehicle() && MinigameStage == DeliveryStage.LookingForCar && World.GetDistance(playerPed.CurrentVehicle.Position, dropoffLocation) < 6.0)
			{
				Screen.ShowSubtitle(GetStringToLanguage(4), 1000);
			}
		}

		private void StopWantedCar()
		{
			// This runs while the player is still seated, because it addresses
			// playerPed.CurrentVehicle. After LeaveVehicle that value no longer points at the
			// delivered car.
			Function.Call((Hash)0xE4E2FD323574965C, playerPed.CurrentVehicle, true);
			Function.Call(Hash.SET_VEHICLE_HANDBRAKE, playerPed.CurrentVehicle, true);
			wantedCarEntity.IsUndriveable = true;
			wantedCarEntity.IsEngineRunning = false;
			// The car is locked and disabled so the player cannot drive it back out before
			// payment.
			wantedCarEntity.LockStatus = VehicleLockStatus.CannotBeTriedToEnter;
			playerPed.Task.LeaveVehicle(playerPed.CurrentVehicle, true);
		}

		private void CheckIfPlayerHasLeftWarehouse()
		{
			if (MinigameStage != DeliveryStage.WalkingAway)
			{
				return;
			}
			float distance = World.GetDistance(playerPed.Position, dropoffLocation);
			Vector3 vector = Vector3.Zero;
			Prop prop = null;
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
				vector = prop.Rotation;
			}
			else
			{
				// Without a matching door prop near the garage, this tick does nothing, so the
				// walk-away prompt, blip removal and payment all wait until the prop is found.
				return;
			}
			Screen.ShowSubtitle((scriptLanguage == 0) ? "Walk away." : "Opuść garaż.", 1000);
			if (dropoffLocationBlip != null && dropoffLocationBlip.Exists())
			{
				dropoffLocationBlip.Delete();
			}
			// The garage door's rotation is read as a gate, so payment only happens once the door
			// prop's X rotation is above -2.1 as well as the player being past walkAwayDistance.
			// isVehicleDelivered keeps this block from paying twice on later ticks.
			if ((double)distance > (double)walkAwayDistance && !isVehicleDelivered && vector.X > -2.1f)
			{
				isVehicleDelivered = true;
				// Condition weights body health twice as much as engine health, then scales to
				// 0..1 assuming 1000 is the maximum of each. Example: body 1000, engine 700 gives
				// (2000+700)/3/1000 = 0.9.
				float num = (wantedCarEntity.BodyHealth * 2f + wantedCarEntity.EngineHealth) / 3f / 1000f;
				// Base pay is the car's price times its reward percentage, scaled by condition.
				// Example: price 50000 at 20% and condition 0.9 gives 50000 * 0.2 * 0.9 = 9000.
				float num2 = (float)wantedCars[wantedCarIndex].Price * ((float)rewardPercentages[wantedCarIndex] / 100f) * num;
				string arg = "";
				if (wantedCarEntity == missionTargetVehicle)
				{
					// The special-delivery bonus is a share of sum for this slot and rises with
					// condition: above 0.97 gets 35%, above 0.7 gets 25%, above 0.4 gets 20%,
					// above 0.2 gets 15%, and 0.2 or below gets nothing.
					if (num > 0.97f)
					{
						specialDeliveryBonus = 0.35f * (float)sum[wantedCarIndex];
						num2 += specialDeliveryBonus;
					}
					else if (num > 0.7f)
					{
						specialDeliveryBonus = 0.25f * (float)sum[wantedCarIndex];
						num2 += specialDeliveryBonus;
					}
					else if (num > 0.4f)
					{
						specialDeliveryBonus = 0.2f * (float)sum[wantedCarIndex];
						num2 += specialDeliveryBonus;
					}
					else if (num > 0.2f)
					{
						specialDeliveryBonus = 0.15f * (float)sum[wantedCarIndex];
						num2 += specialDeliveryBonus;
					}
				}
				// Rounding is skipped at 0.12 or below, because that band pays a flat -500
				// instead.
				if (num > 0.12f)
				{
					num2 = RoundRewardToHundreds(num2);
				}
				if (num > 0.99f)
				{
					arg = string.Format(GetStringToLanguage(5), Convert.ToInt32(num2).ToString("C0", new CultureInfo("en-US")));
				}
				else if (num > 0.7f)
				{
					arg = string.Format(GetStringToLanguage(6), Convert.ToInt32(num2).ToString("C0", new CultureInfo("en-US")));
				}
				else if (num > 0.4f)
				{
					arg = string.Format(GetStringToLanguage(7), Convert.ToInt32(num2).ToString("C0", new CultureInfo("en-US")));
				}
				else if (num > 0.12f)
				{
					arg = string.Format(GetStringToLanguage(8), Convert.ToInt32(num2).ToString("C0", new CultureInfo("en-US")));
				}
				else
				{
					arg = GetStringToLanguage(9);
					num2 = -500f;
				}
				if (!debugMode)
				{
					DrawNotificationVlad((scriptLanguage == 0) ? "Vehicle delivered" : "Pojazd dostarczony", arg);
				}
				else
				{
					DrawNotificationVlad("Vehicle delivered", "Max:" + sum[wantedCarIndex] + "\nCondition: " + num + "\nReward: " + Convert.ToInt32(num2) + "\nBonus: " + specialDeliveryBonus);
				}
				Game.Player.Money += Convert.ToInt32(num2);
				// EndMission runs before the vehicle is deleted, while missionTargetVehicle still
				// refers to the delivered car.
				if (wantedCarEntity == missionTargetVehicle)
				{
					EndMission();
					missionTargetVehicle.Delete();
				}
				wantedCarEntity.Delete();
				// The slot is only emptied and refilled when condition is above 0.2. Below that,
				// the same car stays on the wanted list.
				if (num > 0.2f)
				{
					wantedCars[wantedCarIndex] = null;
					FillWantedCarList();
				}
				ResetVariables();
				StartCoolDown(currentDropoffLocationIndex);
				garageDoorsLocked = true;
				MinigameStage = DeliveryStage.LookingForCar;
				Game.DoAutoSave();
				if (currentCharacterName == "Michael")
				{
					deliveriesCompletedMichael++;
					base.Settings.SetValue("Data", "deliveriesCompletedMichael", deliveriesCompletedMichael);
					base.Settings.Save();
					if (deliveriesCompletedMichael == deliveriesToUnlockMissions)
					{
						// This blocks the script for 7 seconds so the unlock message does not land
						// on top of the delivery notification. It only fires on the exact delivery
						// that reaches the threshold, not on later ones.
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

		private void CheckIfCanDrawMarker()
		{
			// The marker is drawn only within 50 units of the active drop-off. Each garage is then
			// tested in order, and the first one within 50 units picks the marker.
			if (MinigameStage == DeliveryStage.DrivingTodropoffLocation && !((double)World.GetDistance(playerPed.Position, dropoffLocation) >= 50.0))
			{
				if ((double)World.GetDistance(playerPed.Position, garageLocation1) < 50.0)
				{
					World.DrawMarker(MarkerType.VerticalCylinder, dropOffMarkerLocation, Vector3.WorldEast, Vector3.Zero, new Vector3(2.6f, 2.6f, 0.5f), Color.FromArgb(90, Color.White));
				}
				else if ((double)World.GetDistance(playerPed.Position, garageLocation2) < 50.0)
				{
					World.DrawMarker(MarkerType.VerticalCylinder, dropOffMarkerLocation2, Vector3.WorldEast, Vector3.Zero, new Vector3(2.6f, 2.6f, 0.5f), Color.FromArgb(90, Color.White));
				}
				else if ((double)World.GetDistance(playerPed.Position, garageLocation3) < 50.0)
				{
					World.DrawMarker(MarkerType.VerticalCylinder, dropOffMarkerLocation3, Vector3.WorldEast, Vector3.Zero, new Vector3(2.6f, 2.6f, 0.5f), Color.FromArgb(90, Color.White));
				}
				else if ((double)World.GetDistance(playerPed.Position, garageLocation4) < 50.0)
				{
					World.DrawMarker(MarkerType.VerticalCylinder, dropOffMarkerLocation4, Vector3.WorldEast, Vector3.Zero, new Vector3(2.6f, 2.6f, 0.5f), Color.FromArgb(90, Color.White));
				}
			}
		}

		private void CheckIfPlayerIsDead()
		{
			if ((MinigameStage == DeliveryStage.DrivingTodropoffLocation || missionActive) && (playerPed.IsDead || !Game.Player.IsPlaying))
			{
				DestroydropoffLocationBlips();
				MinigameStage = DeliveryStage.LookingForCar;
				EndMission();
			}
		}

		private void DestroydropoffLocationBlips()
		{
			if (dropoffLocationBlip != null && dropoffLocationBlip.Exists())
			{
				dropoffLocationBlip.Delete();
			}
		}

		private void FindWantedVehicles()
		{
			if (!nearbyVehicleNotification || (!(currentCharacterName == "Michael") || !contactCreatedMichael) && (!(currentCharacterName == "Franklin") || !contactCreatedFranklin) && (!(currentCharacterName == "Trevor") || !contactCreatedTrevor) || Game.GameTime < nextFindWantedTime)
			{
				return;
			}
			// The nearby scan runs at most once per 1000 ms of game time.
			nextFindWantedTime = Game.GameTime + 1000;
			// Empty slots become default(Model), so the model filter is always five entries long.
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
				// The player's current and last vehicles are skipped so the car already taken is
				// not announced.
				if (allVehicles[i] == playerPed.CurrentVehicle || allVehicles[i] == playerPed.LastVehicle)
				{
					continue;
				}
				// Cars more than 5 units above or below the player are ignored, for example on
				// another deck of a parking garage.
				if (Math.Abs(allVehicles[i].Position.Z - playerPed.Position.Z) < 5.0)
				{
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

		private void CheckDropOffLocation()
		{
			// The nearest garage is only recomputed once the player is more than 100 units of
			// travel from the current drop-off. This stops the target from flipping near a garage.
			if ((double)World.CalculateTravelDistance(playerPed.Position, dropoffLocation) <= 100.0)
			{
				return;
			}
			float num = World.CalculateTravelDistance(playerPed.Position, garageLocation1);
			float num2 = World.CalculateTravelDistance(playerPed.Position, garageLocation2);
			float num3 = World.CalculateTravelDistance(playerPed.Position, garageLocation3);
			float num4 = World.CalculateTravelDistance(playerPed.Position, garageLocation4);
			float num5 = World.CalculateTravelDistance(playerPed.Position, currentDropoffLocation);
			// On a tie in distance, the lowest garage index wins.
			if ((double)Math.Min(num, Math.Min(num2, Math.Min(num3, num4))) == (double)num)
			{
				currentDropoffLocationIndex = 0;
				dropoffLocation = garageLocation1;
			}
			else if ((double)Math.Min(num, Math.Min(num2, Math.Min(num3, num4))) == (double)num2)
			{
				currentDropoffLocationIndex = 1;
				dropoffLocation = garageLocation2;
			}
			else if ((double)Math.Min(num, Math.Min(num2, Math.Min(num3, num4))) == (double)num3)
			{
				currentDropoffLocationIndex = 2;
				dropoffLocation = garageLocation3;
			}
			else if ((double)Math.Min(num, Math.Min(num2, Math.Min(num3, num4))) == (double)num4)
			{
				currentDropoffLocationIndex = 3;
				dropoffLocation = garageLocation4;
			}
			if (MinigameStage != DeliveryStage.DrivingTodropoffLocation)
			{
				return;
			}
			// The blip is moved to a garage when it is closer than the current marker and closer
			// than at least two of the other garages. More than one block can match, and the last
			// one to match wins.
			if ((double)num < (double)num5 && ((double)num < (double)num2 && (double)num < (double)num3 || ((double)num < (double)num2 && (double)num < (double)num4 || (double)num < (double)num3 && (double)num < (double)num4)))
			{
				currentDropoffLocation = dropOffMarkerLocation;
				// This calls Exists without a null check. It relies on the blip having been
				// created when the DrivingTodropoffLocation stage began.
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
			if ((double)num2 < (double)num5 && ((double)num2 < (double)num && (double)num2 < (double)num3 || ((double)num2 < (double)num && (double)num2 < (double)num4 || (double)num2 < (double)num3 && (double)num2 < (double)num4)))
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
			if ((double)num3 < (double)num5 && ((double)num3 < (double)num && (double)num3 < (double)num2 || ((double)num3 < (double)num && (double)num3 < (double)num4 || (double)num3 < (double)num2 && (double)num3 < (double)num4)))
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
			if ((double)num4 < (double)num5 && ((double)num4 < (double)num && (double)num4 < (double)num2 || ((double)num4 < (double)num && (double)num4 < (double)num3 || (double)num4 < (double)num2 && (double)num4 < (double)num3)))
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

		public void DrawNotificationVlad(string topic, string message)
		{
			Notification.PostMessageText(message, new GTA.Graphics.TextureAsset("CHAR_JIMMY_BOSTON", "CHAR_JIMMY_BOSTON"), false, FeedTextIcon.Blank, "Vlad", topic);
		}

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

		private void ContactAnsweredVlad(iFruitAddon2.iFruitContact contact)
		{
			bool num = (currentCharacterName == "Michael" && contactCreatedMichael) || (currentCharacterName == "Franklin" && contactCreatedFranklin) || (currentCharacterName == "Trevor" && contactCreatedTrevor);
			bool flag = World.GetDistance(playerPed.Position, dropoffLocation) < 20f;
			// A character without the contact who calls from far away gets the garage addresses.
			// Calling within 20 units of a garage creates the contact and unlocks the doors.
			if (!num && !flag)
			{
				DrawNotificationVlad("???", GetStringToLanguage(14));
				DrawNotificationVlad((scriptLanguage == 0) ? "Addresses" : "Adresy", World.GetStreetName(garageLocation1) + ", " + World.GetZoneLocalizedName(garageLocation1) + "\n" + World.GetStreetName(garageLocation2) + ", " + World.GetZoneLocalizedName(garageLocation2) + "\n" + World.GetStreetName(garageLocation3) + ", " + World.GetZoneLocalizedName(garageLocation3) + "\n" + World.GetStreetName(garageLocation4) + ", " + World.GetZoneLocalizedName(garageLocation4));
			}
			else if (!num & flag)
			{
				CreateContact();
				garageDoorsLocked = false;
			}
			else
			{
				// This is true when the player is away from a garage, or is at one whose doors are
				// unlocked.
				bool flag2 = !flag || (flag && !garageDoorsLocked);
				if (!Game.IsMissionActive && !missionActive && flag2)
				{
					HandleNoActiveMission();
				}
				else if (missionActive && !missionTargetFound && missionScenarioStarted && flag2)
				{
					HandleMissionStatusReport();
				}
				else if (missionActive && missionTargetFound && !missionTargetConfirmed && playerPed.IsInRange(missionTargetVehicle.Position, 10f))
				{
					HandleMissionTargetConfirmed();
				}
				else if (flag && garageDoorsLocked && Game.Player.Wanted.WantedLevel == 0)
				{
					HandleGarageDoors();
				}
				else if (flag && garageDoorsLocked && Game.Player.Wanted.WantedLevel > 0)
				{
					DrawNotificationVlad("", GetStringToLanguage(3));
				}
				else
				{
					// All five regular slots are dereferenced here, so they must be filled before
					// this call.
					DrawNotificationVlad((scriptLanguage == 0) ? "Wanted Vehicles" : "Lista pojazdów", "• " + wantedCars[0].Name + "\n• " + wantedCars[1].Name + "\n• " + wantedCars[2].Name + "\n• " + wantedCars[3].Name + "\n• " + wantedCars[4].Name);
				}
			}
			// The phone is closed after every call, whatever branch ran.
			iFruit.Close();
		}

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
			// An index outside 0-3 falls back to the garage position itself rather than its
			// marker.
			default:
				return dropoffLocation;
			}
		}

		private void HandleNoActiveMission()
		{
			// The missions unlock once this character's delivery count reaches
			// deliveriesToUnlockMissions.
			bool flag = (currentCharacterName == "Michael" && deliveriesCompletedMichael >= deliveriesToUnlockMissions) || (currentCharacterName == "Franklin" && deliveriesCompletedFranklin >= deliveriesToUnlockMissions) || (currentCharacterName == "Trevor" && !(deliveriesCompletedTrevor < deliveriesToUnlockMissions));
			if (missionsEnabled && canStartMission)
			{
				if (flag)
				{
					StartMission();
				}
				else
				{
					DrawNotificationVlad((scriptLanguage == 0) ? "Wanted Vehicles" : "Lista pojazdów", "• " + wantedCars[0].Name + "\n• " + wantedCars[1].Name + "\n• " + wantedCars[2].Name + "\n• " + wantedCars[3].Name + "\n• " + wantedCars[4].Name);
				}
				return;
			}
			// When missions cannot start, the "no work" message repeats at most every 30 in-game
			// minutes.
			bool flag2 = GetTotalInGameMinutes() > nextAskForMissionTime;
			if (flag2)
			{
				DrawNotificationVlad("", GetStringToLanguage(11));
				nextAskForMissionTime = GetTotalInGameMinutes() + 30;
			}
		}

		private void HandleMissionStatusReport()
		{
			string arg;
			switch (missionLocation.Scenario)
			{
			case Location.ScenarioType.Drive:
				arg = (scriptLanguage == 0) ? "Moving" : "W ruchu";
				break;
			case Location.ScenarioType.Parking:
				arg = (scriptLanguage == 0) ? "Parked" : "Zaparkowany";
				break;
			case Location.ScenarioType.Protect:
				arg = (scriptLanguage == 0) ? "Protected" : "Strzeżony";
				break;
			// Police parking reports the same status text as Protect.
			case Location.ScenarioType.PoliceParking:
				arg = (scriptLanguage == 0) ? "Protected" : "Strzeżony";
				break;
			case Location.ScenarioType.Transport:
				arg = (scriptLanguage == 0) ? "Transport" : "Transportowany";
				break;
			case Location.ScenarioType.Race:
				arg = (scriptLanguage == 0) ? ((RaceScenario.race.type == Race.RaceType.Drag) ? "Drag race" : "Drift") : ((RaceScenario.race.type == Race.RaceType.Drag) ? "Wyścig" : "Drift");
				break;
			default:
				arg = "???";
				break;
			}
			// The position, zone and color fall back to "???" once the target vehicle no longer
			// exists.
			bool flag = missionTargetVehicle != null && missionTargetVehicle.Exists();
			string arg2 = (flag ? World.GetStreetName(missionTargetVehicle.Position) : "???");
			string arg3 = (flag ? World.GetZoneLocalizedName(missionTargetVehicle.Position) : "???");
			string arg4 = (flag ? GetVehicleColor(missionTargetVehicle) : "???");
			DrawNotificationVlad((scriptLanguage == 0) ? "Special delivery" : "Dostawa specjalna", wantedCars[5].Name + "\n" + arg2 + ", " + arg3 + "\n" + ((scriptLanguage == 0) ? "Color: " : "Kolor: ") + arg4 + "\n" + ((scriptLanguage == 0) ? "Plate: " : "Tablica: ") + missionTargetVehiclePlate + "\nStatus: " + arg);
		}
	}
}
