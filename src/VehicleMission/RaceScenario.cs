/*
 * Runs two kinds of street race, a drag race and a drift race, from a script whose tick drives
 * every step. Setting the static raceStarted flag makes the next tick run StartRace, which loads
 * the race matching VEM.missionLocation, places the player and the opponents, builds markers and
 * blips and starts a 3-2-1 countdown. After that, each tick draws the HUD in ShowUI, advances the
 * countdown and any loss handling through the resultsText string in ShowResults, and lets
 * RaceManager react to that string. RaceManager releases the cars at "go!", checks finish lines,
 * checkpoints and drift score, and calls EndRace. State is shared through static flags and through
 * VEM's scenario ped and vehicle arrays, whose indices match the opponent lanes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using GTA;
using GTA.Native;
using GTA.Math;
using GTA.UI;
using Screen = GTA.UI.Screen;

namespace VehicleMission
{
	/// <summary>
	/// Most race state is static, so GetRaceData, GetRandomVehicleModel and the flags can be used
	/// without an instance.
	/// </summary>
	public class RaceScenario : Script
		{
							
		/// <summary>
		/// Checkpoints after the start: GetRaceData copies race.checkPoints from index 1 on, so
		/// entry 0 here is the first target. A drag race uses that entry as its finish, and a drift
		/// race ends at the last entry.
		/// </summary>
		public static List<RaceCheckpoint> checkpoints = new List<RaceCheckpoint>();
		public static List<string> scenarioList = new List<string>{"WORLD_HUMAN_AA_COFFEE","WORLD_HUMAN_AA_SMOKE","WORLD_HUMAN_DRINKING","WORLD_HUMAN_DRUG_DEALER","WORLD_HUMAN_DRUG_DEALER_HARD","WORLD_HUMAN_HANG_OUT_STREET","WORLD_HUMAN_PARTYING","WORLD_HUMAN_PARTYING","WORLD_HUMAN_PARTYING","WORLD_HUMAN_SMOKING","WORLD_HUMAN_SMOKING_POT","WORLD_HUMAN_STAND_MOBILE","WORLD_HUMAN_STAND_MOBILE_UPRIGHT","WORLD_HUMAN_TOURIST_MOBILE"};
		private Timer raceCountdownTimer;
		private Timer singleDriftTimer;
		private Timer driftForwardTimer;
		private Timer fadeOutTextTimer;
		private Timer soundTimer;
		public ContainerElement resultsBanner;
		public ContainerElement positionBanner;
		public ContainerElement fadeOutTextBanner;
		/// <summary>
		/// Position of race.checkPoints[0]. StartRace moves the player's car here and clears parked
		/// cars within 5 m of it.
		/// </summary>
		public static Vector3 startPoint;
		private Ped playerPed;
		/// <summary>
		/// Finish-line sample points. StartRace fills all 20 for a four-opponent race, or the first
		/// 12 otherwise, spaced 1 m apart along the player car's right vector. reachedFinishLine
		/// counts a car within 2 m of any entry as finished.
		/// </summary>
		private Vector3[] dragFinishLine = new Vector3[20];
		/// <summary>
		/// Posts lining the drag strip, 26 per side: indices 0-25 are on the right and 26-51 on the
		/// left.
		/// </summary>
		private Vector3[] dragRaceSideMarkers = new Vector3[52];
		/// <summary>
		/// One target per opponent lane: the finish point shifted by the same offsets as
		/// enemyStartPositionGap, so each opponent drives straight down its own lane.
		/// </summary>
		private Vector3[] opponentsDragFinishLine = new Vector3[4];
		System.Globalization.NumberFormatInfo dot = new System.Globalization.NumberFormatInfo();
		/// <summary>
		/// Index into checkpoints of the one the player must reach next. StartRace and EndRace
		/// reset it to 0.
		/// </summary>
		public int nextPlayerCheckpoint = 0;
		/// <summary>
		/// Sideways start offsets in metres along the player car's right vector for opponents 0 to
		/// 3, alternating sides: -3, 3, -6, 6.
		/// </summary>
		public float[] enemyStartPositionGap = new float[4]{-3f, 3f, -6f, 6f};
	    /// <summary>
	    /// Index 0 holds the blip and marker for the current checkpoint, index 1 a preview of the
	    /// one after it. Both are rebuilt whenever nextPlayerCheckpoint changes.
	    /// </summary>
	    private Blip[] checkpoinsBlips = new Blip[2];
	    private Checkpoint[] checkpointMarker = new Checkpoint[2];
	    /// <summary>
	    /// Map blips for opponents. Index 0 stays unset because StartRace adds blips only for i
	    /// &gt; 0.
	    /// </summary>
	    private Blip[] enemyBlips = new Blip[4];
		/// <summary>
		/// Radius in metres within which a drift checkpoint, including the final one, counts as
		/// reached.
		/// </summary>
		float checkPointRadius = 9.5f;
		/// <summary>
		/// Copy of the checkpoint just passed. It is faded out while the marker for the next
		/// checkpoint is already shown.
		/// </summary>
		private Checkpoint checkpointFadeOut;
		/// <summary>
		/// Tick counter for that fade. Each tick lowers the copy's alpha by 4; at 0 the copy is
		/// deleted and the counter goes back to 50.
		/// </summary>
		public int fadeOutTime = 50;
		private static Random RND = new System.Random();
		/// <summary>
		/// Drives both the countdown and the result screen. ShowResults moves it through "3", "2",
		/// "1" and "go!", RaceManager sets "you won" or "you lost", and ShowUI translates the word
		/// states for display.
		/// </summary>
		string resultsText;
		string fadeOutText;
		public Color textColor;
		/// <summary>
		/// This class only clears raceStarted, and doing so makes StartRace run once per setting.
		/// driftActive enables drift scoring from "go!" until EndRace. raceFinished stops the
		/// finish checks after a player win or after a handled loss. dragFinished is set on either
		/// drag outcome.
		/// </summary>
		public static bool driftActive, isDrifting, raceStarted, raceFinished, dragFinished;
		/// <summary>
		/// singleDriftScore holds the drift in progress and driftScore the banked points. A drift
		/// is banked after the slide has stopped long enough, and it is lost on a collision.
		/// </summary>
		public int singleDriftScore, driftScore;
		/// <summary>
		/// driftMultiplier scales drift points from 1 up to 2.5 as the current drift grows.
		/// driftBestDistanceToCheckpoint is the closest the car has come to the next checkpoint and
		/// is used to detect a stalled driver.
		/// </summary>
		public float driftMultiplier, driftBestDistanceToCheckpoint;
		/// <summary>
		/// Drift target, set in StartRace from race.scoreToBeat plus a random offset. The player
		/// wins only with driftScore strictly above it.
		/// </summary>
		public int driftScoreToBeat;
		public static Race race;
		/// <summary>
		/// 1 selects the Polish strings throughout; 0 selects English.
		/// </summary>
		private static int scriptLanguage;
	    

		/// <summary>
		/// Clock target of 23:59, used by AdvanceClockToForwardTime.
		/// </summary>
		private const int RaceStartHour = 23;
		private const int RaceStartMinute = 59;

		/// <summary>
		/// Game time in ms before which DeleteAllNPCs does nothing, so the world-wide sweep runs at
		/// most once per second.
		/// </summary>
		long nextNpcClearTime = 0;

		/// <summary>
		/// Registers the tick, key and abort handlers and builds the timers. raceCountdownTimer
		/// paces the countdown and the result screen. soundTimer repeats the drift sound.
		/// fadeOutTextTimer times the floating score text. singleDriftTimer is the pause that banks
		/// a drift. driftForwardTimer detects a driver who is not closing on the next checkpoint.
		/// </summary>
		public RaceScenario()
		{
			Tick += OnTick;
			KeyDown += OnKeyDown;
			Aborted += OnAbort;
			raceCountdownTimer = new Timer(1000);
			soundTimer = new Timer(34);
			fadeOutTextTimer = new Timer(1000);
			singleDriftTimer = new Timer(1400);
			driftForwardTimer = new Timer(3500);
			// Starts high, so the first distance measured always counts as an improvement.
			driftBestDistanceToCheckpoint = 10000f;
			// All three banners start hidden; ShowUI draws a banner only while it is enabled.
			resultsBanner = new ContainerElement{Enabled = false};
			positionBanner = new ContainerElement{Enabled = false};
			fadeOutTextBanner = new ContainerElement{Enabled = false};
			
			playerPed = Game.Player.Character;
			dot.NumberDecimalSeparator = ".";
			// Every text choice in this class reads this value rather than querying the language
			// again.
			scriptLanguage = GTA.Game.Language == Language.Polish ? 1 : 0;
			
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Z)
			{
			}
			if (e.KeyCode == Keys.X)
			{
			    
			}
			
		}
		

		/// <summary>
		/// The order of calls matters. StartRace runs first, so a new race is set up before
		/// anything reads race. ShowResults may change resultsText, for example to "go!", and
		/// RaceManager reacts to that change in the same tick.
		/// </summary>
		public void OnTick(object sender, EventArgs e)
		{
			// Read again on each tick because the player's character can change.
			playerPed = Game.Player.Character;
			if (raceStarted)
			{
				// Cleared before StartRace, so the setup, which waits inside this tick, runs only
				// once.
				raceStarted = false;
				StartRace();
			}
            ShowUI();
			
			ShowResults();
			
			RaceManager();
		}
		/// <summary>
		/// Per-tick race logic. Without a mission it tears down the UI and blips. With an active
		/// race scenario it handles the pre-start phase, the countdown steps "1" and "go!", and the
		/// running race: markers, traffic clearing, checkpoint fade, finish checks and drift
		/// scoring. It also handles the drag winner's ped after the race.
		/// </summary>
		private void RaceManager()
		{
			// Runs on every tick without a mission, so the banners, blips and forced handbrake are
			// cleared each time; checkpointMarker is the array itself, which is always set.
			if(!VEM.missionActive && checkpointMarker != null)
			{
			    resultsText = "";
			    resultsBanner.Enabled = false;
			    positionBanner.Enabled = false;
			    DeleteRaceBlips();
			    if(playerPed.IsInVehicle()) playerPed.CurrentVehicle.IsHandbrakeForcedOn = false;
			}
		    if (VEM.missionActive && VEM.missionScenarioStarted && VEM.missionLocation.Scenario == Location.ScenarioType.Race)
			{
			    // Covers the phase between StartRace, which enables positionBanner, and "go!":
			    // markers stay visible and traffic and pedestrians are kept cleared while the cars
			    // wait.
			    if (!VEM.raceInProgress && positionBanner.Enabled)
			    {
			        DrawMarkers();
			        Function.Call((Hash) 0xA4DEDE28B1814289);
			        // The density request applies to this frame only, so it is repeated on every
			        // tick of this phase.
			        Function.Call(Hash.SET_VEHICLE_DENSITY_MULTIPLIER_THIS_FRAME, 0.0f);
			        DeleteAllNPCs();
			    }
				// For the whole "1" step of a drag race, every tick unfreezes the opponent cars
				// and holds them with the handbrake instead.
				if (!VEM.raceInProgress && resultsText == "1")
				{
					if (race.type == Race.RaceType.Drag)
					{
						for (int p = 0; p < race.raceLimit; p++)
						{
							if (VEM.missionScenarioVehicles[p] != null)
							{
								VEM.missionScenarioVehicles[p].IsPositionFrozen = false;
								VEM.missionScenarioVehicles[p].IsHandbrakeForcedOn = true;
							}
						}
					}
				}
			    // Runs only once, because it sets raceInProgress at the end and the condition then
			    // fails. Drag opponents get their handbrake released and a sequence to drive to
			    // their lane's finish point at their estimated top speed. A drift race only
			    // switches scoring on.
			    if (!VEM.raceInProgress && resultsText == "go!")
			    {
			        if (race.type == Race.RaceType.Drag)
			        {
			            for (int p = 0; p < race.raceLimit; p++)
			            {
			                if (VEM.missionScenarioVehicles[p] != null)
			                {
			                    VEM.missionScenarioVehicles[p].IsPositionFrozen = false;
			                    VEM.missionScenarioVehicles[p].IsHandbrakeForcedOn = false;
			                    if (VEM.missionScenarioPeds[p] != null)
			                    {
			                        TaskSequence task = new TaskSequence();
			                        task.AddTask.ClearAllImmediately();
			                        task.AddTask.DriveTo(VEM.missionScenarioVehicles[p], opponentsDragFinishLine[p],
			                            Function.Call<float>(Hash.GET_VEHICLE_ESTIMATED_MAX_SPEED, VEM.missionScenarioVehicles[p]),
			                            (VehicleDrivingFlags) 16777216, 0f);
			                        task.Close();
			                        VEM.missionScenarioPeds[p].Task.PerformSequence(task);
			                        task.Dispose();
			                    }
			                   
			                }
			            }
			        }
					else if (race.type == Race.RaceType.Drift)
					{
						driftActive = true;
					}
					// The handbrake is released on the car StartRace put the player in, even if
					// he got out during the countdown.
					playerPed.LastVehicle.IsHandbrakeForcedOn = false;
					VEM.raceInProgress = true;
			    }
			    if (VEM.raceInProgress)
			    {
			        DrawMarkers();
			        DeleteAllNPCs();
			        Function.Call((Hash) 0xA4DEDE28B1814289);
			        Function.Call(Hash.SET_VEHICLE_DENSITY_MULTIPLIER_THIS_FRAME, 0.0f);
			        // For 50 ticks the copy's alpha is read back and lowered by 4 each tick; the
			        // copy is then deleted.
			        if (checkpointFadeOut != null && !(fadeOutTime < 0))
			        {
			            fadeOutTime--;
			            Function.Call(Hash.SET_CHECKPOINT_RGBA2, checkpointFadeOut, 255, 255, 255,
			                Convert.ToInt32(checkpointFadeOut.Color.A) - 4);
			            Function.Call(Hash.SET_CHECKPOINT_RGBA, checkpointFadeOut, 255, 255, 255,
			                Convert.ToInt32(checkpointFadeOut.Color.A) - 4);
			            if (fadeOutTime == 0)
			            {
			                fadeOutTime = 50;
			                Function.Call(Hash.DELETE_CHECKPOINT, checkpointFadeOut);
			                checkpointFadeOut.Delete();
			                checkpointFadeOut = null;
			            }
			        }
			        // The player is checked first and the opponents after, both in the same tick.
			        if (race.type == Race.RaceType.Drag)
			        {
			            if (playerPed.IsInVehicle() && !raceFinished && reachedFinishLine(playerPed.CurrentVehicle))
			            {
			                resultsText = "you won";
			                Function.Call((Hash) 0xCADA5A0D0702381E, "LOSER", "HUD_AWARDS");
			                raceCountdownTimer.Start();
			                Notification.PostMessageText(VEM.GetStringToLanguage(35),
			                    new GTA.Graphics.TextureAsset("CHAR_DEFAULT", "CHAR_DEFAULT"), false, (FeedTextIcon) 0, "Unknown",
			                    "Race");
			                TaskSequence task = new TaskSequence();
			                task.AddTask.ClearAll();
			                task.AddTask.DriveTo(VEM.missionTargetVehicle, dragFinishLine[7], 10f, (VehicleDrivingFlags) 262711,
			                    35f);
			                task.AddTask.ParkVehicle(VEM.missionTargetVehicle,
			                    dragFinishLine[7] + VEM.missionTargetVehicle.ForwardVector * 20f +
			                    VEM.missionTargetVehicle.RightVector * 4f, VEM.missionTargetVehicle.Heading, 10f, true);
			                task.Close();
			                VEM.missionScenarioPeds[0].Task.PerformSequence(task);
			                task.Dispose();
			                EndRace();
			                raceFinished = true;
			                dragFinished = true;
			            }
			            // Any opponent touching the line sets "you lost". The player check runs
			            // first in the same tick and sets raceFinished, so a player who crosses on
			            // the same frame keeps the win.
			            for (int p = 0; p < race.raceLimit; p++)
			            {
			                // A loss here leaves raceFinished false. ShowResults later sees "you
			                // lost" with raceFinished still false, runs the loss sequence and then
			                // sets raceFinished. EndRace clears raceInProgress, so this loop stops
			                // on the next tick.
			                if (!raceFinished && reachedFinishLine(VEM.missionScenarioVehicles[p]))
			                {
			                    resultsText = "you lost";
			                    Function.Call((Hash) 0xCADA5A0D0702381E, "LOSER", "HUD_AWARDS");
			                    raceCountdownTimer.Start();
			                    dragFinished = true;
			                    EndRace();
			                }
			            }
			        }
			        else if (race.type == Race.RaceType.Drift)
			        {
			            // Only non-final checkpoints are handled here; the last one is reached
			            // through reachedFinishLine. The passed marker is copied into
			            // checkpointFadeOut before UpdateCheckPointsMarkers deletes it. The best
			            // distance is reset so that stall detection starts over for the new
			            // target.
			            if (playerPed.IsInVehicle() && !raceFinished && nextPlayerCheckpoint < checkpoints.Count - 1 &&
			                playerPed.CurrentVehicle.IsInRange(checkpoints[nextPlayerCheckpoint].position,
			                    checkPointRadius))
			            {
			                Function.Call((Hash) 0xCADA5A0D0702381E, "CHECKPOINT_NORMAL",
			                    "HUD_MINI_GAME_SOUNDSET");
			                checkpointFadeOut = World.CreateCheckpoint(checkpointMarker[0].Icon,
			                    checkpointMarker[0].Position, checkpointMarker[0].TargetPosition,
			                    checkpointMarker[0].Radius, checkpointMarker[0].Color);
			                nextPlayerCheckpoint++;
			                driftBestDistanceToCheckpoint = 99999f;
			                UpdateCheckPointsMarkers();
			                UpdateRaceBlips();
			            }
			            // Any open drift is banked before the comparison, so a slide still running
			            // at the line counts. Example: a driftScore of 40000 plus an open 3000
			            // against a target of 42000 gives 43000, which wins.
			            if (playerPed.IsInVehicle() && !raceFinished && reachedFinishLine(playerPed.CurrentVehicle))
			            {
			                driftScore += singleDriftScore;
			                if (driftScore > driftScoreToBeat)
			                {
			                    resultsText = "you won";
			                    Function.Call((Hash) 0xCADA5A0D0702381E, "LOSER", "HUD_AWARDS");
			                    raceCountdownTimer.Start();
			                    Notification.PostMessageText(VEM.GetStringToLanguage(35),
			                        new GTA.Graphics.TextureAsset("CHAR_DEFAULT", "CHAR_DEFAULT"), false, (FeedTextIcon) 0, "Unknown",
			                        "Race");
			                    // Ped 0 boards a random vehicle as passenger. Because RND.Next
			                    // excludes the upper bound, the index is at least 1, so it never
			                    // picks vehicle 0, which is unlocked here.
			                    VEM.missionScenarioVehicles[0].LockStatus = VehicleLockStatus.Unlocked;
			                    VEM.missionScenarioPeds[0].Task.EnterVehicle(
			                        VEM.missionScenarioVehicles[RND.Next(1, VEM.missionScenarioVehicles.Length)], VehicleSeat.Passenger, 1,
			                        5f, EnterVehicleFlags.None);
			                    // Every other ped that has a vehicle unlocks it, gets in as driver
			                    // and cruises away.
			                    for (int p = 1; p < VEM.missionScenarioVehicles.Length; p++)
			                    {
			                        if (VEM.missionScenarioVehicles[p] == null ||
			                            VEM.missionScenarioPeds[p] == null)
			                        {
			                            continue;
			                        }

			                        VEM.missionScenarioVehicles[p].LockStatus = VehicleLockStatus.Unlocked;
			                        TaskSequence task = new TaskSequence();
			                        task.AddTask.ClearAll();
			                        task.AddTask.EnterVehicle(VEM.missionScenarioVehicles[p], VehicleSeat.Driver, -1,
			                            1f, EnterVehicleFlags.None);
			                        task.AddTask.CruiseWithVehicle(VEM.missionScenarioVehicles[p], 20f,
			                            (VehicleDrivingFlags) 786603);
			                        task.Close();
			                        VEM.missionScenarioPeds[p].Task.PerformSequence(task);
			                        task.Dispose();
			                    }
			                    EndRace();
			                    raceFinished = true;
			                }
			                else
			                {
			                    // This path leaves raceFinished false, so ShowResults runs the
			                    // loss sequence two seconds after the countdown timer's Waiter.
			                    resultsText = "you lost";
			                    Function.Call((Hash) 0xCADA5A0D0702381E, "LOSER", "HUD_AWARDS");
			                    raceCountdownTimer.Start();
			                    EndRace();
			                }
			            }
			            // Drift scoring, run every tick while the player is in a car. Stall
			            // detection runs first, then the slide test, the collision penalty, the
			            // multiplier update, point accrual, and banking once the pause has passed.
			            if (driftActive && playerPed.IsInVehicle())
			            {
			                CheckIfPlayerIsMovingForward();
			                isDrifting = IsDrifting(playerPed.CurrentVehicle);
			                // A collision ends the current drift without banking it. A drift above
			                // 750 points shows the lost amount in red and plays a sound.
			                if (Function.Call<bool>(Hash.HAS_ENTITY_COLLIDED_WITH_ANYTHING, playerPed.CurrentVehicle.Handle))
			                {
			                    if (singleDriftScore > 750)
			                    {
			                        string points = singleDriftScore.ToString();
			                        DisplayFadeOutText(points, Color.FromArgb(255, 194, 80, 80));
			                        Function.Call((Hash) 0xCADA5A0D0702381E, "Pin_Bad",
			                            "DLC_HEIST_BIOLAB_PREP_HACKING_SOUNDS");
			                    }

			                    singleDriftTimer.Enabled = false;
			                    singleDriftScore = 0;
			                    driftMultiplier = 1f;
			                }
			                // Multiplier tiers by the size of the current drift: above 1000 it is
			                // 1.25, above 10000 1.5, above 20000 1.75, above 50000 2, above 75000
			                // 2.25 and above 100000 2.5. This chain only raises it; it falls back
			                // to 1 when the drift is banked or lost.
			                if (singleDriftScore > 100000)
			                    driftMultiplier = 2.5f;
			                else if (singleDriftScore > 75000)
			                    driftMultiplier = 2.25f;
			                else if (singleDriftScore > 50000)
			                    driftMultiplier = 2f;
			                else if (singleDriftScore > 20000)
			                    driftMultiplier = 1.75f;
			                else if (singleDriftScore > 10000)
			                    driftMultiplier = 1.5f;
			                else if (singleDriftScore > 1000)
			                    driftMultiplier = 1.25f;

			                // While sliding, the sound repeats each time GameTime passes
			                // soundTimer's Waiter. Each tick adds 0.8 × speed × multiplier,
			                // rounded; at 20 m/s and ×1.25 that is 20 points per tick.
			                // singleDriftTimer.Start is called on every sliding tick.
			                if (isDrifting)
			                {
			                    if (!soundTimer.Enabled) soundTimer.Start();
			                    if (Game.GameTime > soundTimer.Waiter)
			                    {
			                        Function.Call((Hash) 0xCADA5A0D0702381E,
			                            "Traffic_Control_Light_Switch_Back", "BIG_SCORE_3A_SOUNDS");
			                        soundTimer.Reset();
			                    }
			                    singleDriftScore = (int) Math.Round(singleDriftScore +
			                        (0.8f * playerPed.CurrentVehicle.Speed * driftMultiplier));
			                    singleDriftTimer.Start();
			                }
			                else soundTimer.Enabled = false;
			                // Once the slide has stopped and singleDriftTimer's Waiter has passed,
			                // the drift is banked into driftScore with a "+" popup and the
			                // multiplier resets. Returning here also skips the drag-only block
			                // below.
			                if (!singleDriftTimer.Enabled) return;
			                if (Game.GameTime > singleDriftTimer.Waiter)
			                {
			                    Function.Call((Hash) 0xCADA5A0D0702381E, "TENNIS_MATCH_POINT", "HUD_AWARDS");
			                    string points = singleDriftScore.ToString();
			                    DisplayFadeOutText("+" + points, Color.FromArgb(255, 240, 240, 240));
			                    singleDriftTimer.Enabled = false;
			                    driftScore += singleDriftScore;
			                    singleDriftScore = 0;
			                    driftMultiplier = 1f;
			                }
			            }

			        }
			    }

			    

			    // Once the drag race is won and the player is within 10 m, the mission ped gets
			    // out, walks next to vehicle 0, uses a phone and smokes. Vehicle 0 is unlocked so
			    // the player can take it; being unlocked, it also marks the order as given, so it
			    // is not given again while the ped is still getting out.
			    if (raceFinished && race.type == Race.RaceType.Drag && VEM.missionScenarioPeds[0].IsInRange(playerPed.Position, 10f) && !VEM.raceLost && VEM.missionScenarioPeds[0].IsInVehicle() && VEM.missionScenarioVehicles[0].LockStatus != VehicleLockStatus.Unlocked)
			    {
			        TaskSequence task = new TaskSequence();
			        task.AddTask.ClearAll();
			        task.AddTask.LeaveVehicle((LeaveVehicleFlags)131072);
			        task.AddTask.Pause(1000);
			        task.AddTask.FollowNavMeshTo(GetCoordsInDistance(VEM.missionScenarioVehicles[0].Position, 3f),
			            null, -1, 0.25f, FollowNavMeshFlags.Default, 40000f);
			        task.AddTask.UseMobilePhone(2500);
			        task.AddTask.PlayAnimation("amb@world_human_aa_smoke@male@base", "base");
			        task.AddTask.PlayAnimation("amb@world_human_aa_smoke@male@idle_a", "idle_a");
			        task.AddTask.PlayAnimation("amb@world_human_aa_smoke@male@idle_a", "idle_c");
			        task.Close();
			        VEM.missionScenarioPeds[0].Task.PerformSequence(task);
			        task.Dispose();
			        VEM.missionScenarioVehicles[0].LockStatus = VehicleLockStatus.Unlocked;
			    }
			}
		}
	    /// <summary>
	    /// In a drag race a car has finished when it is within 2 m of any finish point. In a drift
	    /// race this is true only when the next checkpoint is the last one and the car is within
	    /// checkPointRadius of it. Skipped checkpoints therefore never end a drift race.
	    /// </summary>
	    private bool reachedFinishLine(Vehicle veh)
	    {
		    if (race.type == Race.RaceType.Drag)
		    {
			    for (int i = 0; i < dragFinishLine.Length; i++)
			    {
				    if (veh.IsInRange(dragFinishLine[i], 2f)) return true;
			    }
		    }
		    else if (race.type == Race.RaceType.Drift)
		    {
			    if (nextPlayerCheckpoint == checkpoints.Count-1 && veh.IsInRange(checkpoints[checkpoints.Count-1].position, checkPointRadius)) return true;
		    }

		    return false;
	    }
		
		/// <summary>
		/// Fades the current checkpoint marker in with distance. distValue is the distance in
		/// tenths of a metre, and inside 4 m nothing changes. Between 4 and 40 m alpha is distance
		/// × 2.5, so 20 m gives 200 × 0.25 = 50; beyond 40 m it stays at 100. In a drag race the
		/// side posts and finish markers are also drawn again on every tick.
		/// </summary>
		private void DrawMarkers()
		{
			if (checkpointMarker[0] != null)
			{
				int distValue = Convert.ToInt32(World.GetDistance(playerPed.Position, checkpointMarker[0].Position) * 10);
				if (distValue > 40)
				{
					Function.Call(Hash.SET_CHECKPOINT_RGBA2, checkpointMarker[0], 62, 175, 255, World.GetDistance(playerPed.Position, checkpointMarker[0].Position) < 40f ? Convert.ToInt32(distValue * 0.25f) : 100);
				    Function.Call(Hash.SET_CHECKPOINT_RGBA, checkpointMarker[0], 255, 248, 144, World.GetDistance(playerPed.Position, checkpointMarker[0].Position) < 40f ? Convert.ToInt32(distValue * 0.25f) : 100);
				}
			}
			if (race.type == Race.RaceType.Drag)
			{
				for (int p = 0; p < 52; p++)
				{
					World.DrawMarker(MarkerType.VerticalCylinder, dragRaceSideMarkers[p] + new Vector3(0f, 0f, -1f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0.9f, 0.9f, 2f), Color.FromArgb(80, 255, 255, 80), false, true, false, "", "", false);
				}
				for (int p = 0; p < dragFinishLine.Length; p++)
				{
					World.DrawMarker(MarkerType.VerticalCylinder, dragFinishLine[p] + new Vector3(0f, 0f, -0.45f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0.6f, 0.4f, 0.55f), Color.FromArgb(200, 255, 255, 255), false, true, false, "", "", false);
				}
			}
		}
        
	    /// <summary>
	    /// Draws random entries from Cars.CarList until one qualifies. A car qualifies if it is
	    /// neither a bike nor a big vehicle, has an estimated top speed of at least 40 and has an
	    /// acceleration of at least 0.32. A drift race requires a DisplayName starting with
	    /// "DRIFT", a drag race rejects such names, and other types accept either. It reads the
	    /// static race, so GetRaceData must have run, and the loop never ends if no entry
	    /// qualifies.
	    /// </summary>
	    public static Model GetRandomVehicleModel()
	    {
		    bool foundCar;
		    int index;
		    do
		    {
			    index = RND.Next(0, Cars.CarList.Count);
			    if (!Cars.CarList[index].Model.IsBike && !Cars.CarList[index].Model.IsBigVehicle && Function.Call<float>(Hash.GET_VEHICLE_MODEL_ESTIMATED_MAX_SPEED, Cars.CarList[index].Model) >= 40 && Function.Call<float>(Hash.GET_VEHICLE_MODEL_ACCELERATION, Cars.CarList[index].Model) >= .32f && (Cars.CarList[index].DisplayName.StartsWith("DRIFT") || race.type != Race.RaceType.Drift) && !(Cars.CarList[index].DisplayName.StartsWith("DRIFT") && race.type == Race.RaceType.Drag)) foundCar = true;
			    else foundCar = false;
		    }while(foundCar == false);
		    return Cars.CarList[index].Model;
	    }
	    /// <summary>
	    /// Deletes cars within 20 m of the player, except the player's current and last car and the
	    /// first race.raceLimit scenario vehicles.
	    /// </summary>
	    private void ClearNonRaceVehicles()
	    {
		    Vehicle[] Vehicles = World.GetNearbyVehicles(playerPed.Position, 20f);
		    foreach (var x in Vehicles)
		    {
			    if (x != null && x.Exists() && x != playerPed.CurrentVehicle && x != playerPed.LastVehicle)
			    {
				    bool found = false;
				    for (int i = 0; i < race.raceLimit; i++)
				    {
					    if (VEM.missionScenarioVehicles[i] != null && x == VEM.missionScenarioVehicles[i])
					    {
						    found = true;
						    break;
					    }
				    }
				    if(found == false)
				    {
					    x.Delete();
				    }
			    }
		    }
	    }
		/// <summary>
		/// Blocking setup run from OnTick: each Script.Wait pauses this script's tick while the
		/// screen is faded. GetRaceData must run before anything reads race or checkpoints. The
		/// player's car must also be placed and turned before the lane offsets, finish line and
		/// side posts are worked out from its position and vectors.
		/// </summary>
		public void StartRace()
		{
			Screen.FadeOut(500);
			Script.Wait(700);
			World.TransitionToWeather(Weather.Foggy, 100f);
			AdvanceClockToForwardTime(RaceStartHour, RaceStartMinute);
			nextPlayerCheckpoint = 0;
			
			GetRaceData();
			
			
			// Removes non-mission cars parked on the start spot; scenario vehicles are kept.
			Vehicle[] Vehicles = World.GetNearbyVehicles(startPoint, 5f);
			for (int i = 0; i < Vehicles.Length; i++)
			{
				if(Vehicles[i] != null && Vehicles[i].Exists() && !Function.Call<bool>(Hash.IS_ENTITY_A_MISSION_ENTITY, Vehicles[i]))
				{
				    bool found = false;
				    for(int p = 0; p < VEM.missionScenarioVehicles.Length; p++)
				    {
				        if(Vehicles[i] == VEM.missionScenarioVehicles[p]) found = true;
				    }
				    if(!found) Vehicles[i].Delete();
                }
			}
			// The player's last car is used if it is within 25 m. Otherwise only debug mode
			// provides a car, a random one tuned at 80%.
			if (playerPed.LastVehicle != null && playerPed.LastVehicle.Exists() && playerPed.LastVehicle.IsInRange(playerPed.Position, 25f))
			{
				playerPed.LastVehicle.Position = startPoint;
				playerPed.SetIntoVehicle(playerPed.LastVehicle, VehicleSeat.Driver);
			}
			else if (VEM.debugMode)
			{
				playerPed.SetIntoVehicle(World.CreateVehicle(GetRandomVehicleModel(), startPoint, race.checkPoints[0].heading), VehicleSeat.Driver);
				TuningVehicle(playerPed.CurrentVehicle, 80);
			    playerPed.CurrentVehicle.Model.MarkAsNoLongerNeeded();
			}
			Function.Call(Hash.SET_VEHICLE_ON_GROUND_PROPERLY, playerPed.CurrentVehicle);
			Script.Wait(200);
			playerPed.CurrentVehicle.Heading = race.checkPoints[0].heading;
			playerPed.CurrentVehicle.IsHandbrakeForcedOn = true;
			playerPed.CurrentVehicle.IsEngineRunning = true;
			playerPed.CurrentVehicle.IsRadioEnabled = false;
			Function.Call((Hash)0xAC253D7842768F48, 2);
			Script.Wait(10);
			Function.Call((Hash)0xB4EC2312F4E5B1F1, 0);

			// Drag setup: aim the car, build the finish line, seat and place the opponents, lay
			// out the side posts, then freeze and lock the opponents and add their blips.
			if (race.type == Race.RaceType.Drag)
			{
				dragFinished = false;
				// Points the car at checkpoints[0], the drag finish, so that RightVector runs
				// across the strip.
				playerPed.CurrentVehicle.Heading = GetBestHeading(playerPed.CurrentVehicle, checkpoints[nextPlayerCheckpoint].position);
				// With raceLimit 4 the offsets run from -9 to +10 m in 1 m steps, giving 20
				// points. Otherwise they run from -5 to +6 m, giving 12 points.
				for (int i = 0; i < (race.raceLimit == 4 ? 20 : 12); i++)
				{
					
					dragFinishLine[i] = race.checkPoints[1].position + playerPed.CurrentVehicle.RightVector * (race.raceLimit == 4 ? -9 : -5) + playerPed.CurrentVehicle.RightVector * i;
				}
				VEM.missionScenarioPeds[0].Task.ClearAllImmediately();
				// Removes whoever drives vehicle 0, so that ped 0 is then seated there as its
				// driver.
				if (VEM.missionScenarioVehicles[0].Driver != null) VEM.missionScenarioVehicles[0].Driver.Delete();
				for (int i = 0; i < race.raceLimit; i++)
				{
					if (VEM.missionScenarioPeds[i] != null && VEM.missionScenarioVehicles[i] != null)
					{
						VEM.missionScenarioPeds[i].SetIntoVehicle(VEM.missionScenarioVehicles[i], VehicleSeat.Driver);
						// Opponent i starts beside the player, enemyStartPositionGap[i] metres
						// along the right vector, facing the race's start heading.
						VEM.missionScenarioVehicles[i].Position = playerPed.CurrentVehicle.Position + playerPed.CurrentVehicle.RightVector * enemyStartPositionGap[i];
						VEM.missionScenarioVehicles[i].Heading = race.checkPoints[0].heading;
					}
				}
				opponentsDragFinishLine = new[]{race.checkPoints[1].position + playerPed.CurrentVehicle.RightVector * -3, race.checkPoints[1].position + playerPed.CurrentVehicle.RightVector * 3, race.checkPoints[1].position + playerPed.CurrentVehicle.RightVector * -6, race.checkPoints[1].position + playerPed.CurrentVehicle.RightVector * 6};
				float zHeight;
				// Posts are spaced distance/25 apart, so indices 0 to 25 reach from the car to the
				// finish; a 400 m strip gives a post every 16 m. Each post is dropped to the
				// ground height probed from 1000 m up, then moved 10 m right, or 6 m for smaller
				// races.
				for (int i = 0; i < 26; i++)
				{
					dragRaceSideMarkers[i] = playerPed.CurrentVehicle.Position + playerPed.CurrentVehicle.ForwardVector*(i * (World.GetDistance(startPoint, race.checkPoints[1].position)/25));
					if (i > 1) dragRaceSideMarkers[i] += playerPed.UpVector * (Math.Abs(dragRaceSideMarkers[i - 1].Z - dragRaceSideMarkers[i - 2].Z) * 1.5f);
					World.GetGroundHeight(new Vector3(dragRaceSideMarkers[i].X, dragRaceSideMarkers[i].Y, 1000f), out zHeight);
					dragRaceSideMarkers[i].Z = zHeight;
					dragRaceSideMarkers[i] += playerPed.CurrentVehicle.RightVector * (race.raceLimit==4 ? 10f : 6f);
				}
				// The same posts mirrored on the left side.
				for (int i = 26; i < 52; i++)
				{
					dragRaceSideMarkers[i] = playerPed.CurrentVehicle.Position + playerPed.CurrentVehicle.ForwardVector * ((i-26) * (World.GetDistance(startPoint, race.checkPoints[1].position) / 25));
					if (i > 27) dragRaceSideMarkers[i] += playerPed.UpVector * (Math.Abs(dragRaceSideMarkers[i - 1].Z - dragRaceSideMarkers[i - 2].Z) * 1.5f);
					World.GetGroundHeight(new Vector3(dragRaceSideMarkers[i].X, dragRaceSideMarkers[i].Y, 1000f), out zHeight);
					dragRaceSideMarkers[i].Z = zHeight;
					dragRaceSideMarkers[i] += playerPed.CurrentVehicle.RightVector * (race.raceLimit == 4 ? -10f : -6f);
				}
				for (int i = 0; i < race.raceLimit; i++)
				{
					if (VEM.missionScenarioPeds[i] != null && VEM.missionScenarioVehicles[i] != null)
					{
						VEM.missionScenarioPeds[i].RelationshipGroup = VEM.PedRelatioshipGroup;
						VEM.missionScenarioVehicles[i].PlaceOnGround();
						VEM.missionScenarioVehicles[i].IsEngineRunning = true;
						VEM.missionScenarioVehicles[i].Mods.InstallModKit();
						VEM.missionScenarioVehicles[i].LockStatus = VehicleLockStatus.CannotBeTriedToEnter;
						// Opponents stay frozen and locked until the countdown reaches "1".
						VEM.missionScenarioVehicles[i].IsPositionFrozen = true;
						Function.Call((Hash)0x93D9BD300D7789E5, VEM.missionScenarioVehicles[i], 4, false, false);
						Function.Call((Hash)0x93D9BD300D7789E5, VEM.missionScenarioVehicles[i], 0, false, false);
						// Blips are added only for opponents above index 0.
						if (i > 0)
						{
							enemyBlips[i] = VEM.missionScenarioVehicles[i].AddBlip();
							enemyBlips[i].Scale = 0.7f;
							enemyBlips[i].Color = (BlipColor)66;
							Function.Call((Hash)0x5FBCA48327B914DF, enemyBlips[i], true);
							Function.Call((Hash)0x75A16C3DA34F1245, enemyBlips[i], false);
						}
						VEM.missionScenarioPeds[i].BlockPermanentEvents = true;
					}
				}
			}
			// Drift setup: releases vehicle 0 and resets all scores, timers and the stall distance
			// before the target is drawn.
			if (race.type == Race.RaceType.Drift)
			{
				if (VEM.missionScenarioVehicles[0].Driver != null) VEM.missionScenarioVehicles[0].Driver.Delete();
				VEM.missionScenarioVehicles[0].IsPositionFrozen = false;
				for (int i = 0; i < VEM.missionScenarioVehicles.Length; i++)
				{
					if (VEM.missionScenarioVehicles[i] != null && VEM.missionScenarioVehicles[i].Exists())
					{
						Function.Call((Hash)0x93D9BD300D7789E5, VEM.missionScenarioVehicles[i], 4, false, false);
						Function.Call((Hash)0x93D9BD300D7789E5, VEM.missionScenarioVehicles[i], 0, false, false);
					}
				}
				driftScore = 0;
				singleDriftScore = 0;
				driftMultiplier = 1;
				driftBestDistanceToCheckpoint = 99999f;
				driftForwardTimer.Enabled = false;
				singleDriftTimer.Enabled = false;
				// Next(-25, 3) yields -25 to 2, so the target moves by -25000 to +2000 points.
				// With a scoreToBeat of 50000 the target lands between 25000 and 52000.
				driftScoreToBeat = race.scoreToBeat + RND.Next(-25, 3) * 1000;
			}
			// After this, the enabled positionBanner marks the pre-start phase for RaceManager.
			// resultsText "3", together with raceCountdownTimer, starts the countdown that
			// ShowResults advances.
			ClearNonRaceVehicles();
			
			UpdateRaceBlips();
			UpdateCheckPointsMarkers();
			DeleteAllNPCs();
			Screen.FadeIn(500);
			positionBanner.Enabled = true;
			DeleteAllNPCs();
			Script.Wait(150);
			DeleteAllNPCs();
			Script.Wait(150);
			DeleteAllNPCs();
			Script.Wait(150);
			DeleteAllNPCs();
			Script.Wait(150);
			DeleteAllNPCs();
			raceCountdownTimer.Start();
			resultsText = "3";
			Function.Call((Hash)0xCADA5A0D0702381E, "321", "Car_Club_Races_Pursuit_Series_Sounds");
			resultsBanner.Enabled = true;
		}
	    /// <summary>
	    /// Only moves the clock forward. Before 05:00 it does nothing. Otherwise it adds the
	    /// difference in minutes: 20:30 is 1230 minutes and 23:59 is 1439, so 209 minutes are
	    /// added, while at 23:59 nothing is added.
	    /// </summary>
	    private void AdvanceClockToForwardTime(int targetHour, int targetMinute)
	    {
		    int currentHour = Function.Call<int>(Hash.GET_CLOCK_HOURS);
		    int currentMinute = Function.Call<int>(Hash.GET_CLOCK_MINUTES);
		    if (currentHour < 5) return;
		    int current = currentHour * 60 + currentMinute;
		    int target = targetHour * 60 + targetMinute;
		    int diff = target - current;
		    if (diff > 0) Function.Call(Hash.ADD_TO_CLOCK_TIME, 0, diff, 0);
	    }
		/// <summary>
		/// Closes the running phase: hides the position banner, stops drift scoring, clears
		/// raceInProgress so RaceManager stops its race checks, shows the result banner and removes
		/// the blips and markers. Drag opponents drive through their lane finish and cruise on.
		/// After a player win index 0 is skipped, because ped 0 already has its park sequence.
		/// </summary>
		public void EndRace()
		{
			positionBanner.Enabled = false;
			if (race != null && race.type == Race.RaceType.Drag)
			{
				for (int p = (resultsText == "you lost" ? 0 : 1); p < race.raceLimit; p++)
				{
					TaskSequence task = new TaskSequence();
					task.AddTask.ClearAll();
					task.AddTask.DriveTo(VEM.missionScenarioVehicles[p], opponentsDragFinishLine[p], 50f, (VehicleDrivingFlags)16777216, 2f);
					task.AddTask.CruiseWithVehicle(VEM.missionScenarioVehicles[p], 25f, (VehicleDrivingFlags)786603);
					task.Close();
					VEM.missionScenarioPeds[p].Task.PerformSequence(task);
					task.Dispose();
				}
			}
			driftActive = false;
			VEM.raceInProgress = false;
			Function.Call((Hash)0x67EEDEA1B9BAFD94);
			Function.Call((Hash)0x3DDA37128DD1ACA8, false);
			resultsBanner.Enabled = true;
			nextPlayerCheckpoint = 0;
			DeleteRaceBlips();
		}
	    /// <summary>
	    /// Returns the heading that faces from the entity's position toward the target.
	    /// </summary>
	    public static float GetBestHeading(Entity from, Vector3 to)
	    {
		    return (to - from.Position).ToHeading();
	    }
		/// <summary>
		/// Removes the checkpoint blips, the opponent blips from index 1 as they were added, both
		/// markers and any fading copy. RaceManager also calls it on every tick while no mission is
		/// active.
		/// </summary>
		public void DeleteRaceBlips()
		{
			Function.Call((Hash)0x67EEDEA1B9BAFD94);
			Function.Call((Hash)0x3DDA37128DD1ACA8, false);
			for (int p = 0; p < checkpoinsBlips.Length; p++)
			{
				if (checkpoinsBlips[p] != null && checkpoinsBlips[p].Exists())
					checkpoinsBlips[p].Delete();
			}
			if (race != null)
			{
				for (int p = 1; p < race.raceLimit; p++)
				{
					if (enemyBlips[p] != null && enemyBlips[p].Exists())
						enemyBlips[p].Delete();
				}
			}
			for (int p = 0; p < checkpointMarker.Length; p++)
			{
				if (checkpointMarker[p] != null && checkpointMarker[p].Exists())
					checkpointMarker[p].Delete();
			}
			if (checkpointFadeOut != null && checkpointFadeOut.Exists())
				checkpointFadeOut.Delete();
		}
		/// <summary>
		/// Selects the race whose start X equals the mission location's X. With no match, race is
		/// null and the next line throws NullReferenceException. The first checkpoint becomes
		/// startPoint and the rest fill checkpoints.
		/// </summary>
		public static void GetRaceData()
		{
			checkpoints.Clear();
			race = Races.RaceList.Find(x => x.startPoint.X == VEM.missionLocation.X);
			startPoint = race.checkPoints[0].position;
			for (int i = 1; i < race.checkPoints.Length; i++)
			{
				checkpoints.Add(race.checkPoints[i]);
			}
		}
	    /// <summary>
	    /// Recreates both markers from nextPlayerCheckpoint, placed 3 m below each stored point.
	    /// Marker 0 is the current target: the last checkpoint gets its own icon aimed at itself,
	    /// and any other checkpoint is aimed at the one after it. Marker 1 previews the next
	    /// checkpoint at lower alpha.
	    /// </summary>
	    public void UpdateCheckPointsMarkers()
	    {
		    for (int i = 0; i < checkpointMarker.Length; i++)
		    {
			    if (checkpointMarker[i] != null && checkpointMarker[i].Exists())
			    {
				    Function.Call(Hash.DELETE_CHECKPOINT, checkpointMarker[i]);
				    checkpointMarker[i].Delete();
			    }
		    }
		    // Example with 5 checkpoints and next = 3: marker 0 at 3 aims at 4, and marker 1 at 4
		    // gets the last-checkpoint icon. With next = 4, no preview is made.
		    if (nextPlayerCheckpoint < checkpoints.Count)
		    {
			    if (nextPlayerCheckpoint == checkpoints.Count-1)
				    checkpointMarker[0] = World.CreateCheckpoint((CheckpointIcon)4, checkpoints[nextPlayerCheckpoint].position + new Vector3(0f, 0f, -3f),
				        checkpoints[nextPlayerCheckpoint].position, 11f, Color.FromArgb(100, 255, 248, 144));
			    else
				    checkpointMarker[0] = World.CreateCheckpoint((CheckpointIcon)28, checkpoints[nextPlayerCheckpoint].position + new Vector3(0f, 0f, -3f), checkpoints[nextPlayerCheckpoint+1].position + new Vector3(0f, 0f, -10f), 11f, Color.FromArgb(100, 255, 248, 144));
			    checkpointMarker[0].CylinderFarHeight = 7f;
			    checkpointMarker[0].CylinderNearHeight = 6f;
				Function.Call(Hash.SET_CHECKPOINT_RGBA2, checkpointMarker[0],62,175,255,10);
			    Function.Call(Hash.SET_CHECKPOINT_RGBA, checkpointMarker[0], 255, 248, 144, 10);
			}
			for (int i = 1; i < checkpointMarker.Length; i++)
			{
				if (nextPlayerCheckpoint + i < checkpoints.Count - 1)
				{
					checkpointMarker[i] = World.CreateCheckpoint((CheckpointIcon)1, checkpoints[nextPlayerCheckpoint+i].position + new Vector3(0f,0f,-3f), checkpoints[nextPlayerCheckpoint+i+1].position + new Vector3(0f, 0f, -10f), 11f, Color.FromArgb(60, 255, 248, 144));
					checkpointMarker[i].CylinderFarHeight = 7f;
					checkpointMarker[i].CylinderNearHeight = 6f;
				}
				else if (nextPlayerCheckpoint + i == checkpoints.Count-1)
				{
					checkpointMarker[i] = World.CreateCheckpoint((CheckpointIcon)4, checkpoints[nextPlayerCheckpoint+i].position + new Vector3(0f, 0f, -3f), checkpoints[nextPlayerCheckpoint+i].position, 11f, Color.FromArgb(60, 255, 248, 144));
					checkpointMarker[i].CylinderFarHeight = 7f;
					checkpointMarker[i].CylinderNearHeight = 6f;
				}
			}
		}
	    /// <summary>
	    /// Uses the same scheme for map blips: a blue blip for the current checkpoint, a smaller
	    /// one for the next, and a separate sprite on the last checkpoint.
	    /// </summary>
	    private void UpdateRaceBlips()
	    {
			for (int i = 0; i < checkpoinsBlips.Length; i++)
			{
				if (checkpoinsBlips[i] != null && checkpoinsBlips[i].Exists())
				{
					checkpoinsBlips[i].Delete();
				}
			}
			if (nextPlayerCheckpoint < checkpoints.Count)
			{
				checkpoinsBlips[0] = World.CreateBlip(checkpoints[nextPlayerCheckpoint].position);
				checkpoinsBlips[0].Color = BlipColor.Blue;
				checkpoinsBlips[0].Scale = 0.85f;
				Function.Call((Hash)0x75A16C3DA34F1245, checkpoinsBlips[0], true);
				if (nextPlayerCheckpoint == checkpoints.Count-1) checkpoinsBlips[0].Sprite = (BlipSprite)38;
			}
			for (int i = 1; i < checkpoinsBlips.Length; i++)
			{
				if (nextPlayerCheckpoint+i < checkpoints.Count-1)
				{
					checkpoinsBlips[i] = World.CreateBlip(checkpoints[nextPlayerCheckpoint+i].position);
					checkpoinsBlips[i].Scale = 0.5f;
					checkpoinsBlips[i].Color = (BlipColor)66;
					Function.Call((Hash)0x75A16C3DA34F1245, checkpoinsBlips[i], true);
				}
				else if (nextPlayerCheckpoint + i == checkpoints.Count-1)
				{
				    checkpoinsBlips[i] = World.CreateBlip(checkpoints[nextPlayerCheckpoint+i].position);
				    checkpoinsBlips[i].Sprite = (BlipSprite)38;
                }
			}
		}

	    /// <summary>
	    /// Requires forward velocity above -5 m/s, which excludes fast reversing. dotfL and dotfR
	    /// are the sideways speed measured toward each side and are always opposite in sign. A
	    /// sideways slide of about 2 m/s counts, and a collision this frame makes the result false.
	    /// </summary>
	    public static bool IsDrifting(Vehicle Vehicle)
	    {
		    bool isDrifting = false;
		    if (Vector3.Dot(Vehicle.Velocity, Vehicle.ForwardVector) > -5)
		    {
			    float dotfL = Vector3.Dot(Vehicle.Velocity, -Vehicle.RightVector);
			    float dotfR = Vector3.Dot(Vehicle.Velocity, Vehicle.RightVector);
			    if ((dotfL > 2 && dotfR < -2.1) || (dotfR > 2 && dotfL < 2.1) && Vehicle.Speed > 0.5 && !Vehicle.IsInAir) isDrifting = !Function.Call<bool>(Hash.HAS_ENTITY_COLLIDED_WITH_ANYTHING, Vehicle.Handle);
		    }
		    return isDrifting;
	    }
	    /// <summary>
	    /// Stall detection for drift races. Each new closest distance to the next checkpoint resets
	    /// and stops driftForwardTimer, and the timer starts when the car stops getting closer.
	    /// Once GameTime passes its Waiter, the player is told either that a checkpoint was missed
	    /// or to move forward. The missed message appears when the player is already nearer the
	    /// following checkpoint than the current one is.
	    /// </summary>
	    public void CheckIfPlayerIsMovingForward()
	    {
		    var distValue = World.GetDistance(playerPed.CurrentVehicle.Position, checkpoints[nextPlayerCheckpoint].position);
		    if (driftBestDistanceToCheckpoint > distValue)
		    {
			    driftBestDistanceToCheckpoint = distValue;
			    driftForwardTimer.Reset();
			    driftForwardTimer.Enabled = false;
		    }
		    else if(!driftForwardTimer.Enabled)
		    {
			    driftForwardTimer.Start();
		    }
		    if (Game.GameTime > driftForwardTimer.Waiter)
		    {
			    driftForwardTimer.Reset();
			    if (nextPlayerCheckpoint < checkpoints.Count-1 && World.GetDistance(playerPed.Position,checkpoints[nextPlayerCheckpoint+1].position) < World.GetDistance(checkpoints[nextPlayerCheckpoint].position,checkpoints[nextPlayerCheckpoint+1].position))
				    Screen.ShowSubtitle(scriptLanguage == 1 ? "Pominięto punkt kontrolny!" : "Checkpoint missed!", 3500);
			    else
				    Screen.ShowSubtitle(scriptLanguage == 1 ? "Jedź do przodu!" : "Move forward!", 3500);
		        // The open drift is then settled. A score between 1000 and 15000, exclusive, is
		        // shown in red and dropped; any other score is banked. So 800 or 20000 are added,
		        // while 5000 is lost.
		        if (singleDriftScore > 1000 && singleDriftScore < 15000)
		        {
		            string points = singleDriftScore.ToString();
		            DisplayFadeOutText(points, Color.FromArgb(255, 194, 80, 80));
		        }
		        else
		        {
		            string points = singleDriftScore.ToString();
		            DisplayFadeOutText("+" + points, Color.FromArgb(255, 240, 240, 240));
		            singleDriftTimer.Enabled = false;
		            driftScore += singleDriftScore;
                }
				    Function.Call((Hash)0xCADA5A0D0702381E, "CHECKPOINT_MISSED", "HUD_MINI_GAME_SOUNDSET");
		            singleDriftScore = 0;
		            driftMultiplier = 1f;
		    }
            
	    }
		/// <summary>
		/// Runs at most once per 1000 ms of game time. Every vehicle is deleted unless it is both a
		/// mission entity with its engine running, or it is the player's last vehicle. Every ped
		/// that is not a mission entity is deleted.
		/// </summary>
		private void DeleteAllNPCs()
		{
		    if (Game.GameTime < nextNpcClearTime) return;
		    nextNpcClearTime = Game.GameTime + 1000;
			var vehiclesAll = new List<Vehicle>(); 
			var pedAll = new List<Ped>();
			Vehicle[] VehiclesAllOld = World.GetAllVehicles();
			Ped[] PedAllOld = World.GetAllPeds();
			foreach (var v in VehiclesAllOld) vehiclesAll.Add(v);
			foreach (var p in PedAllOld) pedAll.Add(p);
			vehiclesAll.ForEach(x => { 
				if (!(x.IsEngineRunning && Function.Call<bool>(Hash.IS_ENTITY_A_MISSION_ENTITY, x)) && x != Game.Player.LastVehicle)
					x.Delete();
			});
			pedAll.ForEach(x => { if (!Function.Call<bool>(Hash.IS_ENTITY_A_MISSION_ENTITY, x)) x.Delete(); });
		}
		/// <summary>
		/// Each feature is applied with tuningChance percent probability: Next(0,100) must fall
		/// below it, so 80 gives 80%. Window tint is always set. Enum values are picked by an index
		/// below the number of names. Mod slots 0 to 49 get a random option below that slot's
		/// count, except slots 4, 10 and 42.
		/// </summary>
		public static void TuningVehicle(Vehicle veh, int tuningChance)
		{
			
			veh.Mods.InstallModKit();
			if (RND.Next(0, 100) < tuningChance) veh.Mods.PrimaryColor = (VehicleColor)RND.Next(Enum.GetNames(typeof(VehicleColor)).Length);
			if (RND.Next(0, 100) < tuningChance) veh.Mods.SecondaryColor = (VehicleColor)RND.Next(Enum.GetNames(typeof(VehicleColor)).Length);
			if (RND.Next(0, 100) < tuningChance) veh.Mods.PearlescentColor = (VehicleColor)RND.Next(Enum.GetNames(typeof(VehicleColor)).Length);
			if (RND.Next(0, 100) < tuningChance)
			{
				veh.Mods.SetNeonLightsOn(VehicleNeonLight.Front, true);
				veh.Mods.SetNeonLightsOn(VehicleNeonLight.Back, true);
				veh.Mods.SetNeonLightsOn(VehicleNeonLight.Left, true);
				veh.Mods.SetNeonLightsOn(VehicleNeonLight.Right, true);
				veh.Mods.NeonLightsColor = Color.FromArgb(RND.Next(50, 150), RND.Next(0, 254), RND.Next(0, 254), RND.Next(0, 254));
			}
			if (RND.Next(0, 100) < tuningChance) veh.Mods.DashboardColor = (VehicleColor)RND.Next(Enum.GetNames(typeof(VehicleColor)).Length);
			if (RND.Next(0, 100) < tuningChance) veh.Mods.LicensePlateStyle = (LicensePlateStyle)RND.Next(Enum.GetNames(typeof(LicensePlateStyle)).Length);
			if (RND.Next(0, 100) < tuningChance) veh.Mods.RimColor = (VehicleColor)RND.Next(Enum.GetNames(typeof(VehicleColor)).Length);
			if (RND.Next(0, 100) < tuningChance) veh.Mods.TireSmokeColor = Color.FromArgb(RND.Next(0, 254), RND.Next(0, 254), RND.Next(0, 254));
			veh.Mods.WindowTint = (VehicleWindowTint)RND.Next(Enum.GetNames(typeof(VehicleWindowTint)).Length);
			for (int i = 0; i < 50; i++)
			{
				if (RND.Next(0, 100) < tuningChance && i != 4 && i != 10 && i != 42)
					Function.Call(Hash.SET_VEHICLE_MOD, veh, i, RND.Next(0, Function.Call<int>(Hash.GET_NUM_VEHICLE_MODS, veh, i)));
			}
		}
		/// <summary>
		/// Shows a short floating text, which ShowUI fades and moves until fadeOutTextTimer's
		/// Waiter passes.
		/// </summary>
		public void DisplayFadeOutText(string text, Color color)
	    {
		    fadeOutText = text;
		    textColor = color;
		    fadeOutTextBanner.Enabled = true;
		    fadeOutTextTimer.Start();
	    }
		/// <summary>
		/// Draws each enabled banner in pixels, using the screen size that the first native call
		/// returns through its two output arguments.
		/// </summary>
		private void ShowUI()
		{
			int screen_w, screen_h;
			OutputArgument widthArg = new OutputArgument();
			OutputArgument heightArg = new OutputArgument();
			Function.Call((Hash)0x888D57E407E63624, widthArg, heightArg);
			screen_w = widthArg.GetResult<int>();
			screen_h = heightArg.GetResult<int>();
			
		    if(resultsBanner.Enabled)
		    {
		        var result = resultsText;
		        // Only the three word states are translated; countdown digits are shown as they
		        // are.
		        switch (resultsText)
		        {
		            case "go!":
		                result = scriptLanguage == 1 ? "START!" : "GO!";
		                break;
		            case "you won":
		                result = scriptLanguage == 1 ? "WYGRANA" : "YOU WON";
		                break;
		            case "you lost":
		                result = scriptLanguage == 1 ? "PRZEGRANA" : "YOU LOST";
		                break;
		        }
		        resultsBanner.Items.Clear();
		        resultsBanner.Items.Add(new TextElement(result, new Point(screen_w / 2, screen_h / 3), 1.8f, Color.FromArgb(220, 240, 203, 88), GTA.UI.Font.Pricedown, Alignment.Center, true, true));
		        // Drift results add the final score below the headline.
		        if (race.type == Race.RaceType.Drift && (resultsText == "you won" || resultsText == "you lost"))
		        {
			        resultsBanner.Items.Add(new TextElement((scriptLanguage == 1 ? "Wynik: " : "Score: ") + driftScore.ToString(), new Point(screen_w / 2, screen_h / 22 * 10), 0.6f, Color.FromArgb(220, 240, 240, 240), GTA.UI.Font.Pricedown, Alignment.Center, true, true));
		        }
		        resultsBanner.Draw();
		    }
		    if (fadeOutTextBanner.Enabled)
		    {
		        // The remaining milliseconds drive the fade; this local is separate from the
		        // fadeOutTime field. Alpha is remaining/4 and the text sits remaining/12 px lower,
		        // so 1000 ms gives alpha 250 and 83 px, and 400 ms gives 100 and 33 px. The text
		        // therefore rises as it fades. The early return also skips the position banner for
		        // that frame.
		        var fadeOutTime = fadeOutTextTimer.Waiter - Game.GameTime;
		        if (fadeOutTime <= 0)
		        {
		            fadeOutTextBanner.Enabled = false;
		            fadeOutTextTimer.Enabled = false;
		            return;
		        }
		        fadeOutTextBanner.Items.Clear();
		        fadeOutTextBanner.Items.Add(new TextElement(fadeOutText, new Point(screen_w / 2 + screen_w/30, screen_h / 3 + fadeOutTime/12), 0.6f, Color.FromArgb(fadeOutTime/4, textColor.R, textColor.G, textColor.B), GTA.UI.Font.ChaletComprimeCologne, Alignment.Center, true, true));
		        fadeOutTextBanner.Draw();
		    }
		    if (positionBanner.Enabled)
            {
			    // Drag shows "position/total", where total is raceLimit opponents plus the player.
			    if (race.type == Race.RaceType.Drag)
			    {
				    Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "shared", true);
				    Function.Call(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "shared");
				    Function.Call(Hash.DRAW_SPRITE, "shared", "bggradient_16x512", 0.916f, 0.957f, 0.13f, 0.036f, 90f, 255, 255, 255, 255);
				    positionBanner.Items.Clear();
				    positionBanner.Items.Add(new TextElement(GetPlayerCurrentPosition().ToString("") + "/" + (race.raceLimit + 1).ToString("") , new Point(Convert.ToInt32(screen_w * 0.95f), Convert.ToInt32(screen_h * 0.9405f)), 0.45f, Color.White, GTA.UI.Font.ChaletLondon, Alignment.Left, false, false));
				    positionBanner.Items.Add(new TextElement(scriptLanguage == 1 ? "POZYCJA" : "POSITION", new Point(Convert.ToInt32(screen_w * 0.91f), Convert.ToInt32(screen_h * 0.9495f)), 0.26f, Color.White, GTA.UI.Font.ChaletLondon, Alignment.Right, false, false));
				    positionBanner.Draw();
			    }
			    else if (race.type == Race.RaceType.Drift)
			    {
				    Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "shared", true);
				    Function.Call(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "shared");
				    Function.Call(Hash.DRAW_SPRITE, "shared", "bggradient_16x512", 0.885f, 0.82f, 0.145f, 0.035f, 90f, 255, 255, 255, 180);
				    Function.Call(Hash.DRAW_SPRITE, "shared", "bggradient_16x512", 0.885f, 0.86f, 0.145f, 0.035f, 90f, 255, 255, 255, 180);
				    Function.Call(Hash.DRAW_SPRITE, "shared", "bggradient_16x512", 0.885f, 0.9f, 0.145f, 0.035f, 90f, 255, 255, 255, 180);
				    Function.Call(Hash.DRAW_SPRITE, "shared", "bggradient_16x512", 0.885f, 0.94f, 0.145f, 0.035f, 90f, 255, 255, 255, 180);
				    positionBanner.Items.Clear();
				    positionBanner.Items.Add(new TextElement("x" + driftMultiplier.ToString("F2"), new Point(Convert.ToInt32(screen_w * 0.95f), Convert.ToInt32(screen_h * 0.805f)), 0.42f, Color.FromArgb(200, 255, 255, 255), GTA.UI.Font.ChaletLondon, Alignment.Right, false, false));
				    positionBanner.Items.Add(new TextElement(singleDriftScore.ToString(), new Point(Convert.ToInt32(screen_w * 0.95f), Convert.ToInt32(screen_h * 0.845f)), 0.42f, Color.FromArgb(200, 255, 255, 255), GTA.UI.Font.ChaletLondon, Alignment.Right, false, false));
				    positionBanner.Items.Add(new TextElement(driftScore.ToString(), new Point(Convert.ToInt32(screen_w * 0.95f), Convert.ToInt32(screen_h * 0.885f)), 0.42f, Color.FromArgb(200, 255, 255, 255), GTA.UI.Font.ChaletLondon, Alignment.Right, false, false));
				    positionBanner.Items.Add(new TextElement(driftScoreToBeat.ToString(), new Point(Convert.ToInt32(screen_w * 0.95f), Convert.ToInt32(screen_h * 0.925f)), 0.42f, Color.FromArgb(200, 255, 255, 255), GTA.UI.Font.ChaletLondon, Alignment.Right, false, false));
				    positionBanner.Items.Add(new TextElement(scriptLanguage == 1 ? "MNOŻNIK" : "MULTIPLIER", new Point(Convert.ToInt32(screen_w * 0.87f), Convert.ToInt32(screen_h * 0.8117f)), 0.26f, Color.FromArgb(200, 255, 255, 255), GTA.UI.Font.ChaletLondon, Alignment.Right, false, false));
				    positionBanner.Items.Add(new TextElement("DRIFT", new Point(Convert.ToInt32(screen_w * 0.87f), Convert.ToInt32(screen_h * 0.8517f)), 0.26f, Color.FromArgb(200, 255, 255, 255), GTA.UI.Font.ChaletLondon, Alignment.Right, false, false));
				    positionBanner.Items.Add(new TextElement(scriptLanguage == 1 ? "RAZEM" : "TOTAL", new Point(Convert.ToInt32(screen_w * 0.87f), Convert.ToInt32(screen_h * 0.8917f)), 0.26f, Color.FromArgb(200, 255, 255, 255), GTA.UI.Font.ChaletLondon, Alignment.Right, false, false));
				    positionBanner.Items.Add(new TextElement(scriptLanguage == 1 ? "DO POBICIA" : "TO BEAT", new Point(Convert.ToInt32(screen_w * 0.87f), Convert.ToInt32(screen_h * 0.9317f)), 0.26f, Color.FromArgb(200, 255, 255, 255), GTA.UI.Font.ChaletLondon, Alignment.Right, false, false));
				    positionBanner.Draw();
			    }
            }
		}
	    /// <summary>
	    /// The integer angle from 0 to 89 goes straight to Math.Sin and Math.Cos, which read it as
	    /// radians. The result lies distanceToPosition metres away horizontally, in a direction set
	    /// by that value, at the same height.
	    /// </summary>
	    public Vector3 GetCoordsInDistance(Vector3 startPosition, float distanceToPosition)
	    {
		    int angle = RND.Next(0, 90);
		    Vector3 positionToSpawn = new Vector3(startPosition.X + (distanceToPosition * (float) Math.Sin(angle)),
			    startPosition.Y + (distanceToPosition * (float) Math.Cos(angle)), startPosition.Z);
		    return positionToSpawn;
	    }
		/// <summary>
		/// Runs the resultsText state machine while resultsBanner is shown. Each countdown step
		/// waits for GameTime to pass raceCountdownTimer's Waiter, and Reset moves the timer on;
		/// "1" becomes "go!" and disables it. A loss not yet handled (raceFinished false) runs its
		/// sequence two seconds after the Waiter. In any other state the banner is simply hidden at
		/// that point.
		/// </summary>
		private void ShowResults()
		{
			if (resultsBanner.Enabled)
			{
				if (Game.GameTime > raceCountdownTimer.Waiter && resultsText == "3")
				{
					raceCountdownTimer.Reset();
					resultsText = "2";
					Function.Call((Hash)0xCADA5A0D0702381E, "321", "Car_Club_Races_Pursuit_Series_Sounds");
				}
				else if (Game.GameTime > raceCountdownTimer.Waiter && resultsText == "2")
				{
					raceCountdownTimer.Reset();
					resultsText = "1";
					Function.Call((Hash)0xCADA5A0D0702381E, "321", "Car_Club_Races_Pursuit_Series_Sounds");
				}
				else if (Game.GameTime > raceCountdownTimer.Waiter && resultsText == "1")
				{
					raceCountdownTimer.Enabled = false;
					resultsText = "go!";
					Function.Call((Hash)0xCADA5A0D0702381E, "Go", "Car_Club_Races_Pursuit_Series_Sounds");
				}
                else if (Game.GameTime > raceCountdownTimer.Waiter + 2000 && resultsText == "you lost" && !raceFinished)
				{
					Screen.FadeOut(600);
					Script.Wait(600);
					if (race.type == Race.RaceType.Drag)
					{
						// Drag loss: the player's car is moved to the start and a new armed ped
						// takes it and drives away. The player is left 5 m to its left, facing it,
						// and the car ends up locked and no longer persistent.
						playerPed.LastVehicle.Position = race.startPoint;
						playerPed.LastVehicle.Heading = race.heading;
						playerPed.Position = race.startPoint.Around(10f);
						Ped pedToDrive = playerPed.LastVehicle.CreateRandomPedOnSeat(VehicleSeat.Driver);
						pedToDrive.CanBeDraggedOutOfVehicle = false;
						pedToDrive.Weapons.Give(WeaponHash.Pistol, 24, false, true);
						playerPed.Position = playerPed.LastVehicle.Position + playerPed.LastVehicle.RightVector * (-5);
						playerPed.Heading = GetBestHeading(playerPed, playerPed.LastVehicle.Position);
						Function.Call((Hash)0xAC253D7842768F48, 2);
						Script.Wait(10);
						Function.Call((Hash)0xB4EC2312F4E5B1F1, 0);
						Script.Wait(500);
						Screen.FadeIn(600);
						Script.Wait(500);
						pedToDrive.Task.CruiseWithVehicle(playerPed.LastVehicle, 20f, VehicleDrivingFlags.None);
						pedToDrive.IsPersistent = false;
						playerPed.LastVehicle.LockStatus = VehicleLockStatus.CannotBeTriedToEnter;
						playerPed.LastVehicle.IsPersistent = false;
					}
					else if (race.type == Race.RaceType.Drift)
					{
						// Drift loss: the player's car is parked 4.5 m ahead of vehicle 0, locked
						// and released. The other scenario vehicles are unfrozen and left open to
						// break into, except VEM.missionTargetVehicle.
						playerPed.LastVehicle.Position = VEM.missionScenarioVehicles[0].FrontPosition + VEM.missionScenarioVehicles[0].ForwardVector * 4.5f;
						playerPed.LastVehicle.Heading = GetBestHeading(playerPed.LastVehicle, VEM.missionScenarioVehicles[0].FrontPosition + VEM.missionScenarioVehicles[0].ForwardVector * 4.5f + VEM.missionScenarioVehicles[0].RightVector * 10);
						playerPed.Position = playerPed.LastVehicle.RightPosition + playerPed.LastVehicle.RightVector * -3.5f;
						playerPed.LastVehicle.LockStatus = VehicleLockStatus.CannotBeTriedToEnter;
						playerPed.LastVehicle.IsPersistent = false;
						for (int p = 0; p < VEM.missionScenarioVehicles.Length; p++)
						{
							if (VEM.missionScenarioVehicles[p] == null || !VEM.missionScenarioVehicles[p].Exists()) continue;
							
							VEM.missionScenarioVehicles[p].IsEngineRunning = true;
						    VEM.missionScenarioVehicles[p].IsPositionFrozen = false;
							if (VEM.missionScenarioVehicles[p] != VEM.missionTargetVehicle) VEM.missionScenarioVehicles[p].LockStatus = VehicleLockStatus.CanBeBrokenInto;
						}
						playerPed.Heading = GetBestHeading(playerPed, playerPed.LastVehicle.Position);
						Function.Call((Hash)0xAC253D7842768F48, 2);
						Script.Wait(10);
						Function.Call((Hash)0xB4EC2312F4E5B1F1, 0);
						Script.Wait(400);
						Screen.FadeIn(600);
						Script.Wait(600);
					}
					Notification.PostMessageText(VEM.GetStringToLanguage(36), new GTA.Graphics.TextureAsset("CHAR_JIMMY_BOSTON", "CHAR_JIMMY_BOSTON"), false, (FeedTextIcon)0, "Vlad", scriptLanguage == 1 ? "Frajer" : "Loser");
					// Marks the loss as handled so this branch runs only once, and sets
					// VEM.raceLost, which the drag post-race block in RaceManager checks.
					raceFinished = true;
					VEM.raceLost = true;
					raceCountdownTimer.Enabled = false;
					resultsText = "";
					resultsBanner.Enabled = false;
				}
				else if (Game.GameTime > raceCountdownTimer.Waiter + 2000)
				{
					raceCountdownTimer.Enabled = false;
					resultsBanner.Enabled = false;
				}
			}
		}
	    /// <summary>
	    /// Counts the player as 1, plus one for each opponent nearer to its own lane finish than
	    /// the player is to checkpoints[nextPlayerCheckpoint]. With the player 100 m away and
	    /// opponents at 80, 120 and 90 m, the result is 3. Outside a running race it returns 1.
	    /// </summary>
	    private int GetPlayerCurrentPosition()
	    {
		    int playerPosition = 1;
		    if (race != null && VEM.raceInProgress)
		    {
			    for (int i = 0; i < race.raceLimit; i++)
			    {
				    if(World.GetDistance(VEM.missionScenarioPeds[i].Position, opponentsDragFinishLine[i]) < World.GetDistance(playerPed.Position, checkpoints[nextPlayerCheckpoint].position)) playerPosition++;
			    }
		    }
		    return playerPosition;
	    }
		/// <summary>
		/// Cleanup when the script is aborted: fades the screen back in, hides the position banner,
		/// and deletes every blip and marker the script may still hold, including all four opponent
		/// slots.
		/// </summary>
		private void OnAbort(object sender, EventArgs e)
		{
			if (Screen.IsFadedOut) Screen.FadeIn(700);
			positionBanner.Enabled = false;
			for (int i = 0; i < checkpoinsBlips.Length; i++)
			{
				if (checkpoinsBlips[i] != null && checkpoinsBlips[i].Exists()) checkpoinsBlips[i].Delete();
			}
			for (int i = 0; i < checkpointMarker.Length; i++)
			{
				if (checkpointMarker[i] != null && checkpointMarker[i].Exists()) checkpointMarker[i].Delete();
			}
			if (checkpointFadeOut != null && checkpointFadeOut.Exists()) checkpointFadeOut.Delete();
			for (int i = 0; i < 4; i++)
			{
				if (enemyBlips[i] != null && enemyBlips[i].Exists()) enemyBlips[i].Delete();
			}
			Function.Call((Hash)0x67EEDEA1B9BAFD94);
			Function.Call((Hash)0x3DDA37128DD1ACA8, false);
		}
	}
}
