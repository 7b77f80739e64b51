/*
 * Runs the vehicle-delivery script: the constructor subscribes the Tick, KeyDown and Aborted
 * handlers, reads settings through Start, prepares the wanted-car list, blips and contact, and
 * OnTick then runs a fixed sequence of per-frame checks. The many fields are state shared by those
 * checks, covering contacts and delivery counts, the six-slot wanted list, four garages with their
 * blips and markers, mission and pursuit state, cooldowns, and whiteboards with pinned photos and
 * lights. The remaining methods drop the mission's equipment blip and tow vehicles once the player
 * gets in the right vehicle, and freeze the view on a scripted camera while a screen region is
 * saved as a PNG.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Control = GTA.Control;
using System.Drawing.Imaging;

namespace VehicleMission
{
    public partial class VEM : Script
    {
        /// <summary>
        /// Debug overlay panel; Start creates it disabled, 520 by 190 pixels, on a semi-transparent
        /// black background.
        /// </summary>
        ContainerElement UI_Debug;
        /// <summary>
        /// OnTick calls iFruit.Update() with no null check, so this must be assigned before the
        /// first tick runs.
        /// </summary>
        iFruitAddon2.CustomiFruit iFruit = null;

        /// <summary>
        /// The constructor sets its decimal separator to a dot, which gives a fixed,
        /// culture-independent format for numbers written or parsed with it.
        /// </summary>
        NumberFormatInfo dot = new NumberFormatInfo();

        // Języki
        private static int scriptLanguage;

        // --- Contacts ---
        Ped playerPed;
        string currentCharacterName;
        /// <summary>
        /// The three contact flags are read from the "Contacts" section with a default of false,
        /// one per playable character.
        /// </summary>
        bool contactCreatedFranklin;
        bool contactCreatedMichael;
        bool contactCreatedTrevor;
        /// <summary>
        /// Per-character delivery counters, read from the "Data" section with a default of 0.
        /// </summary>
        int deliveriesCompletedMichael;
        int deliveriesCompletedFranklin;
        int deliveriesCompletedTrevor;

        /// <summary>
        /// Parallel to wallScaleformNames: slot i holds the scaleform for name i, ten slots in each
        /// array.
        /// </summary>
        Scaleform[] wallScaleforms = new Scaleform[10];
        string[] wallScaleformNames = {
            "player_name_01","player_name_02","player_name_03","player_name_04","player_name_05",
            "player_name_06","player_name_07","player_name_08","player_name_09","player_name_10"
        };
        /// <summary>
        /// Starts empty, so the first comparison against any non-empty wall text state differs from
        /// it.
        /// </summary>
        string currentWallTextState = "";

        // --- Jeremy's Missions ---
        Vehicle wantedCarEntity;
        /// <summary>
        /// The wanted list holds 6 cars. The arrays maxRewards and rewardPercentages are parallel to it,
        /// one entry per list slot.
        /// </summary>
        Car[] wantedCars = new Car[6];
        int wantedCarIndex;
        /// <summary>
        /// The constructor sets this to LookingForCar before the wanted list is loaded and filled.
        /// </summary>
        DeliveryStage MinigameStage;
        bool isPlayerInWantedCar = false;
        bool isVehicleDelivered = false;
        bool isWantedCarMessageSeen = false;
        float specialDeliveryBonus = 0f;
        int[] maxRewards = new int[6];
        int[] rewardPercentages = new int[6];
        /// <summary>
        /// Start reads both bounds and lowers the minimum to the maximum when it is higher, e.g.
        /// min 25 and max 20 become 20 and 20.
        /// </summary>
        int maximumRewardPercentage;
        int minimumRewardPercentage;
        const int findWantedInterval = 1;

        /// <summary>
        /// Wanted cars cached for the zone named in cachedZoneNameVEM; null until first filled.
        /// </summary>
        List<Car> cachedVehiclesByZoneVEM = null;
        string cachedZoneNameVEM = "";
        /// <summary>
        /// Both drop-off vectors start at the origin.
        /// </summary>
        Vector3 dropoffLocation = new Vector3(0f, 0f, 0f);
        Vector3 currentDropoffLocation = new Vector3(0f, 0f, 0f);
        Blip doorBlip;
        Blip doorBlip2;
        Blip doorBlip3;
        Blip doorBlip4;
        Blip dropoffLocationBlip;
        bool garageClear;
        long nextFindWantedTime = 0;
        /// <summary>
        /// Starts at 1, while the four garage and marker vectors below are numbered 1 to 4.
        /// </summary>
        int currentDropoffLocationIndex = 1;
        int walkAwayDistance = 8;
        float garageNotificationDistance = 14f;
        float garageWarningDistance = 15f;

        /// <summary>
        /// Four garage positions, each paired with the drop-off marker of the same number below,
        /// which sits about a metre lower.
        /// </summary>
        Vector3 garageLocation1 = new Vector3(516.55f, 169.23f, 99.37f);
        Vector3 garageLocation2 = new Vector3(945.9f, -1697.1f, 29.25006f);
        Vector3 garageLocation3 = new Vector3(258.6733f, 2589.273f, 44.954f);
        Vector3 garageLocation4 = new Vector3(-1360.1f, -757.478f, 22.5f);

        Vector3 dropOffMarkerLocation = new Vector3(517.72f, 168.63f, 98.24f);
        Vector3 dropOffMarkerLocation2 = new Vector3(947.0751f, -1697.836f, 28.95f);
        Vector3 dropOffMarkerLocation3 = new Vector3(258.45f, 2590.522f, 43.85f);
        Vector3 dropOffMarkerLocation4 = new Vector3(-1358.97f, -756.568f, 21.2f);

        int nextGarageCleanupTime = 0;
        bool garageDoorsLocked = true;

        /// <summary>
        /// Prop models listed by name; Model converts each string implicitly.
        /// </summary>
        Model[] modelsToClear = {
            "prop_rub_tyre_02","prop_dumpster_01a","prop_dumpster_02a",
            "prop_dumpster_02b","prop_dumpster_3a","prop_dumpster_4a",
            "prop_dumpster_4b","prop_rub_boxpile_09","prop_rub_boxpile_06"
        };

        /// <summary>
        /// Default of 10, replaced in Start by the ini value when one is present.
        /// </summary>
        int deliveriesToUnlockMissions = 10;

        /// <summary>
        /// Fixed room for 500 location blips.
        /// </summary>
        Blip[] locationsBlips = new Blip[500];
        public List<Model> pedModels = new List<Model>()
        {
            "cs_chengsr", "cs_jimmydisanto", "cs_joeminuteman", "cs_stretch", "cs_taocheng", "csb_agent",
            "csb_car3guy2", "csb_car3guy1", "csb_chin_goon", "csb_hao", "csb_brucie2", "g_f_y_vagos_01",
            "g_m_y_korean_01", "g_m_y_mexgoon_01", "g_m_y_mexgoon_02", "s_f_y_clubbar_01", "s_m_m_autoshop_01",
            "s_m_y_dealer_01", "ig_claypain",
            
            "a_f_m_soucent_01","a_f_y_bevhills_01","a_f_y_bevhills_02","a_f_y_bevhills_03","a_f_y_hipster_01",
            "a_f_y_hipster_02","a_f_y_hipster_04","a_f_y_vinewood_02",
            "a_m_m_beach_01","a_m_m_afriamer_01","a_m_m_bevhills_01","a_m_m_bevhills_02",
            "a_m_m_genfat_01","a_m_m_malibu_01","a_m_m_mexcntry_01","a_m_m_og_boss_01",
            "a_m_m_soucent_01","a_m_m_soucent_03","a_m_m_stlat_02","a_m_m_soucent_04",
            "a_m_y_beach_03","a_m_y_beachvesp_01","a_m_y_beachvesp_02","a_m_y_bevhills_01","a_m_y_bevhills_02",
            "a_m_y_eastsa_02","a_m_y_ktown_02","a_m_y_latino_01","a_m_y_polynesian_01","a_m_y_soucent_02",
            "a_m_y_soucent_03","a_m_y_soucent_03","a_m_y_stlat_01","a_m_y_vinewood_03","a_m_m_mlcrisis_01",
            "a_m_y_gencaspat_01"
        };

        /// <summary>
        /// Public static, so code outside this instance can read and change the current mission
        /// state.
        /// </summary>
        public static bool missionActive = false;
        public static bool missionScenarioStarted = false;
        public static Vehicle missionTargetVehicle;

        bool missionsEnabled;
        bool canStartMission;
        string missionStartCharacter;
        bool missionTargetFound = false;
        bool missionTargetConfirmed = false;
        bool parkingPoliceRolled = false;
        bool missionTargetParked = false;
        Vector3 driveScenarioLocation = new Vector3(0f, 0f, 0f);
        public static Blip missionBlip;
        Blip missionTargetBlip;
        Blip missionDestinationBlip;
        Blip misionZoneBlip;
        Blip driveLocBlip;
        Vehicle vladFlatbed;
        Vehicle vladTowTruck;
        Vehicle vladTowTruck2;
        Blip vladEquipmentBlip;
        /// <summary>
        /// Created in Start and set Neutral toward the COP group in both directions.
        /// </summary>
        public static RelationshipGroup PedRelatioshipGroup;
        long nextRepositionTime = 0;
        int nextProtectCombatRefreshTime = 0;
        int protectCalmDownUntil = 0;
        /// <summary>
        /// One next-action time per guard, twenty slots.
        /// </summary>
        readonly int[] protectGuardNextActionTime = new int[20];
        int warningLevel = 0;
        bool playerAsTarget;
        bool pursuitSpawned = false;
        List<Ped> pursuitPeds = new List<Ped>();
        Vehicle pursuitVehicle;
        bool needsRespray = false;
        bool impoundAlarmTriggered = false;
        bool policePacified = false;
        VehicleColor originalCarColor;
        Vehicle[] allVehicles;
        bool nearbyVehicleNotification;
        Vehicle helpVehicle;
        Blip helpVehicleBlip;
        bool spawnListVehicles;
        int helpFrequency;
        /// <summary>
        /// Static and read from the DeliveryCooldownInGameHours setting family, default 3.
        /// </summary>
        static int deliveryCoolDown;
        /// <summary>
        /// Read from the MissionCooldownInGameMinutes setting family, default 150.
        /// </summary>
        int missionCoolDown;
        long nextHelperTime = 0;
        List<Vehicle> foundVehicleList = new List<Vehicle>();
        List<int> foundVehicleNotificationIndex = new List<int>();
        float nearbyVehicleSearchRadius = 50f;
        int timeCounter = 0;
        /// <summary>
        /// Parallel four-entry arrays: a flag and an end game time for each of four cooldown slots.
        /// </summary>
        bool[] deliveryCoolDownActive = new bool[4];
        long[] coolDownEndGameTime = new long[4];
        long nextMissionAvailableTime = 0;
        long nextAskForMissionTime = 0;
        int newVehicles = 0;

        int savedLocationCount = 0;
        long nextParkingCheckTime = 0;

        /// <summary>
        /// Texture dictionary requested once in Start; the request is asynchronous, so the textures
        /// may not be ready on the first frames.
        /// </summary>
        private const string BoardTextureDictName = "lgm_dlc_lts_creator";
        private const int BoardTextureMarkerType = 43;
        private const string BoardLightModelName = "prop_oldlight_01b";

        /// <summary>
        /// Four whiteboards; boardLocations, boardRotations and wallRotations hold one entry per
        /// board at the same index.
        /// </summary>
        Prop[] whiteboards = new Prop[4];
        bool whiteboardsSpawned = false;
        Vector3[] boardLocations = {
            new Vector3(520.6885f, 173.5619f, 100.3f),
            new Vector3(946.7957f, -1701.199f, 30.65f),
            new Vector3(255.3778f, 2593.694f, 45.6f),
            new Vector3(-1361.025f, -753.6602f, 22.71f)
        };
        Vector3[] boardRotations = {
            new Vector3(0f, 0f, 340.0025f),
            new Vector3(0f, 0f, 174.9983f),
            new Vector3(0f, 0f, 100.0014f),
            new Vector3(0f, 0f, 37.00087f)
        };
        /// <summary>
        /// Headings above 360 wrap around, so 380.0049 points the same way as 20.0049.
        /// </summary>
        Vector3[] wallRotations = {
            new Vector3(0f, 0f, 380.0049f),
            new Vector3(0f, 0f, -174.7986f),
            new Vector3(0f, 0f, 259.9992f),
            new Vector3(0f, 0f, 323.0021f)
        };

        // Mapa obrazów: model name -> ścieżka pliku
        Dictionary<string, string> vehicleImagePaths = new Dictionary<string, string>();
        /// <summary>
        /// Set while the player inspects a board; boardCamera and boardPhotoCaptureCamera start
        /// null and are created when needed.
        /// </summary>
        bool isInspectingBoard = false;
        Camera boardCamera = null;
        Camera boardPhotoCaptureCamera = null;
        Vector3 textLocalOffset = new Vector3(-0.2287f, -0.0045f, 0.7298999f);
        float textRotationOffsetZ = -0.1999999f;
        float nameColumnCenter = 0.8f;
        float textForwardFromBoard = 0.005f;
        float priceColumnOffset = 1.7f;
        float priceColumnOffsetNoPhotos = 2.00f;
        float boardPhotoExtraRightOffset = 0.48f;
        float boardPhotoDownOffset = 0.035f;
        /// <summary>
        /// Cache of board texture names, keyed by string.
        /// </summary>
        readonly Dictionary<string, string> boardTextureNameCache = new Dictionary<string, string>();
        float boardPhotoFrameForward = 0.005f;
        float boardPhotoTextureForward = 0.0f;
        Vector3 boardPhotoTextureLocalOffset = new Vector3(0f, 0.008f, 0f);
        Vector3 boardPhotoTextureRotationOffset = new Vector3(0f, 0f, 0f);
        int boardPhotoTextureMarkerRotationOrder = 2;
        Vector3 boardPhotoMarkerBoardRotationOffset = new Vector3(90f, 0f, 0f);
        /// <summary>
        /// Three pin models; boardPhotoPinModelIndices stores an index into this array.
        /// </summary>
        readonly Model[] boardPhotoPinModels = {
            new Model("prop_ld_planning_pin_01"),
            new Model("prop_ld_planning_pin_02"),
            new Model("prop_ld_planning_pin_03")
        };
        /// <summary>
        /// Per-pin arrays indexed [board, photo]: four boards with five photo slots each.
        /// </summary>
        readonly Prop[,] boardPhotoPins = new Prop[4, 5];
        readonly int[,] boardPhotoPinModelIndices = new int[4, 5];
        readonly float[,] boardPhotoPinDownOffsets = new float[4, 5];
        readonly float[,] boardPhotoPinHorizontalOffsets = new float[4, 5];
        readonly float[,] boardPhotoTiltAngles = new float[4, 5];
        bool boardPhotoPinsSpawned = false;
        float boardPhotoPinForwardOffset = -0.001f;
        /// <summary>
        /// Min and max pairs bounding each pin's down offset, horizontal offset and photo tilt in
        /// degrees.
        /// </summary>
        float boardPhotoPinDownOffsetMin = 0.014f;
        float boardPhotoPinDownOffsetMax = 0.016f;
        float boardPhotoPinHorizontalOffsetMin = -0.015f;
        float boardPhotoPinHorizontalOffsetMax = 0.015f;
        float boardPhotoTiltAngleMin = -2.0f;
        float boardPhotoTiltAngleMax = 2.0f;
        float boardPhotoPinBoardForwardSign = -1f;
        Vector3 boardPhotoPinBaseRotationOffset = new Vector3(0f, 0f, 0f);
        Vector3 boardPhotoPinRotationOffset = new Vector3(0f, 0f, 0f);
        Vector3 boardPhotoTextureMarkerScale = new Vector3(0.22f, 0.1683f, 0.00010f);
        bool boardPhotoPolyFrameEnabled = true;
        float boardPhotoFrameBorderMain = 0.0055f;
        float boardPhotoFrameBorderBottom = 0.0250f;
        float boardPhotoFrameOverlap = 0.0035f;
        bool boardPhotosAvailable = true;
        float boardPhotoRowSpacing = 0.33f;
        bool boardPhotoCapturing = false;
        /// <summary>
        /// Pixel shifts used by GetCaptureAreaRect: X moves the capture area left and Y moves it
        /// down from the centre.
        /// </summary>
        int boardPhotoCaptureOffsetX = 55;
        int boardPhotoCaptureOffsetY = 200;
        string boardFontName = "$Font2";
        readonly Model boardLightModel = new Model(BoardLightModelName);
        readonly Prop[] boardLights = new Prop[4];
        bool boardLightsSpawned = false;
        int nextBoardLightRespawnCheckTime = 0;
        float boardLightVerticalOffset = 1.85f;
        float boardLightForwardOffset = 0.05f;
        Vector3 boardLightRotationOffset = new Vector3(0f, 0f, 270f);

        // ===================================================================
        // KONSTRUKTOR
        // ===================================================================
        public VEM()
        {
            // Handlers are attached first, but Tick and KeyDown only fire after the constructor
            // returns, so the setup below is complete by the first tick.
            Tick += OnTick;
            KeyDown += OnKeyDown;
            Aborted += OnAbort;

            // Start runs first so the ini values and relationship group are set before the list
            // and blip setup that follows.
            Start();
            LoadAddonVehicles();
            MinigameStage = DeliveryStage.LookingForCar;
            LoadWantedCarList();
            FillWantedCarList();
            GenerateBlip();
            DrawContact();

            dot.NumberDecimalSeparator = ".";
            // Cached here, but OnTick reassigns it every frame because the player character
            // changes on a character switch.
            playerPed = Game.Player.Character;
        }

        private void Start()
        {
            UI_Debug = new ContainerElement(new PointF(0, 0), new SizeF(520, 190), Color.FromArgb(180, 0, 0, 0)) { Enabled = false };

            // Values come from the script's ini file through Settings; a missing key yields the
            // given default.
            contactCreatedMichael = Settings.GetValue<bool>("Contacts", "contactCreatedMichael", false);
            contactCreatedFranklin = Settings.GetValue<bool>("Contacts", "contactCreatedFranklin", false);
            contactCreatedTrevor = Settings.GetValue<bool>("Contacts", "contactCreatedTrevor", false);
            deliveriesCompletedMichael = Settings.GetValue<int>("Data", "deliveriesCompletedMichael", 0);
            deliveriesCompletedFranklin = Settings.GetValue<int>("Data", "deliveriesCompletedFranklin", 0);
            deliveriesCompletedTrevor = Settings.GetValue<int>("Data", "deliveriesCompletedTrevor", 0);

            // The nested calls form a fallback chain: the inner key is read first and becomes the
            // default of the outer one, so the outer key wins when present, e.g. only
            // missionCoolDown=90 gives 90 and no key at all gives 150.
            missionsEnabled = Settings.GetValue<bool>("Settings", "Missions",
                Settings.GetValue<bool>("Settings", "missions", true));
            deliveriesToUnlockMissions = Settings.GetValue<int>("Settings", "DeliveriesToUnlockMissions",
                Settings.GetValue<int>("Settings", "deliveriesToUnlockMissions", 10));
            missionCoolDown = Settings.GetValue<int>("Settings", "MissionCooldownInGameMinutes",
                Settings.GetValue<int>("Settings", "MissionCoolDown",
                    Settings.GetValue<int>("Settings", "missionCoolDown", 150)));
            dlcVehicles = Settings.GetValue<bool>("Settings", "DlcVehiclesOnList", false);
            nearbyVehicleNotification = Settings.GetValue<bool>("Settings", "ShowNearbyWantedVehicleNotifications",
                Settings.GetValue<bool>("Settings", "NearbyVehicleNotification",
                    Settings.GetValue<bool>("Settings", "nearbyVehicleNotification", false)));
            maximumRewardPercentage = Settings.GetValue<int>("Settings", "maximumRewardPercentage", 20);
            minimumRewardPercentage = Settings.GetValue<int>("Settings", "minimumRewardPercentage", 15);
            spawnListVehicles = Settings.GetValue<bool>("Settings", "SpawnVehiclesFromWantedList",
                Settings.GetValue<bool>("Settings", "SpawnVehiclesFromList", false));
            helpFrequency = Settings.GetValue<int>("Settings", "WantedListSpawnIntervalSeconds",
                Settings.GetValue<int>("Settings", "SpawnVehiclesFromListFreq",
                    Settings.GetValue<int>("Settings", "spawnVehiclesFromListFreq", 25)));
            deliveryCoolDown = Settings.GetValue<int>("Settings", "DeliveryCooldownInGameHours",
                Settings.GetValue<int>("Settings", "DeliveryCoolDown",
                    Settings.GetValue<int>("Settings", "deliveryCoolDown", 3)));

            // Keeps the reward range valid, so a later draw between the bounds never has the
            // minimum above the maximum.
            if (minimumRewardPercentage > maximumRewardPercentage)
                minimumRewardPercentage = maximumRewardPercentage;

            PedRelatioshipGroup = World.AddRelationshipGroup("PEDGROUP");
            // The game's COP relationship group is addressed by the hash of its name.
            int copGroupHash = (int)StringHash.AtStringHash("COP", 0u);
            // Set in both directions because each relationship between two groups is one-way.
            Function.Call(Hash.SET_RELATIONSHIP_BETWEEN_GROUPS, (int)Relationship.Neutral, PedRelatioshipGroup.Hash, copGroupHash);
            Function.Call(Hash.SET_RELATIONSHIP_BETWEEN_GROUPS, (int)Relationship.Neutral, copGroupHash, PedRelatioshipGroup.Hash);

            scriptLanguage = Game.Language == Language.Polish ? 1 : 0;

            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, BoardTextureDictName, true);
        }

        private void OnTick(object sender, EventArgs e)
        {
            playerPed = Game.Player.Character;

            // Spawned on the first tick, not in the constructor; the flag is set after the call,
            // so spawning is tried only once.
            if (!whiteboardsSpawned)
            {
                SpawnWhiteboards();
                whiteboardsSpawned = true;
            }

            // When the game's own mission starts during this script's mission, EndMission runs and
            // the return skips every other check for that frame.
            if (missionActive && Game.IsMissionActive)
            {
                EndMission();
                return;
            }

            // The per-frame checks run in this fixed order each tick, so a state change made by
            // one call is already visible to the calls after it.
            CheckBoardInspection();
            CheckRewards();
            CheckIfPlayerIsDead();
            CheckIfPlayerIsInWantedCar();
            CheckIfPlayerFoundTargetCar();
            CheckIfPlayerIsAtDropoffLocation();
            CheckIfPlayerHasLeftWarehouse();
            CheckIfCanStartScenario();
            DrawUI();
            ManageGarageBlips();
            DrawBoardLights();
            DrawBoardPhotoTextures3D();
            DrawWantedListOnWalls3D();
            CheckIfCanDrawMarker();
            iFruit.Update();
            GetCharacterName();
            ClearGarage();
            ManageGarageDoors();
            CheckDropOffLocation();
            FindWantedVehicles();
            CheckMission();
            RestartPedsSequences();
            PlaceVehicleOnParkingPlace();
            FindHelper();
            HelpMessages();
            CoolDownTimers();
            CheckEquipmentBlipRemoval();

            // Context pressed while a race can start: canStartRace is cleared so one press starts
            // it once, and the static RaceScenario.raceStarted flag is raised.
            if (Game.IsControlJustPressed(Control.Context) && canStartRace)
            {
                if (debugMode)
                    Notification.PostTicker("Próba startu wyścigu...", false, false);
                canStartRace = false;
                RaceScenario.raceStarted = true;
            }
        }

        /// <summary>
        /// Does nothing unless the player is in a vehicle, so currentVehicle below is not null.
        /// </summary>
        private void CheckEquipmentBlipRemoval()
        {
            if (!playerPed.IsInVehicle())
                return;

            Vehicle currentVehicle = playerPed.CurrentVehicle;

            // The equipment blip is deleted when the player enters one of the three spawned tow
            // vehicles, any vehicle of a flatbed or tow-truck model, or the mission target.
            if (vladEquipmentBlip != null && vladEquipmentBlip.Exists())
            {
                bool isEquipmentVehicle = currentVehicle == vladFlatbed
                    || currentVehicle == vladTowTruck
                    || currentVehicle == vladTowTruck2;
                // Checks the model rather than the instance, so any flatbed or tow truck matches,
                // not only the spawned ones.
                bool isTowModel = currentVehicle.Model == VehicleHash.Flatbed
                    || currentVehicle.Model == VehicleHash.TowTruck
                    || currentVehicle.Model == VehicleHash.TowTruck2;

                if (isEquipmentVehicle || isTowModel || currentVehicle == missionTargetVehicle)
                    vladEquipmentBlip.Delete();
            }

            // Entering the target releases the spawned equipment vehicles to the game's cleanup;
            // the IsPersistent check makes this happen once per vehicle.
            if (currentVehicle == missionTargetVehicle)
            {
                if (vladFlatbed != null && vladFlatbed.Exists() && vladFlatbed.IsPersistent)
                {
                    vladFlatbed.IsPersistent = false;
                    vladFlatbed.MarkAsNoLongerNeeded();
                }
                if (vladTowTruck != null && vladTowTruck.Exists() && vladTowTruck.IsPersistent)
                {
                    vladTowTruck.IsPersistent = false;
                    vladTowTruck.MarkAsNoLongerNeeded();
                }
                if (vladTowTruck2 != null && vladTowTruck2.Exists() && vladTowTruck2.IsPersistent)
                {
                    vladTowTruck2.IsPersistent = false;
                    vladTowTruck2.MarkAsNoLongerNeeded();
                }
            }
        }

        private void CaptureMyScreenToFolder(string folder, string displayName)
        {
            // Bounds come from the first screen in Screen.AllScreens.
            Rectangle screenBounds = System.Windows.Forms.Screen.AllScreens[0].Bounds;
            Rectangle captureArea = GetCaptureAreaRect(screenBounds.Width, screenBounds.Height);

            Bitmap bitmap = new Bitmap(captureArea.Width, captureArea.Height, PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(bitmap);
            // Copies from screen coordinates at the capture area's corner into the bitmap's
            // top-left corner.
            graphics.CopyFromScreen(captureArea.X, captureArea.Y, 0, 0, captureArea.Size);
            // The file is named after the uppercased display name, e.g. "Banshee" is saved as
            // BANSHEE.png in the given folder.
            bitmap.Save(Path.Combine(folder, displayName.ToUpper() + ".png"), ImageFormat.Png);
            graphics.Dispose();
            bitmap.Dispose();
        }

        /// <summary>
        /// Width and height are capped at 1307 and 1000 and floored at 64, then centred and shifted
        /// by the capture offsets. For 1920x1080: width 1307, height 1000, x = 613/2 - 55 = 251,
        /// and y = 40 + 200 = 240, which is clamped to 80, giving (251, 80, 1307, 1000).
        /// </summary>
        private Rectangle GetCaptureAreaRect(int screenWidth, int screenHeight)
        {
            int width = Math.Min(1307, Math.Max(64, screenWidth - 20));
            int height = Math.Min(1000, Math.Max(64, screenHeight - 20));
            int x = (screenWidth - width) / 2 - boardPhotoCaptureOffsetX;
            int y = (screenHeight - height) / 2 + boardPhotoCaptureOffsetY;
            // Only y is clamped, so the area's bottom edge never passes the screen height.
            y = Math.Max(0, Math.Min(screenHeight - height, y));
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Does nothing while a capture camera already exists, so repeated calls create only one
        /// camera.
        /// </summary>
        private void StartBoardPhotoCaptureCameraLock()
        {
            if (boardPhotoCaptureCamera != null)
                return;

            Vector3 camPosition = Function.Call<Vector3>(Hash.GET_GAMEPLAY_CAM_COORD);
            // Copies the gameplay camera's position and rotation (rotation order 2), so the
            // scripted view starts where the player is looking; its FOV is 4 degrees narrower,
            // e.g. 50 becomes 46.
            Vector3 camRotation = Function.Call<Vector3>(Hash.GET_GAMEPLAY_CAM_ROT, 2);
            float camFov = Function.Call<float>(Hash.GET_GAMEPLAY_CAM_FOV) - 4f;

            boardPhotoCaptureCamera = Camera.Create("DEFAULT_SCRIPTED_CAMERA", camPosition, camRotation, camFov, true, EulerRotationOrder.YXZ);
            if (boardPhotoCaptureCamera == null)
                return;

            // Scripted camera rendering replaces the gameplay view, so the view stays fixed while
            // the screen is captured.
            ScriptCameraDirector.StartRendering();
        }

        private void StopBoardPhotoCaptureCameraLock()
        {
            if (boardPhotoCaptureCamera == null)
                return;

            // Rendering is stopped only if this camera is the one rendering; the camera is then
            // deleted and the field nulled so the next Start call can create a new one.
            if (ScriptCameraDirector.RenderingCam == boardPhotoCaptureCamera)
                ScriptCameraDirector.StopRendering(true);

            boardPhotoCaptureCamera.Delete();
            boardPhotoCaptureCamera = null;
        }
    }
}
