/*
 * Holds the shared state of a vehicle delivery mission: the chosen location and plate, pools of
 * spawned peds and vehicles, race flags and debug switches. It also turns the in-game clock into
 * one minute count, and handles the script's abort event by removing blips, whiteboards, lights,
 * photo pins and the board camera, then releasing their models.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;


namespace VehicleMission
{
	public partial class VEM : Script
	{
		private static System.Random RND = new Random();

        public enum DeliveryStage { LookingForCar, DrivingTodropoffLocation, WalkingAway }

        private static readonly Color BoardPhotoFrameColor = Color.FromArgb(240, 198, 198, 194);

		public static Location missionLocation = null;
		public static string missionTargetVehiclePlate = null;

		/// <summary>
		/// Fixed pools: a mission holds at most 20 scenario peds and 4 vehicles.
		/// </summary>
		public static Ped[]     missionScenarioPeds = new GTA.Ped[20];
		public static Vehicle[] missionScenarioVehicles = new Vehicle[4]; // max vehicles per mission = 4

		public static bool raceInProgress = false;
		public static bool canStartRace = false;
		public static bool raceLost = false;

        private long GetTotalInGameMinutes()
        {
            int year = Function.Call<int>(GTA.Native.Hash.GET_CLOCK_YEAR);
            int month = Function.Call<int>(GTA.Native.Hash.GET_CLOCK_MONTH);
            int day = Function.Call<int>(GTA.Native.Hash.GET_CLOCK_DAY_OF_MONTH);
            int hours = Function.Call<int>(GTA.Native.Hash.GET_CLOCK_HOURS);
            int minutes = Function.Call<int>(GTA.Native.Hash.GET_CLOCK_MINUTES);

            // Months count as 32 days and years as 384, so the value orders clock times rather
            // than matching calendar dates; for example, 10:30 on day 5 of month 2 in 2013 gives
            // 773061 days, then 773061 × 1440 + 630 = 1113208470 minutes.
            long totalDays = year * 384L + month * 32L + day;
            long totalMinutes = totalDays * 1440L + hours * 60L + minutes;
            return totalMinutes;
        }


        void OnAbort(object sender, EventArgs e)
        {
            UI_Debug.Enabled = false;

            // Only slot 0 is tested here; inside the loop each blip is still checked for null and
            // existence before it is deleted.
            if (locationsBlips[0] != null)
            {
                for (int i = 0; i < Locations.LocationList.Count; i++)
                {
                    if (locationsBlips[i] != null)
                    {
                        if (locationsBlips[i].Exists())
                            locationsBlips[i].Delete();
                    }
                }
            }

            EndMission();

			if (doorBlip != null)
			{
				doorBlip.Delete();
				doorBlip2.Delete();
				doorBlip3.Delete();
				doorBlip4.Delete();
			}

			if (dropoffLocationBlip != null)
				dropoffLocationBlip.Delete();
			if (helpVehicleBlip != null)
				helpVehicleBlip.Delete();
			if (driveLocBlip != null)
				driveLocBlip.Delete();

            for (int index = 0; index < 4; index++)
            {
                if (whiteboards[index] != null && whiteboards[index].Exists())
                    whiteboards[index].Delete();

                if (boardLights[index] != null && boardLights[index].Exists())
                    boardLights[index].Delete();
            }

            ClearAllBoardPhotoPins();

            // Pin models are released only after ClearAllBoardPhotoPins has removed the pins.
            for (int index = 0; index < boardPhotoPinModels.Length; index++)
                boardPhotoPinModels[index].MarkAsNoLongerNeeded();

            boardLightModel.MarkAsNoLongerNeeded();

            if (boardCamera != null)
            {
                // Rendering stops only when this camera is the active one, so another script
                // camera is left running.
                if (ScriptCameraDirector.RenderingCam == boardCamera)
                    ScriptCameraDirector.StopRendering(true);

                boardCamera.Delete();
            }

            // Control and visibility are restored last, after the board camera is released.
            Game.Player.SetControlState(true);
            Game.Player.Character.IsVisible = true;
        }

		public static bool debugMode = false;
		public static bool dlcVehicles = false;
	}
}
