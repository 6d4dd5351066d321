/*
 * Holds the fixed tuning values and per-instance state of the PlayMode Godot node, as one part of
 * a partial class. Nothing runs here except field initializers. Readonly lists, dictionaries and
 * arrays are built when the node is constructed and keep that same instance afterwards, while the
 * other reference and nullable fields start null until assigned. The constants cover movement,
 * swimming, combat, camera, chat tabs, HUD layout and window sizes, and several array lengths are
 * computed from them. The one larger value is the source text of a spatial shader that adds a
 * moving light pattern to surfaces below a water plane.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Godot;
using RO2.Fx;
using RO2.Net;
using RO2.UI;

namespace RO2;

// Modo jogo: a personagem selecionada aparece no mapa, no chão, parada.
public partial class PlayMode : Node
{
    private const float BaseRunSpeed = 420f;

    private const float TalkRange = 220f;

    private const float BoxReach = 45f;

    private const float PickUpRange = 110f;

    private const float ZPickRadius = 1000f;

    private const float SendInterval = 0.1f;

    private const float CombatIdleTime = 5f;

    private const float CaptureRange = 200f;

    /// <summary>
    /// These animation names are plain string keys. AnimUseItem holds the same text as UseStart
    /// further down, so the two constants name one clip.
    /// </summary>
    private const string AnimDamage = "NM_A_CMN_Damage01";
    private const string AnimDie = "NM_A_CMN_Die01";
    private const string AnimStand = "NM_G_CMN_Stand01";
    private const string AnimRun = "NM_G_CMN_Run01";
    private const string AnimUseItem = "NM_G_CMN_UseStart01";

    // O próprio PC na tela.
    private CharacterRef _me;

    private IServerConnection _server;

    private AnimLock _act;

    private const double CombatTime = 6d;

    private const double CombatEndDelay = 3d;

    private const float TalkCloseRange = 600f;

    /// <summary>
    /// The dictionary keeps exactly one slot list per UiFrame key. The field is readonly, so its
    /// contents can change but the dictionary itself is never swapped for another.
    /// </summary>
    private readonly Dictionary<UiFrame, List<UiSlot>> _skillSlotsOf = new();
    private readonly Dictionary<int, double> _skillReadyAt = new();

    private SkillInfo _pendingSkill;

    private readonly List<UiSlot> _quickSlots = new();
    private const int QuickPages = 10;

    /// <summary>
    /// The length is fixed at QuickPages × 12 = 120 entries. Each entry starts as the default
    /// tuple, with Kind and Name null and Id and Icon zero, so an unused cell can only be
    /// recognised by those default values, never by a null entry.
    /// </summary>
    private readonly (string Kind, int Id, int Icon, string Name)[] _hotbar = new (string, int, int, string)[QuickPages * 12];
    /// <summary>
    /// Five int counters, all zero when the node is constructed.
    /// </summary>
    private readonly int[] _pendingStats = new int[5];

    private const int ToastMax = 3;
    private const double ToastHold = 3d;
    private const double ToastFade = 0.8;
    /// <summary>
    /// A dictionary holds at most one value per key, so storing a new tween for a label replaces
    /// the reference to the earlier one.
    /// </summary>
    private readonly Dictionary<Label, Tween> _toastTweens = new();

    private const float ActionAttackReach = 1200f;

    private const float ActionAttackCone = 0.75f;

    private const float ActionTalkReach = 450f;
    private const float ActionTalkCone = 1f;

    private const float ActionCameraLift = 0.16f;

    private const double ActionComboReset = 1.5;
    private const float ActionSwingInterval = 0.75f;
    private const double ActionClickBuffer = 0.6;
    private const float ActionAimAssist = 0.6f;
    /// <summary>
    /// Pi/3 is 60 degrees and Pi/2 is 90 degrees, so the finisher arc is half again as wide as the
    /// normal arc.
    /// </summary>
    private const float SwingArc = Mathf.Pi / 3f;
    private const float SwingFinisherArc = Mathf.Pi / 2f;
    private const float SwingLineWidth = 40f;
    private const float SwingTolerance = 40f;
    private const int BayonetStance = 14283;

    private readonly List<UiSlot> _bookSlots = new();

    private readonly List<(BuffInfo Info, double At)> _buffs = new();
    private const int BuffStep = 34;

    /// <summary>
    /// The vertex stage doubles a 1x1 quad into clip space so it covers the screen, and each
    /// fragment rebuilds its world position from the depth texture. Light lands only on surfaces
    /// facing mostly up and lying below sea_y, and it fades with depth (scale 9) and with the
    /// length of water between the point and the eye (scale 22). Example: camera at y 10, sea_y 0,
    /// a point at y -5 and 30 away gives below 5, fraction 5/15, path 10. Weights under 0.002 and
    /// points beyond 150 are discarded.
    /// </summary>
    private const string CausticsShader = @"shader_type spatial;
render_mode unshaded, blend_add, depth_test_disabled, depth_draw_never, cull_disabled, fog_disabled, shadows_disabled;
uniform sampler2D depth_tex : hint_depth_texture, filter_nearest, repeat_disable;
uniform sampler2D wave_tex : hint_default_white, repeat_enable, filter_linear_mipmap;
uniform float sea_y;          // superficie (Godot Y)
uniform float strength = 0.3;
uniform vec3 light : source_color = vec3(0.80, 1.0, 0.95); // cor da hora do mar
void vertex() {
    POSITION = vec4(VERTEX.xy * 2.0, 1.0, 1.0); // a tela inteira (QuadMesh 1x1)
}
float net(vec2 p, float t) {
    float a = texture(wave_tex, p + vec2(0.010, 0.006) * t * 4.0).r;
    float b = texture(wave_tex, p * 0.83 + vec2(0.61, 0.27) - vec2(0.006, 0.010) * t * 5.0).r;
    return pow(clamp(1.0 - abs(a - b) * 2.4, 0.0, 1.0), 6.0);
}
void fragment() {
    float raw = texture(depth_tex, SCREEN_UV).r;
    vec4 v = INV_PROJECTION_MATRIX * vec4(SCREEN_UV * 2.0 - 1.0, raw, 1.0);
    vec3 view = v.xyz / v.w;
    float dist = length(view);
    vec3 world = (INV_VIEW_MATRIX * vec4(view, 1.0)).xyz;
    vec3 cam = INV_VIEW_MATRIX[3].xyz;
    float below = sea_y - world.y;
    // chao virado para cima (nao pinta paredes, troncos nem personagens de lado)
    vec3 n = normalize(cross(dFdx(world), dFdy(world)));
    float up = smoothstep(0.35, 0.85, abs(n.y));
    // agua no caminho ate o olho: toda (camera embaixo) ou so o trecho abaixo da superficie (camera em cima)
    float path = dist;
    if (cam.y > sea_y)
        path = dist * clamp(below / max(cam.y - world.y, 0.001), 0.0, 1.0);
    float k = strength * up * smoothstep(0.05, 0.5, below) * exp(-below / 9.0) * exp(-path / 22.0);
    if (k < 0.002 || dist > 150.0) {
        discard;
    }
    vec2 p = world.xz / 4.5;
    float c = net(p, TIME) * 0.7 + net(p * 1.9 + 0.3, TIME * 1.3) * 0.45;
    ALBEDO = light * c * k;
}";

    /// <summary>
    /// Sized LogSystem + 1 = 8, so indexes 0 through 7 are valid. This compiles even though
    /// LogSystem is declared later, because C# constants may be used before their declaration.
    /// Among the Log constants, index 3 is the only one without a name.
    /// </summary>
    private readonly UiMessageList[] _logTabs = new UiMessageList[LogSystem + 1];
    private readonly List<Control> _fadeBgs = new();

    private const int LogGeneral = 0;
    private const int LogParty = 2;
    private const int LogChannel = 4;
    private const int LogShout = 5;
    private const int LogSystem = 7;

    private const int ChatHistoryMax = 50;
    private readonly List<string> _chatHistory = new();

    private const int LogWhisper = 1;

    private const int LogNotice = 6;

    private const string ChatOptionsFile = "user://chat_options.json";
    /// <summary>
    /// Starts as a default ChatOptions instance, so it is non-null from construction, whereas
    /// _chatOptEdit starts null.
    /// </summary>
    private ChatOptions _chatOpt = new();
    private ChatOptions _chatOptEdit;
    private readonly HashSet<int> _hlSelected = new();

    /// <summary>
    /// Six string entries, each null until assigned.
    /// </summary>
    private readonly string[] _holdKeys = new string[6];
    private readonly HoldBox _chatHold = new();
    private readonly HoldBox _sysHold = new();

    /// <summary>
    /// One sixtieth, about 0.0167.
    /// </summary>
    private const float HourStep = 1f / 60f;
    private const float RainOpacity = 1f;
    private const float OriginalMinuteSeconds = 5f;
    /// <summary>
    /// This field is public and starts as NaN. Every comparison with NaN is false, so testing
    /// whether an override is set has to use float.IsNaN rather than ==.
    /// </summary>
    public float ClockHourOverride = float.NaN;

    private const float RoofProbe = 30f;

    private const float RainFade = 2.5f;

    private const float IndoorFade = 1.5f;

    private const float CommunityPageWidth = 360f;
    private const float CommunityPageHeight = 420f;
    private const float CommunityTop = 37f;
    private const float TitleGap = 26f;
    private const float PartyPageLeft = 18f;
    private const float PartyListShift = 30f;

    private const int BlockedRows = 4;
    private const float DragPixels = 4f;

    // Q/E viram a personagem, em radianos por segundo.
    private const float TurnSpeed = 2.5f;
    /// <summary>
    /// Null means no position is held, which is different from a zero vector, since zero is itself
    /// a valid point.
    /// </summary>
    private Vector3? _moveTo;

    private const float CountFieldDrop = 22f;

    /// <summary>
    /// These callback fields stay null until assigned, and invoking a null delegate throws, so each
    /// one must be checked before it is called.
    /// </summary>
    private Action<int> _countDone;
    private Action<bool> _yesNoDone;

    private Action<long> _zenyDone;

    private Action<string, int> _nameDone;
    private readonly Dictionary<Control, Rect2> _countLayout = new();

    private const float WarnLow = 0.5f;
    private const float WarnScale = 1.6f;
    private readonly List<UiSlot> _emoteSlots = new();
    private const int EmotePageSize = 25;

    private const float FaceBlend = 0.2f;

    private CharacterRef _equipModel;

    private CharacterRef _faceModel;

    private const float GaugeBelow = 0.15f;
    private const float GaugeStep = 36f;
    private const float GaugeFade = 4f;

    private const float HeadTurnLimit = 75f;
    private const float HeadTiltLimit = 35f;
    private const float HeadBlend = 6f;
    private const float HeadAxisTilt = 7f;
    private const float HeadLookRange = 400f;
    private const float HeadBigTarget = 80f;
    private const int HelpPages = 7;
    private const int HelpFaqPage = 5;
    /// <summary>
    /// Seven frame slots at indexes 0 to 6, all null at start. HelpFaqPage (5) is one of those
    /// indexes.
    /// </summary>
    private readonly UiFrame[] _help = new UiFrame[HelpPages];

    private const float HitStopTime = 0.06f;
    private const float HitStopCritTime = 0.1f;
    private const float HitStopScale = 0.05f;
    private const float ShakeTime = 0.22f;
    private const float ShakeAmount = 0.06f;
    /// <summary>
    /// One generator per PlayMode instance, created with the node.
    /// </summary>
    private readonly RandomNumberGenerator _shakeRng = new();

    private const int PromiseStoneIcon = 200000;
    private const string PromiseCastAnim = "NM_C_SST_NsMagWaitCmn01";
    private const string UseStart = "NM_G_CMN_UseStart01";
    private const string UseLoop = "NM_G_CMN_UseLoop01";
    private const string UseEnd = "NM_G_CMN_UseEnd01";

    private const string HudModernFile = "user://hud_modern_layout_v2.json";
    private const float HudGrid = 16f;
    private const float HudSnapEdge = 10f;
    /// <summary>
    /// These are internal rather than private, so other types in the same assembly can read the 0.5
    /// to 2 scale bounds.
    /// </summary>
    internal const float HudMinScale = 0.5f;
    internal const float HudMaxScale = 2f;
    private readonly Dictionary<string, HudPlace> _hudPos = new();
    /// <summary>
    /// Each string key stores two vectors and a float scale together.
    /// </summary>
    private readonly Dictionary<string, (Vector2 Base, Vector2 At, float Scale)> _hudXf = new();
    /// <summary>
    /// Null until assigned; unlike _hudPos, it is not created up front.
    /// </summary>
    private Dictionary<string, HudPlace> _hudPosBackup;
    private const string HudFile = "user://hud_layout_v3.json";
    private const float MenuBarHeight = 53f;

    private const string AnimChairLoop = "NM_G_CMN_SitWatch01";
    private const float ChairPickRange = 40f;
    private const float ChairReach = 60f;
    /// <summary>
    /// Each entry keeps the mesh node, its TriangleMesh and a centre point together, so the three
    /// always stay matched.
    /// </summary>
    private readonly List<(MeshInstance3D Node, TriangleMesh Tri, Vector3 center)> _chairs = new();
    private Vector3? _chairGoal;
    private Vector3? _leftChair;
    private const float ChairClear = 45f;
    private Vector2? _chairAxis;
    private const float SeatAboveFeet = 57f;

    private const int MenuJobs = 13;
    private const int RaceEllr = 1;

    private const float JumpSpeed = 800f;
    private const float Gravity = 1550f;
    private const float JumpCooldown = 0.8f;
    private const float StepDown = 45f;
    private const float LandHold = 0.6f;
    private const float AirAccel = 102.4f;
    private const float JumpBufferTime = 0.35f;

    private const int BankPageSize = 25;
    private readonly List<UiSlot> _bankSlots = new();
    private KafraOpened _kafra;
    private TradeSlotInfo[] _storage;

    private Dictionary<string, Key[]> _keyEdit;
    /// <summary>
    /// One int per element of KeyPages, all zero at start. The length is fixed when the node is
    /// built.
    /// </summary>
    private readonly int[] _keyFirst = new int[KeyPages.Length];
    /// <summary>
    /// Null means nothing is held.
    /// </summary>
    private (string, int)? _keyWait;

    private const int MailPageSize = 6;
    private MailBoxOpened _mailBox;
    private const int MailTextMax = 400;

    private const float MenuButtonPad = 18f;

    private const int MinimapZoomSteps = 5;
    private const float MinimapDefaultMin = 8000f;
    private const float MinimapDefaultMax = 20000f;
    private const float MinimapEye = 4.5f;
    private const float MinimapRefresh = 0.1f;
    private const int MinimapPixels = 256;
    private readonly List<Control> _minimapQuestIcons = new();

    private const int McGeneral = 0;
    private const int McParty = 1;
    private const int McWhisper = 2;
    private const int McSystem = 3;
    private const int McMaxLines = 200;
    private const float McWidth = 400f;
    private const float McHeight = 196f;
    private const float McSysMin = 44f;
    private const float McSysMax = 420f;
    private const float McSysLine = 19f;
    private readonly List<string> _mcSysRecent = new();
    /// <summary>
    /// A nullable tuple of a parent node, a child index and two Vector4 values; null means nothing
    /// has been recorded.
    /// </summary>
    private (Node parent, int index, Vector4 anchors, Vector4 offsets)? _chatInputHome;
    private const float McIdleAlpha = 0.12f;
    private const float McIdleControls = 0.4f;
    private const float McFadeSpeed = 6f;

    private const float MhMargin = 14f;
    private const float MhIcon = 36f;
    private const float MhIconStep = 46f;
    private const float MhSlot = 36f;
    private const float MhSlotGap = 4f;
    private const float MhPad = 5f;
    private const float MhKeyRow = 13f;
    private const float MhMapSize = 96f;
    private const float MhStone = 54f;
    private const float MhXpScale = 0.15f;
    private const float MhXpWings = 90f;
    private const string MhFramePath = "res://assets/ui/modern/portrait_frame.png";
    private const float MhFrameScale = 0.165f;
    private const float MhFrameFaceR = 229f;
    private const float MhFaceLift = -1f;
    private const float MhFaceZoom = 1.35f;
    private const float MhFacePop = 0.35f;
    private readonly Dictionary<Control, ClassicState> _classic = new();
    private readonly HashSet<Control> _classicHidden = new();
    private readonly Dictionary<Control, Control.MouseFilterEnum> _classicFilter = new();
    private readonly Dictionary<string, HudDot> _mhDots = new();

    private const float MnWidth = 470f;
    private const float MnTextMin = 90f;
    private const float MnTextMax = 280f;
    private const float MnMarginRight = 70f;

    private const float MpWidth = 280f;
    private const float MpRow = 56f;
    private const float MpFace = 44f;
    private const int PartyMax = 5;
    private const int MpNameMax = 24;
    /// <summary>
    /// These three arrays have PartySlots = 4 entries each, all null at start. PartySlots is
    /// declared further down, which C# allows for constants.
    /// </summary>
    private readonly MpRowView[] _mpRowViews = new MpRowView[PartySlots];
    private readonly UiPortrait[] _partyFaces = new UiPortrait[PartySlots];
    private readonly (Node, int)?[] _partyFaceHome = new (Node, int)?[PartySlots];

    private const float MqWidth = 290f;
    private readonly HashSet<int> _mqCollapsed = new();

    private const float MwSystemExtra = 10f;
    private const float MwSystemGap = 6f;
    private const float MwKeyRowShift = 12f;
    private readonly List<(Control, Control)> _mwParts = new();
    private readonly HashSet<UiFrame> _mwDressed = new();
    private readonly List<Control> _mwExtras = new();

    /// <summary>
    /// 3π, about 9.42 radians, which is one and a half full turns.
    /// </summary>
    private const float KeyTurnRate = Mathf.Pi * 3f;
    private const float KeyTurnMinSpeed = 0.1f;
    private const float KeepAliveSeconds = 20f;
    /// <summary>
    /// A single query object, created once with the node and held in a readonly field so it can be
    /// reused rather than reallocated.
    /// </summary>
    private readonly PhysicsRayQueryParameters3D _ray = new();
    /// <summary>
    /// The values 1 and 2 are bits 0 and 1 of a mask. They do not overlap, so combining them with |
    /// gives 3, which covers both.
    /// </summary>
    private const uint GroundLayer = 1u;
    private const uint WaterLayer = 2u;
    private const float GroundProbe = 6000f;
    private const float CameraFollow = 14f;
    private const float CameraSnap = 400f;
    private const float CamMinDistance = 1.5f;
    private const float CamMaxDistance = 20f;
    private const float CamStartDistance = 10f;
    private const float CamFaceDistance = 4f;
    private const float CamMinPitch = -1.45f;
    private const float CamMaxPitch = 1.2f;
    private const float CamClearance = 0.25f;
    private const float CamZoomFollow = 8f;

    private Action<int> _npcList;
    /// <summary>
    /// These start as empty arrays rather than null, so Length is 0 and loops over them run zero
    /// times before anything is stored. Array.Empty returns a shared instance.
    /// </summary>
    private NpcText.Page[] _npcPages = System.Array.Empty<NpcText.Page>();
    private NpcOption[] _npcOptions = System.Array.Empty<NpcOption>();
    private const int MenuQuests = 3;
    private const string NpcGold = "f2c66d";
    private const string NpcOpenSound = "R2_Sound_UI.Button.UI_Button_MessageWindow";
    private const int NpcCloseSound = 10005;
    private const string KafraBoxModel = "Mesh:Actobj_S.milepost.Rag2_s_kafra_questprogress";

    private GameSettings _settingsBackup;

    private const int PartySlots = 4;
    private const float PartyRowHeight = 58f;
    private const float PartyFrameLeft = 40f;
    /// <summary>
    /// Static, so one dictionary is shared by every PlayMode instance. It is null until something
    /// assigns it.
    /// </summary>
    private static Godot.Collections.Dictionary _mapNames;
    private readonly Node3D[] _partyFaceNode = new Node3D[PartySlots];

    private const float PetWindowWidth = 640f;
    private const float PetWindowHeight = 364f;
    private const float PetPortraitWidth = 200f;
    private const float PetPortraitHeight = 250f;
    private const float PetHeaderBottom = 56f;
    private const float PetContentLeft = 242f;
    private const float PetContentWidth = 372f;
    /// <summary>
    /// 1u &lt;&lt; 14 is a single bit of a uint mask, with the value 16384.
    /// </summary>
    private const uint PetPortraitLayer = 1u << 14;
    private const int PetAssistLevel = 10;

    private readonly List<CanvasLayer> _photoHidden = new();

    private const int MenuPvpRanking = 50;
    private const float RankW = 480f;
    private const float RankH = 720f;
    private const float HallH = 108f;

    private const int BoardLines = 6;
    private const float RequestorShift = 34f;
    private const float BoardLineRight = 236f;
    /// <summary>
    /// An empty array rather than null, like _npcPages.
    /// </summary>
    private QuestInfo[] _boardQuests = System.Array.Empty<QuestInfo>();

    private const float LogWidth = 960f;
    private const float LogHeight = 620f;
    private readonly HashSet<string> _questFolded = new();
    private readonly HashSet<int> _untracked = new();

    /// <summary>
    /// Null until assigned, unlike the readonly collections, which exist from construction.
    /// </summary>
    private Dictionary<int, long> _repairCosts;
    private readonly List<int> _repairList = new();
    private const int RepairLines = 5;

    /// <summary>
    /// Null until assigned; a HashSet holds each id at most once.
    /// </summary>
    private HashSet<long> _friendsOnline;
    private const float TargetLoseDistance = 2500f;

    private const int ShopPageSize = 8;
    private ShopOpened _shopOpen;
    /// <summary>
    /// Starts empty rather than null.
    /// </summary>
    private ShopItem[] _shopBack = System.Array.Empty<ShopItem>();
    private readonly Dictionary<int, long> _shopSell = new();
    private readonly List<UiSlot> _shopBuySlots = new();
    private readonly List<UiSlot> _shopBackSlots = new();
    private const string ShopMoneySound = "R2_Sound_UI.ui_active.UI_Action_ShareMoney";

    private const int MenuSmith = 35;
    private SmithTitles _smith;
    private SmithTitle[] _smithList;

    private const float StaminaMaxDefault = 100f;
    private const float SprintMul = 1.4f;
    private const float SprintDrain = 20f;
    private const float StaminaRegen = 25f;
    private const float StaminaRegenDelay = 0.8f;
    private const float StaminaRecover = 25f;
    private const float SprintRampTime = 0.2f;
    private (string, string) _expTexts;

    private const int SupplySlots = 5;
    private SupplyOpened _supplyOpen;
    private SupplyTradeInfo _supplyTrade;

    private const float SwimDepth = 100f;
    private const float WaterReach = 140f;
    private const float BreathDepth = 200f;
    private const float BreathRefill = 30f;
    private const string AnimSwim = "NM_G_CMN_Swim01";
    private const string AnimSwimStand = "NM_G_CMN_SwimStand01";
    private const string AnimSwimDie = "NM_G_CMN_Suffocation01";
    private const float SwimDownPitch = -0.8f;
    private const float SwimUpPitch = -0.15f;

    /// <summary>
    /// Null means no value is held, which is distinct from 0.
    /// </summary>
    private float? _pursueZ;
    private const float BreathWarn = 0.2f;
    private const string FxWaterMove = "12031";
    private const string FxWaterStand = "12032";
    private const string FxWaterDust = "12035";
    private const string FxAirBreath = "13022";

    private const float TalkCamFollow = 6f;
    private const float TalkCamDistance = 2.3f;
    private const float TalkCamSide = 0.9f;
    private const float TalkCamDrop = 0.25f;
    private const float TalkObjectFit = 1.1f;
    private const float TalkObjectMin = 1.5f;
    private const float MapScale = 0.02f;
    private readonly List<Control> _hiddenForTalk = new();
    /// <summary>
    /// A public nullable field; null means no target is set.
    /// </summary>
    public Vector3? AutoWalkTo;

    private const float TradeInviteSeconds = 30f;
    private readonly List<UiSlot> _tradeMine = new();
    private readonly List<UiSlot> _tradeTheirs = new();
    private TradeState _tradeState;
    private TradeInvite _tradeInvite;

    private const float UnderwaterFogDensity = 0.018f;

    private const int MenuShip = 15;

    private readonly List<UiSlot> _weaponSlots = new();

    private const string HandRGhost = "res://assets/ui/weapon_icon/1001_s.dds";
    private const string HandLGhost = "res://assets/ui/item_icon/32.dds";

    /// <summary>
    /// Cells are 46 by 46 and the steps are 62 and 49. Laid out at those steps, neighbouring cells
    /// leave gaps of 16 horizontally and 3 vertically.
    /// </summary>
    private const float CellW = 46f;
    private const float CellH = 46f;
    private const float CellStepX = 62f;
    private const float CellStepY = 49f;

    private readonly List<(Panel Backdrop, UiSlot Slot)> _equipCells = new();

    /// <summary>
    /// Each string key maps to a fill control, a number label and a width.
    /// </summary>
    private readonly Dictionary<string, (Control fill, Label num, float width)> _charBars = new();
    private const float CharBarW = 222f;

    private const int WorldMapPixels = 512;
    private const float WorldMapTrim = 0.02f;

    private const float WorldMapLineGap = 4f;
    /// <summary>
    /// Eight slots, all null at start.
    /// </summary>
    private readonly TextureRect[] _worldMapPieces = new TextureRect[8];
    private readonly List<Control> _worldMapQuestIcons = new();

    private const string ZoneAlertsFile = "res://assets/zone_alerts.json";
    private const float ZoneAlertHold = 5f;
    private const float ZoneAlertFade = 1f;
    private const float ZoneAlertGap = 0.8f;
    /// <summary>
    /// Nested string dictionaries, null until assigned.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> _zoneTexts;
    /// <summary>
    /// Created with the node and never replaced, because the field is readonly.
    /// </summary>
    private readonly MapFx _mapFx = new();

    private const float AnnounceHold = 8f;
}
