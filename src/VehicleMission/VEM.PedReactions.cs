/*
 * Decides, once per call, how mission peds and the target vehicle react to the player in two
 * scenario families. For police parking, breaking into the target sets off an alarm and a police
 * chase, with the guards attacking. Otherwise the player is guided to load the target onto a
 * nearby flatbed or hook it to a tow truck, then unload or drop it more than 150 m from the
 * mission location. For protect and drive scenarios, guards climb a warning ladder by distance and
 * player behaviour (warningLevel 0 to 3). Level 3 and playerAsTarget put every living guard into
 * combat, re-issued on a 700 ms timer.
 */
#region using directives
using System.Collections.Generic;
using GTA;
using GTA.UI;
using GTA.Math;
using GTA.Native;

#endregion
namespace VehicleMission {
public partial class VEM : Script {

    /// <summary>
    /// Runs only for the police parking scenario. The first block runs even when the target is
    /// confirmed; the theft and transport logic below runs only while missionTargetConfirmed is
    /// false.
    /// </summary>
    private void CheckPoliceParkingReactions() {
		if (missionLocation.Scenario != Location.ScenarioType.PoliceParking) {
			return;
		} else {
            // After the alarm, once the player has shaken off the wanted level, the guards are
            // released into wandering a single time. policePacified keeps this from re-issuing
            // tasks on later calls.
            if (impoundAlarmTriggered && Game.Player.Wanted.WantedLevel == 0 && !policePacified) {
                policePacified = true;
                for (int i = 0; i < missionScenarioPeds.Length; i++) {
                    if (missionScenarioPeds[i] != null && missionScenarioPeds[i].Exists() && !missionScenarioPeds[i].IsDead) {
                        missionScenarioPeds[i].Task.ClearAll();
                        missionScenarioPeds[i].Task.Wander(40000f, false);
                    }
                }
            }
        }

        if (!missionTargetConfirmed) {
			// targetDistance measures how far the target vehicle is from the mission location, not
			// from the player. It is computed once per call, so it already reflects where the
			// target sits, either still in place or carried along on a flatbed.
			Vector3 targetPos = new Vector3(missionLocation.X, missionLocation.Y, missionLocation.Z);

			float targetDistance = World.GetDistance(missionTargetVehicle.Position, targetPos);
			float playerTargetDistance = World.GetDistance(playerPed.Position, missionTargetVehicle.Position);

			// The alarm trips only when the player is within 2 m of the target and actually trying
			// to enter it while it is still breakable. impoundAlarmTriggered makes the chase and
			// the combat orders happen once.
			if (World.GetDistance(missionTargetVehicle.Position, playerPed.Position) < 2f && playerPed.VehicleTryingToEnter == missionTargetVehicle && missionTargetVehicle.LockStatus == VehicleLockStatus.CanBeBrokenInto && !impoundAlarmTriggered) {
                impoundAlarmTriggered = true;
                missionTargetVehicle.LockStatus = VehicleLockStatus.CanBeBrokenInto;
                StartPoliceChase();
                for (int i = 0; i < missionScenarioPeds.Length; i++) {
                    if (missionScenarioPeds[i] != null && missionScenarioPeds[i].Exists() && !missionScenarioPeds[i].IsDead) {
                        // Guards use ClearAllImmediately here, unlike the gentle ClearAll used
                        // when pacifying, so they drop whatever they were doing and turn on the
                        // player at once.
                        missionScenarioPeds[i].Task.ClearAllImmediately();
                        missionScenarioPeds[i].Task.Combat(playerPed, TaskCombatFlags.None, TaskThreatResponseFlags.CanFightArmedPedsWhenNotArmed);
                    }
                }
            } else {

				// Picks the nearest flatbed within 25 m of the target. Loading below does not
				// check that the player drove this truck, so any flatbed in that radius is used.
				Vehicle closestTruck = World.GetClosestVehicle(missionTargetVehicle.Position, 25f, new Model(VehicleHash.Flatbed));
				if (closestTruck != null && closestTruck.Exists()) {			
					// Loading is offered only while the target is unattached and still within 100
					// m of the mission location.
					if (!missionTargetVehicle.IsAttachedTo(closestTruck) && targetDistance < 100f) {
						if (playerTargetDistance < 35f && playerPed.IsInVehicle() && playerPed.CurrentVehicle == closestTruck) {
							Screen.ShowHelpTextThisFrame(
								(scriptLanguage == 0) ? "Park near the ~y~vehicle~w~ and get out to load it onto the flatbed." : "Zaparkuj blisko ~y~pojazdu~w~ i wysiądź, aby załadować go na lawetę.", true);
						}
	
						if (playerTargetDistance < 5f && !playerPed.IsInVehicle()) {
                            Screen.ShowHelpTextThisFrame(((scriptLanguage == 0) ? "Press ~INPUT_CONTEXT~ to load the ~y~" : "Naciśnij ~INPUT_CONTEXT~, aby załadować ~y~") + missionTargetVehicle.LocalizedName + ((scriptLanguage == 0) ? "~w~ onto the flatbed." : "~w~ na lawetę."), true);
							// The fade and wait hide the snap onto the bed. The wait pauses this
							// script for 500 ms, so the attach happens on a black screen.
							if (Game.IsControlJustPressed(GTA.Control.Context)) {
								Screen.FadeOut(500);
								Script.Wait(500);
								// The offset is in truck-local space: 2.1 m toward the rear and
								// 0.77 m up, with zero relative rotation.
								Vector3 offsetPos = new Vector3(0, -2.1f, 0.77f);
								missionTargetVehicle.AttachTo(closestTruck, offsetPos, new Vector3(0,0,0));
								missionTargetVehicle.Rotation = closestTruck.Rotation;
								Script.Wait(100);
								missionTargetVehicle.IsCollisionEnabled = true;
								// Locking the loaded vehicle keeps the player from entering it
								// while carried. It is unlocked again on unload, or by the check
								// at the end of this method.
								missionTargetVehicle.LockStatus = VehicleLockStatus.Locked;
								playerPed.SetIntoVehicle(closestTruck, VehicleSeat.Driver);
								Script.Wait(200);
								if (Screen.IsFadedOut)
									Screen.FadeIn(500);
							}
						}
					} else if (missionTargetVehicle.IsAttachedTo(closestTruck)) {
						if (playerPed.IsInVehicle() && playerPed.CurrentVehicle == closestTruck) {
							// Unloading is allowed only once the target, riding on the truck, is
							// more than 150 m from the mission location. Inside that range the
							// player only sees "Leave the area".
							if (targetDistance > 150f) {
								if (closestTruck.Speed < 0.2f && closestTruck.IsOnAllWheels) {
									
									// The space test uses a point 9.7 m behind the truck, while
									// the vehicle is actually placed 10 m behind. A false result
									// from the native call shows the not-enough-space help instead
									// of the horn prompt.
									Vector3 newPos = closestTruck.Position + closestTruck.ForwardVector * -9.7f;
						            bool foundSpawnpoint = Function.Call<bool>((Hash)0x51F30DB60626A20E, missionTargetVehicle, newPos.X, newPos.Y, newPos.Z, missionTargetVehicle.Rotation.X, missionTargetVehicle.Rotation.Y, missionTargetVehicle.Rotation.Z, 2, 1);
						            if (foundSpawnpoint) {
										
										Screen.ShowHelpTextThisFrame(((scriptLanguage == 0) ? "Press ~INPUT_VEH_HORN~ to unload ~y~" : "Naciśnij ~INPUT_VEH_HORN~, aby rozładować ~y~") + missionTargetVehicle.LocalizedName + ((scriptLanguage == 0) ? "~w~ from the flatbed." : "~w~ z lawety."), true);
										if (Game.IsControlPressed(GTA.Control.VehicleHorn)) {
											Screen.FadeOut(500);
											Script.Wait(500);
											Vector3 truckPos = closestTruck.Position;
											// The truck is stopped and given 450 ms to settle
											// before the detach, so the target doesn't drop from a
											// moving bed.
											closestTruck.Speed = 0;
											Script.Wait(450);
											missionTargetVehicle.IsPositionFrozen = false;
											missionTargetVehicle.Detach();
											// The truck is frozen while the target is moved and
											// grounded behind it, so the move can't shove the
											// truck. It is then unfrozen and put back at the
											// position saved before the waits.
											closestTruck.IsPositionFrozen = true;
											missionTargetVehicle.Position = closestTruck.Position + closestTruck.ForwardVector * -10f;
											missionTargetVehicle.Heading = closestTruck.Heading;
											missionTargetVehicle.PlaceOnGround();
											closestTruck.IsPositionFrozen = false;
											closestTruck.Position = truckPos;
											missionTargetVehicle.LockStatus = VehicleLockStatus.Unlocked;
											playerPed.SetIntoVehicle(closestTruck, VehicleSeat.Driver);
											Script.Wait(150);
											// Fades in only if the screen is still dark, so no
											// extra fade-in is started.
											if (Screen.IsFadedOut)Screen.FadeIn(500);
										}
									} else {
										Screen.ShowHelpTextThisFrame((scriptLanguage == 0) ? "Not enough space behind the flatbed." : "Zbyt mało miejsca, aby rozładować lawetę.", false);
									}
								} else {
									Screen.ShowSubtitle(((scriptLanguage == 0) ? "Stop the flatbed to unload the ~y~" : "Zatrzymaj lawetę, aby rozładować ~y~") + missionTargetVehicle.LocalizedName + "~w~.", 100);
								}

							} else
								Screen.ShowSubtitle((scriptLanguage == 0) ? "Leave the area." : "Opuść okolicę nie wzbudzając podejrzeń.", 100);
						}
					}
				}

                Vehicle currentVeh = playerPed.CurrentVehicle;
                // TowTruck and TowTruck2 are both accepted; any other current vehicle, or none,
                // skips the tow prompts.
                bool isInTowtruck = currentVeh != null && (currentVeh.Model == VehicleHash.TowTruck || currentVeh.Model == VehicleHash.TowTruck2);
				if (isInTowtruck) {
					// The hook-up hint shows only when the player is within 15 m of the target and
					// the target is within 100 m of the mission location.
					if (currentVeh.TowedVehicle != missionTargetVehicle && targetDistance < 100f && playerTargetDistance < 15f) {
						Screen.ShowHelpTextThisFrame((scriptLanguage == 0) ? "Reverse into the ~y~vehicle ~w~and lower the crane to hook it up." : "Podjedź tyłem do ~y~pojazdu ~w~i opuść hak, aby go zahaczyć.", false);
					} else if (currentVeh.TowedVehicle == missionTargetVehicle) {
						// While towing within 150 m of the mission location, the horn and
						// headlight inputs are disabled every frame. Beyond 150 m, the prompt
						// names the headlight input as the drop control.
						if (targetDistance <= 150f) {
							Screen.ShowSubtitle((scriptLanguage == 0) ? "Leave the area." : "Opuść okolicę nie wzbudzając podejrzeń.", 100);
							Game.DisableControlThisFrame(GTA.Control.VehicleHorn);
							Game.DisableControlThisFrame(GTA.Control.VehicleHeadlight);
						} else {
							if (currentVeh.Speed < 0.2f) {
								Screen.ShowHelpTextThisFrame(((scriptLanguage == 0) ? "Hold ~INPUT_VEH_HEADLIGHT~ to drop the ~y~" : "Przytrzymaj ~INPUT_VEH_HEADLIGHT~, aby odczepić ~y~") + missionTargetVehicle.LocalizedName + "~w~.", false);
							} else {
								Screen.ShowSubtitle(((scriptLanguage == 0) ? "Stop the towtruck to drop the ~y~" : "Zatrzymaj holownik, aby odczepić ~y~") + missionTargetVehicle.LocalizedName + "~w~.", 100);
							}
						}
					}
				}
								
				// Once the target is more than 100 m from the mission location and no longer
				// attached to anything, it is unlocked. For example, a vehicle dropped from a tow
				// hook 160 m away becomes enterable on the next call.
				if (targetDistance > 100f && missionTargetVehicle.LockStatus != VehicleLockStatus.Unlocked) {
					if (!missionTargetVehicle.IsAttached()) {
						missionTargetVehicle.LockStatus = VehicleLockStatus.Unlocked;
					}
				}

			}
		}
	}

    /// <summary>
    /// Handles guards for the Protect scenario and for a Drive scenario in which the player sits in
    /// the target vehicle. The drive case skips the warning ladder and goes straight to combat;
    /// protect guards escalate through warningLevel.
    /// </summary>
    private void CheckProtectAndDrivePedReactions() {
        bool protectScenario = missionLocation.Scenario == Location.ScenarioType.Protect;
        bool driveProtectScenario = missionLocation.Scenario == Location.ScenarioType.Drive
            && playerPed.IsInVehicle()
            && playerPed.CurrentVehicle == missionTargetVehicle;

        if (playerAsTarget) {
            // Once the player is the target, combat is refreshed at most every 700 ms. The refresh
            // happens only while the scenario check still holds, so in Drive only while the player
            // stays in the target vehicle. Guards already fighting the player are left alone, so
            // their combat tasks aren't restarted.
            if ((protectScenario || driveProtectScenario) && Game.GameTime >= nextProtectCombatRefreshTime) {
                nextProtectCombatRefreshTime = Game.GameTime + 700;
                for (int i = 0; i < missionScenarioPeds.Length; i++) {
                    Ped guard = missionScenarioPeds[i];
                    if (guard == null || !guard.Exists() || guard.IsDead) {
                        continue;
                    }
                    if (!Function.Call<bool>(Hash.IS_PED_IN_COMBAT, guard, playerPed)) {
                        guard.Task.ClearAllImmediately();
                        guard.IsEnemy = true;
                        guard.Task.Combat(playerPed, TaskCombatFlags.None, TaskThreatResponseFlags.CanFightArmedPedsWhenNotArmed);
                    }
                }
            }
        } else if (driveProtectScenario) {
            // driveProtectScenario already requires the player to be in the target vehicle, so
            // this usually passes at once. The first refresh is scheduled 500 ms later.
            if (playerPed.IsInRange(missionTargetVehicle.Position, 6f) || playerPed.VehicleTryingToEnter == missionTargetVehicle) {
                playerAsTarget = true;
                nextProtectCombatRefreshTime = Game.GameTime + 500;
                for (int i = 0; i < missionScenarioPeds.Length; i++) {
                    if (missionScenarioPeds[i] == null || !missionScenarioPeds[i].Exists() || missionScenarioPeds[i].IsDead) {
                        continue;
                    }
                    missionScenarioPeds[i].Task.ClearAllImmediately();
                    missionScenarioPeds[i].IsEnemy = true;
                    missionScenarioPeds[i].Task.Combat(playerPed, TaskCombatFlags.None, TaskThreatResponseFlags.CanFightArmedPedsWhenNotArmed);
                }
            }
        }

        // Everything below is the Protect warning ladder. It is skipped once combat has started
        // and for every non-Protect scenario.
        if (playerAsTarget || driveProtectScenario || !protectScenario) {
            return;
        }

        float playerDistance = World.GetDistance(playerPed.Position, missionTargetVehicle.Position);
        bool playerAiming = Function.Call<bool>(Hash.IS_PLAYER_FREE_AIMING, Game.Player);
        // The flag argument and the LOS flag below are passed straight to the natives; their
        // meaning is not interpreted here.
        bool playerArmed = Function.Call<bool>(Hash.IS_PED_ARMED, playerPed, 4);
        List<int> aliveGuardIndices = new List<int>();
        List<int> facingGuardIndices = new List<int>();
        for (int i = 0; i < missionScenarioPeds.Length; i++) {
            Ped guard = missionScenarioPeds[i];
            if (guard == null || !guard.Exists() || guard.IsDead) {
                continue;
            }
            aliveGuardIndices.Add(i);
            // "Facing" in the list name means a clear line of sight to the player, as this native
            // reports, not the guard's heading.
            if (Function.Call<bool>(Hash.HAS_ENTITY_CLEAR_LOS_TO_ENTITY, guard, playerPed, 17)) {
                facingGuardIndices.Add(i);
            }
        }

        // Finds the two nearest living guards. These two aim at the player at level 2, while the
        // rest only turn toward the player. With one living guard, secondClosestGuardIndex stays
        // -1; with none, both stay -1.
        int closestGuardIndex = GetClosestAlivePedIndexToPlayer();
        int secondClosestGuardIndex = -1;
        float secondClosestGuardDistance = float.MaxValue;
        for (int i = 0; i < aliveGuardIndices.Count; i++) {
            int guardIndex = aliveGuardIndices[i];
            if (guardIndex == closestGuardIndex) {
                continue;
            }
            float guardDistance = World.GetDistance(missionScenarioPeds[guardIndex].Position, playerPed.Position);
            if (guardDistance < secondClosestGuardDistance) {
                secondClosestGuardDistance = guardDistance;
                secondClosestGuardIndex = guardIndex;
            }
        }

        bool anyGuardFacingPlayer = facingGuardIndices.Count > 0;
        bool playerTryingVehicle = playerPed.VehicleTryingToEnter == missionTargetVehicle && playerDistance < 2.0f;
        bool playerGunReady = playerPed.Weapons.Current != null && playerPed.Weapons.Current.Hash != WeaponHash.Unarmed;

        // Standing 10–16 m away with a weapon out, or aiming, while any guard can see the player
        // counts as a threat. The level 1 branch below therefore only covers an unarmed,
        // non-aiming approach.
        bool stepBackCondition = playerDistance > 10f && playerDistance <= 16f && anyGuardFacingPlayer && (playerGunReady || playerAiming);
        bool playerAsTargetCondition = playerTryingVehicle
            || stepBackCondition
            || missionTargetVehicle.HasBeenDamagedBy(playerPed)
            || playerPed.IsShooting
            || (playerAiming && anyGuardFacingPlayer)
            || (playerDistance < 3f && playerArmed && anyGuardFacingPlayer);

        // Any trigger jumps straight to level 3 and sets group hatred both ways between the
        // player's group and PedRelatioshipGroup. The return still happens when the level is
        // already 3, so lower levels can't override combat on later calls.
        if (playerAsTargetCondition) {
            if (warningLevel < 3) {
                warningLevel = 3;
                playerAsTarget = true;
                nextProtectCombatRefreshTime = Game.GameTime + 500;
                PedRelatioshipGroup.SetRelationshipBetweenGroups(playerPed.RelationshipGroup, Relationship.Hate, true);
                playerPed.RelationshipGroup.SetRelationshipBetweenGroups(PedRelatioshipGroup, Relationship.Hate, true);
                for (int i = 0; i < missionScenarioPeds.Length; i++) {
                    Ped guard = missionScenarioPeds[i];
                    if (guard == null || !guard.Exists() || guard.IsDead) {
                        continue;
                    }
                    guard.Task.ClearAllImmediately();
                    guard.IsEnemy = true;
                    guard.Task.Combat(playerPed, TaskCombatFlags.None, TaskThreatResponseFlags.CanFightArmedPedsWhenNotArmed);
                }
            }
            return;
        }

        // Level 2 covers 2–10 m. Below 2 m without a trigger, none of the distance branches match
        // and only the level 0 idle logic can run.
        if (playerDistance >= 2f && playerDistance <= 10f) {
            if (warningLevel < 2) {
                warningLevel = 2;
                // Levels 1 and 2 set protectCalmDownUntil, the earliest time at which the guards
                // may relax back to level 0.
                protectCalmDownUntil = Game.GameTime + 4500;
                // If no living guard is found, GetRandomAlivePedIndex supplies the shouter. With
                // no living guards, the loop skips everyone anyway.
                int shoutingGuardIndex = closestGuardIndex >= 0 ? closestGuardIndex : GetRandomAlivePedIndex();
                for (int i = 0; i < missionScenarioPeds.Length; i++) {
                    Ped guard = missionScenarioPeds[i];
                    if (guard == null || !guard.Exists() || guard.IsDead) {
                        continue;
                    }
                    guard.Task.ClearAllImmediately();
                    if (i == closestGuardIndex || i == secondClosestGuardIndex) {
                        guard.Task.AimGunAtEntity(playerPed, 2500, false);
                    } else {
                        Function.Call(Hash.TASK_TURN_PED_TO_FACE_ENTITY, guard, playerPed, 1200);
                    }

                    if (i == shoutingGuardIndex) {
                        Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, guard, "PROVOKE_TRESPASS", "A_M_M_GENERICMALE_01_WHITE_MINI_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                    }
                }
            }

            // nextRepositionTime is shared by levels 1 and 2. At level 2 the aim and turn orders
            // are renewed every 900 ms with shorter durations than the initial orders.
            if (Game.GameTime > nextRepositionTime) {
                nextRepositionTime = Game.GameTime + 900;
                for (int i = 0; i < missionScenarioPeds.Length; i++) {
                    if (missionScenarioPeds[i] != null && missionScenarioPeds[i].Exists() && !missionScenarioPeds[i].IsDead) {
                        if (i == closestGuardIndex || i == secondClosestGuardIndex) {
                            missionScenarioPeds[i].Task.AimGunAtEntity(playerPed, 1400, false);
                        } else {
                            Function.Call(Hash.TASK_TURN_PED_TO_FACE_ENTITY, missionScenarioPeds[i], playerPed, 900);
                        }
                    }
                }
            }
            return;
        }

        // Level 1 applies only while the player is neither aiming nor shooting. Aiming in this
        // band with a guard in sight is already handled above as combat.
        if (playerDistance > 10f && playerDistance <= 16f && !playerAiming && !playerPed.IsShooting) {
            if (warningLevel < 1) {
                warningLevel = 1;
                protectCalmDownUntil = Game.GameTime + 4000;
                int speakingGuardIndex = closestGuardIndex >= 0 ? closestGuardIndex : GetRandomAlivePedIndex();
                for (int i = 0; i < missionScenarioPeds.Length; i++) {
                    Ped guard = missionScenarioPeds[i];
                    if (guard == null || !guard.Exists() || guard.IsDead) {
                        continue;
                    }
                    guard.Task.ClearAllImmediately();
                    if (i == speakingGuardIndex) {
                        Function.Call(Hash.PLAY_PED_AMBIENT_SPEECH_WITH_VOICE_NATIVE, guard, "GET_LOST", "A_M_M_GENERICMALE_01_WHITE_MINI_01", "SPEECH_PARAMS_FORCE_SHOUTED", 0);
                        Function.Call(Hash.TASK_TURN_PED_TO_FACE_ENTITY, guard, playerPed, 1500);
                    } else {
                        // Each non-speaking guard has a 55% chance to turn toward the player (roll
                        // 0–54) and otherwise stands still for 900 ms.
                        if (RND.Next(0, 100) < 55) {
                            Function.Call(Hash.TASK_TURN_PED_TO_FACE_ENTITY, guard, playerPed, 1100);
                        } else {
                            Function.Call(Hash.TASK_STAND_STILL, guard, 900);
                        }
                    }
                }
            }

            if (Game.GameTime > nextRepositionTime) {
                nextRepositionTime = Game.GameTime + 1200;
                for (int i = 0; i < missionScenarioPeds.Length; i++) {
                    if (missionScenarioPeds[i] != null && missionScenarioPeds[i].Exists() && !missionScenarioPeds[i].IsDead) {
                        Function.Call(Hash.TASK_TURN_PED_TO_FACE_ENTITY, missionScenarioPeds[i], playerPed, 900);
                    }
                }
            }
            return;
        }

        // Example: a level 1 warning at time T sets protectCalmDownUntil to T+4000. If the player
        // retreats past 16 m at T+2000, the reset waits until T+4000. Level 3 is excluded, so
        // combat is never calmed here.
        if (playerDistance > 16f && warningLevel > 0 && warningLevel < 3 && Game.GameTime >= protectCalmDownUntil) {
            warningLevel = 0;
            string[] calmScenarios = { "WORLD_HUMAN_SMOKING", "WORLD_HUMAN_STAND_MOBILE", "WORLD_HUMAN_GUARD_STAND", "WORLD_HUMAN_COP_IDLES" };
            for (int i = 0; i < missionScenarioPeds.Length; i++) {
                Ped guard = missionScenarioPeds[i];
                if (guard == null || !guard.Exists() || guard.IsDead) {
                    continue;
                }
                guard.Task.ClearAllImmediately();
                Function.Call(Hash.TASK_START_SCENARIO_IN_PLACE, guard, calmScenarios[RND.Next(calmScenarios.Length)], 0, true);
            }
        }

        // Idle behaviour for calm guards. protectGuardNextActionTime is indexed by the same i as
        // missionScenarioPeds, so it must be at least that long. A value of 0 or less means "not
        // scheduled yet".
        if (warningLevel == 0) {
            string[] calmScenarios = { "WORLD_HUMAN_SMOKING", "WORLD_HUMAN_STAND_MOBILE", "WORLD_HUMAN_GUARD_STAND", "WORLD_HUMAN_COP_IDLES", "WORLD_HUMAN_STAND_IMPATIENT" };
            for (int i = 0; i < missionScenarioPeds.Length; i++) {
                Ped guard = missionScenarioPeds[i];
                if (guard == null || !guard.Exists() || guard.IsDead) {
                    continue;
                }

                if (protectGuardNextActionTime[i] <= 0) {
                    // The first action comes 1.2–5 s after scheduling. Later actions are spaced
                    // 5–14 s apart, which staggers the guards instead of having them all move
                    // together.
                    protectGuardNextActionTime[i] = Game.GameTime + RND.Next(1200, 5000);
                }
                if (Game.GameTime < protectGuardNextActionTime[i]) {
                    continue;
                }

                protectGuardNextActionTime[i] = Game.GameTime + RND.Next(5000, 14000);
                // On a roll of 0–9, values 0–3 (40%) send the guard on a short patrol, 4–6 (30%)
                // make it turn to a random heading, and 7–9 (30%) start a random idle scenario.
                int actionRoll = RND.Next(0, 10);
                if (actionRoll < 4) {
                    // The patrol point is 4–6 m from the target vehicle (Next's upper bound is
                    // exclusive). If the native finds no safe coordinate, the raw point is used.
                    Vector3 around = missionTargetVehicle.Position.Around(RND.Next(4, 7));
                    Vector3 patrolPos = around;
                    OutputArgument roadSpace = new OutputArgument();
                    if (Function.Call<bool>(Hash.GET_SAFE_COORD_FOR_PED, around.X, around.Y, around.Z, true, roadSpace, 16)) {
                        patrolPos = roadSpace.GetResult<Vector3>();
                    }
                    // Points within 3 m of the vehicle are dropped, so the guard keeps its current
                    // task until its next scheduled action. Otherwise it walks at speed 1 for up
                    // to 6000 ms and ends facing a random heading.
                    if (World.GetDistance(patrolPos, missionTargetVehicle.Position) > 3f) {
                        guard.Task.ClearAllImmediately();
                        Function.Call(Hash.TASK_GO_STRAIGHT_TO_COORD, guard, patrolPos.X, patrolPos.Y, patrolPos.Z, 1f, 6000, (float)RND.Next(0, 360), 0.1f);
                    }
                } else if (actionRoll < 7) {
                    guard.Task.ClearAllImmediately();
                    Function.Call(Hash.TASK_ACHIEVE_HEADING, guard, (float)RND.Next(0, 360), 3000);
                } else {
                    guard.Task.ClearAllImmediately();
                    Function.Call(Hash.TASK_START_SCENARIO_IN_PLACE, guard, calmScenarios[RND.Next(calmScenarios.Length)], 0, true);
                }
            }
        }
    }

    /// <summary>
    /// Linear scan over living guards. It returns -1 when none are alive. The strict less-than
    /// keeps the lower index on equal distances.
    /// </summary>
    private int GetClosestAlivePedIndexToPlayer() {
        int closestIndex = -1;
        float closestDistance = float.MaxValue;
        for (int i = 0; i < missionScenarioPeds.Length; i++) {
            Ped guard = missionScenarioPeds[i];
            if (guard == null || !guard.Exists() || guard.IsDead) {
                continue;
            }
            float guardDistance = World.GetDistance(guard.Position, playerPed.Position);
            if (guardDistance < closestDistance) {
                closestDistance = guardDistance;
                closestIndex = i;
            }
        }
        return closestIndex;
    }

}
}
