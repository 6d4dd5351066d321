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

    private bool _lootingAll;
    private bool _autoBattle;

    private bool _targetLocked;

    private const float TalkRange = 220f;

    private const float BoxReach = 45f;

    private const float PickUpRange = 110f;

    private const float ZPickRadius = 1000f;

    private const float SendInterval = 0.1f;

    private const float CombatIdleTime = 5f;

    private int _attackCombo;
    private string _weaponAlias;

    private const float CaptureRange = 200f;

    private const string AnimDamage = "NM_A_CMN_Damage01";
    private const string AnimDie = "NM_A_CMN_Die01";
    private const string AnimStand = "NM_G_CMN_Stand01";
    private const string AnimRun = "NM_G_CMN_Run01";
    private const string AnimUseItem = "NM_G_CMN_UseStart01";

    private static readonly int[] QuickHealItems = { 501, 504 };
    public Node3D Character;
    public Node3D MapRoot;
    public Camera3D Camera;
    public Node Server;
    public WorldView World;

    public Vector2 AutoInput;
    public bool AutoLoot;

    // O próprio PC na tela.
    private CharacterRef _me;

    private IServerConnection _server;

    // Câmera do Ragnarok: gira em torno da personagem.
    private float _orbitYaw;
    private float _orbitPitch;
    private float _distance;
    private float _distanceGoal;

    // Para onde o corpo olha.
    private float _yaw;

    private StaticBody3D _body;

    // Alvo do ataque.
    private Node3D _target;
    private bool _attacking;
    private float _combat;
    private float _sendTimer;
    private AnimLock _act;
    private bool _moveInput;
    private bool _moving;
    private bool _dead;
    private bool _dirty;

    private const double CombatTime = 6d;

    private const double CombatEndDelay = 3d;
    private double _combatUntil;
    private int _combatFoe;

    private Label _deathText;

    // Caixa de diálogo do NPC.
    private UiFrame _npcBox;
    private RichTextLabel _npcText;
    private Node3D _talkNpc;
    private Tween _typing;
    private const float TalkCloseRange = 600f;
    private UiFrame _infoMe;
    private UiFrame _infoTarget;
    private UiFrame _invenTile;
    private UiFrame _invenList;
    private bool _invAsList;

    private UiGage _ownHp;
    private UiGage _targetHp;
    private Control _targetLockIcon;
    private UiFrame _status;
    private UiFrame _equip;
    private UiFrame _skillTile;
    private UiFrame _skillList;
    private bool _skillAsList;
    private int _skillPage;
    private readonly Dictionary<UiFrame, List<UiSlot>> _skillSlotsOf;
    private readonly Dictionary<int, double> _skillReadyAt;

    private SkillInfo _pendingSkill;

    private int _pendingCapture;
    private UiFrame _quick;
    private readonly List<UiSlot> _quickSlots;
    private const int QuickPages = 10;
    private int _quickPage;

    private static readonly string[] QuickSlotIds =
        { "XX", "Q", "W", "E", "R", "T", "A", "S", "D", "F", "G" };

    private readonly (string Id, int X, int Y, string Sound)[] _hotbar;
    private string _hotbarFor;
    private readonly int[] _pendingStats;

    private static readonly string[] StatKeys = { "str", "agi", "vit", "int", "dex", "luk" };
    private int _invPage;

    private ColorRect _vignette;
    private Control _deathScreen;
    private float _respawnIn;
    private float _flash;
    private VBoxContainer _toasts;
    private bool _selfTarget;
    private Node3D _walkInto;
    private bool _walkCheat;
    private float _minDist;
    private float _walkTime;
    private int _corrections;
    private Vector3 _walkDir;

    private int _pickedDrop;
    private double _pickedUntil;

    private string _lastToast;
    private const int ToastMax = 3;
    private const double ToastHold = 3d;
    private const double ToastFade = 0.8;
    private readonly Dictionary<Label, Tween> _toastTweens;

    private const float ActionAttackReach = 1200f;

    private const float ActionAttackCone = 0.75f;

    private const float ActionTalkReach = 450f;
    private const float ActionTalkCone = 1f;

    private const float ActionCameraLift = 0.16f;
    private bool _actionCaptured;
    private static readonly bool ActionNoCapture = OS.GetCmdlineArgs().Contains("--dev-no-capture");
    private Control _crosshair;

    private const double ActionComboReset = 1.5;
    private const float ActionSwingInterval = 0.75f;
    private const double ActionClickBuffer = 0.6;
    private const float ActionAimAssist = 0.6f;
    private double _lastSwingAt;
    private double _swingReadyAt;
    private double _swingQueuedAt;
    private int _actionSwingCount;
    private const float SwingArc = Mathf.Pi / 3f;
    private const float SwingFinisherArc = Mathf.Pi / 2f;
    private const float SwingLineWidth = 40f;
    private const float SwingTolerance = 40f;
    private const int BayonetStance = 14283;
    private bool _lastSwingWhiff;
    private int _tFails;
    private int _pendingAuge;

    private static readonly (string Tab, string Job)[] BookTabs =
    {
        ("Norman", "Novice"), ("Magician", "Magician"),
        ("Priest", "Acolyte"), ("Thief", "Thief"), ("Knight", "Swordsman"),
    };
    private UiFrame _books;
    private readonly List<UiSlot> _bookSlots;
    private string _bookJob;
    private int _bookPage;
    private int _bookSel;

    private UiFrame _buffBar;
    private readonly List<(BuffInfo Info, double At)> _buffs;
    private UiSlot[] _buffSlots;
    private const int BuffStep = 34;
    private double _buffNextRefresh;

    private static readonly Regex FreeTag = new("^\\s*free!?\\s*", RegexOptions.IgnoreCase);

    private MeshInstance3D _caustics;
    private ShaderMaterial _causticsMat;
    private ShaderMaterial _seaMat;
    private float _seaLevel;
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

    private UiFrame _chatWin;
    private UiFrame _sysWin;
    private UiFrame _logWin;
    private LineEdit _chatInput;
    private UiMessageList _chatList;
    private UiMessageList _sysList;
    private readonly UiMessageList[] _logTabs;
    private Control _chatKeepFocus;
    private readonly List<Control> _fadeBgs;
    private bool _chatStay;

    private const int LogGeneral = 0;
    private const int LogParty = 2;
    private const int LogChannel = 4;
    private const int LogShout = 5;
    private const int LogSystem = 7;
    private int _chatMode;

    private static readonly Color ChatNormal = new(0.95f, 0.95f, 0.95f);

    private static readonly (Color Color, int Tab)[] ChatModes =
    {
        (ChatNormal, LogGeneral),
        (new(1f, 1f, 0f), LogGeneral),
        (new(0f, 1f, 0.4f), LogParty),
        (new(1f, 0f, 1f), LogChannel),
    };

    private static readonly Color SysColor = new(1f, 1f, 1f);

    private static readonly Color BattleColor = new(0.09804f, 0.32941f, 0.5333f);
    private const int ChatHistoryMax = 50;
    private readonly List<string> _chatHistory;
    private int _chatHistoryAt;
    private string _chatDraft;

    private static readonly Color WhisperColor = new(0.93f, 0.55f, 1f);
    private const int LogWhisper = 1;

    private string _lastWhisper;
    private bool _logWhispers;

    private ulong _pingSent;

    private static readonly Color GmColor = new(0.93f, 0.29f, 0.56f);
    private const int LogNotice = 6;

    private static readonly ChatKind[] ChatKinds =
    {
        new ChatKind("Notice", 26, "Notice", LogNotice, 0, GmColor),
        new ChatKind("Normal", 27, "Normal", LogGeneral, 0, new Color(0.95f, 0.95f, 0.95f)),
        new ChatKind("Whisper", 28, "Private", LogWhisper, 1, WhisperColor),
        new ChatKind("Party", 29, "Party", LogParty, 2, new Color(0f, 1f, 0.4f)),
        new ChatKind("NPC", 385, "Npc", -1, 0, new Color(0f, 1f, 0.78f)),
        new ChatKind("Guild", 30, "Clan", LogChannel, 4, new Color(1f, 0f, 1f)),
        new ChatKind("World", 31, "World", LogShout, 5, new Color(1f, 0.627f, 0.471f)),
        new ChatKind("GM", 538, "GM", -1, 0, new Color(1f, 0f, 1f)),
        new ChatKind("Tip", 539, "System", LogSystem, 7, new Color(1f, 1f, 0f)),
    };

    private static readonly Color[] ChatPalette =
    {
        new(0.4f, 0f, 0f), new(1f, 0f, 0f), new(1f, 0.5f, 0f), new(1f, 1f, 0f),
        new(0f, 1f, 0f), new(0f, 1f, 0.502f), new(0f, 1f, 1f), new(0.3204f, 0.5804f, 1f),
        new(0.5f, 0f, 0.5f), new(1f, 0f, 1f), new(1f, 0.7254f, 0.8f), new(0.6549f, 0.702f, 0.251f),
    };
    private const string ChatOptionsFile = "user://chat_options.json";
    private ChatOptions _chatOpt;
    private ChatOptions _chatOptEdit;
    private UiFrame _chatOptWin;
    private LineEdit _hlEdit;
    private UiColor _hlColor;
    private UiScrollbar _hlScroll;
    private readonly HashSet<int> _hlSelected;

    private readonly string[] _holdKeys;
    private static readonly int[] HoldTimes = { -1, 50, -1, -1, 50, -1 };
    private readonly HoldBox _chatHold;
    private readonly HoldBox _sysHold;
    private static readonly string[] WeekDays = { "日", "月", "火", "水", "木", "金", "土" };

    private static readonly (string Condition, float FromHour, string Texture, int Velocity, int Level)[] Weathers =
    {
        ("rain", 7f, "texascore0307.tga", 1000, 0),
        ("rain", 12f, "texascore0307.tga", 1000, 0),
        ("sun", 17f, "", 0, 0),
        ("sun", 22f, "", 0, 0),
        ("sun", 2f, "", 0, 0),
        ("rain", 8f, "texascore0307.tga", 1000, 0),
        ("rain", 13f, "texascore0303.tga", 1000, 0),
    };

    private const float HourStep = 1f / 60f;
    private const float RainOpacity = 1f;
    private const float OriginalMinuteSeconds = 5f;
    public float ClockHourOverride = float.NaN;
    private float _hourApplied;
    private int _weatherApplied;
    private FxEffect _rain;
    private static readonly bool ClearWeather = OS.GetCmdlineArgs().Contains("--dev-clear-weather");
    private static readonly int ForcedWeather = OS.GetCmdlineArgs().Select(a =>
    {
        int at = a.IndexOf("--dev-weather=", StringComparison.Ordinal);
        return at >= 0 && int.TryParse(a[(at + 14)..], out int i) ? i : -1;
    }).FirstOrDefault(i => i >= 0, -1);

    private const float RoofProbe = 30f;

    private const float RainFade = 2.5f;
    private float _rainShown;
    private float _roofTimer;
    private float _indoorShown;
    private float _indoorSent;

    private const float IndoorFade = 1.5f;

    private bool _underRoof;
    private const float CommunityPageWidth = 360f;
    private const float CommunityPageHeight = 420f;
    private const float CommunityTop = 37f;
    private const float TitleGap = 26f;
    private const float PartyPageLeft = 18f;
    private const float PartyListShift = 30f;

    private static readonly string[] BlockReasons =
        { "Spamming", "Cursing", "Insulting", "Harassment" };

    private UiFrame _community;
    private Control _partyPage;
    private Control _friendPage;
    private Control _ignorePage;
    private long _partySelected;
    private long _friendSelected;
    private long _blockSelected;

    private bool _showBlocked;
    private Label _partyTitle;
    private Label _friendTitle;
    private Button _blockedToggle;
    private const int BlockedRows = 4;
    private const float DragPixels = 4f;

    // Q/E viram a personagem, em radianos por segundo.
    private const float TurnSpeed = 2.5f;
    private bool _leftDown;
    private bool _rightDown;
    private bool _dragged;
    private Vector2 _pressAt;
    private Vector3? _moveTo;
    private bool _autoForward;
    private bool _combatMode;
    private bool _othersHidden;
    private int _savedPage;

    private static readonly string[] QuickPageIds = { "QuickBar1", "QuickBar2", "QuickBar3" };
    private UiFrame _deathBox;
    private double _deathUntil;
    private const float CountFieldDrop = 22f;
    private UiFrame _countBox;
    private UiFrame _zenyBox;

    private LineEdit _countEdit;
    private LineEdit _zenyEdit;
    private Control _countField;
    private Action<int> _countDone;
    private Action<bool> _yesNoDone;

    private int _countMax;
    private Action<long> _zenyDone;
    private long _zenyMax;

    private Action<string, int> _nameDone;
    private OptionButton _nameChoices;
    private int _countMaxLength;
    private readonly Dictionary<Control, Rect2> _countLayout;
    private Vector2 _countBoxSize;

    private static readonly (string Title, EquipSlot[] Slots)[] WarnParts =
    {
        ("Gear", new[]
        {
            EquipSlot.Accessory, EquipSlot.EL, EquipSlot.ER, EquipSlot.Armor,
            EquipSlot.Garment, EquipSlot.Shoes, EquipSlot.Head,
        }),
        ("Bind", new[]
        {
            EquipSlot.Accessory2, EquipSlot.Accessory3, EquipSlot.Accessory4,
            EquipSlot.ShadowArmor, EquipSlot.ShadowWeapon, EquipSlot.ShadowShield,
            EquipSlot.ShadowShoes, EquipSlot.ShadowRing2,
        }),
        ("Inventory", new[] { EquipSlot.Inventory }),
    };

    private const float WarnLow = 0.5f;
    private const float WarnScale = 1.6f;
    private UiFrame _durAlarm;
    private UiFrame _emoteWin;
    private readonly List<UiSlot> _emoteSlots;
    private int _emotePage;
    private const int EmotePageSize = 25;

    private static readonly Dictionary<EquipSlot, string> EquipSlotNames = new()
    {
        [EquipSlot.Head] = "Headgear",
        [EquipSlot.Armor] = "Armor",
        [EquipSlot.Shoes] = "Footgear",
        [EquipSlot.Accessory] = "Left Accessory",
        [EquipSlot.Accessory2] = "Right Accessory",
        [EquipSlot.Accessory3] = "Left Accessory",
        [EquipSlot.Accessory4] = "Right Accessory",
        [EquipSlot.Garment] = "Shawl",
        [EquipSlot.EL] = "Left Hand",
        [EquipSlot.ER] = "Right Hand",
        [EquipSlot.ShadowArmor] = "Shadow Armor",
        [EquipSlot.ShadowWeapon] = "Shadow Weapon",
        [EquipSlot.ShadowShield] = "Shadow Shield",
        [EquipSlot.ShadowShoes] = "Shadow Shoes",
        [EquipSlot.ShadowRing2] = "Shadow Accessory",
    };

    private float _portraitSpin;
    private const float FaceBlend = 0.2f;

    private CharacterRef _equipModel;

    private CharacterRef _faceModel;
    private float _faceHurt;

    private static readonly Vector2 GaugeSize = new(36f, 36f);
    private const float GaugeBelow = 0.15f;
    private const float GaugeStep = 36f;
    private const float GaugeFade = 4f;
    private HudGauge _breathGauge;
    private HudGauge _staminaGauge;

    private const float HeadTurnLimit = 75f;
    private const float HeadTiltLimit = 35f;
    private const float HeadBlend = 6f;
    private const float HeadAxisTilt = 7f;
    private const float HeadLookRange = 400f;
    private const float HeadBigTarget = 80f;
    private LookAtModifier3D _headLook;
    private Node3D _headGoal;
    private Node3D _nearNpc;
    private bool _headBlocked;
    private const int HelpPages = 7;
    private const int HelpFaqPage = 5;
    private readonly UiFrame[] _help;
    private int _helpPage;

    private const float HitStopTime = 0.06f;
    private const float HitStopCritTime = 0.1f;
    private const float HitStopScale = 0.05f;
    private const float ShakeTime = 0.22f;
    private const float ShakeAmount = 0.06f;
    private float _hitStop;
    private float _shake;
    private int _hitStops;
    private readonly RandomNumberGenerator _shakeRng;

    private const int PromiseStoneIcon = 200000;
    private static readonly string PromiseTipText;
    private UiFrame _homePoint;
    private UiFrame _promiseBox;
    private UiFrame _castBar;
    private Control _promiseTip;
    private double _castStart;
    private double _castEnd;
    private Control _hiddenBadge;
    private Tween _hiddenPulse;
    private const string PromiseCastAnim = "NM_C_SST_NsMagWaitCmn01";
    private int _castKind;
    private const string UseStart = "NM_G_CMN_UseStart01";
    private const string UseLoop = "NM_G_CMN_UseLoop01";
    private const string UseEnd = "NM_G_CMN_UseEnd01";
    private bool _useEnded;

    private const string HudModernFile = "user://hud_modern_layout_v2.json";
    private const float HudGrid = 16f;
    private const float HudSnapEdge = 10f;
    internal const float HudMinScale = 0.5f;
    internal const float HudMaxScale = 2f;
    private readonly Dictionary<string, HudPlace> _hudPos;
    private readonly Dictionary<string, (Vector2, Vector2, float)> _hudXf;
    private bool _hudPending;
    private Dictionary<string, HudPlace> _hudPosBackup;
    private HudEditOverlay _hudEdit;
    private bool _hudPosLoaded;
    private const string HudFile = "user://hud_layout_v3.json";
    private const float MenuBarHeight = 53f;
    private static readonly Vector2 InfoMeOffset;
    private bool _menuPinned;

    private const string AnimChairLoop = "NM_G_CMN_SitWatch01";
    private const float ChairPickRange = 40f;
    private const float ChairReach = 60f;
    private int _sitting;
    private float _gestureIn;
    private bool _standingUp;
    private float _nextBlend;
    private readonly List<(MeshInstance3D, TriangleMesh, Vector3)> _chairs;
    private bool _chairsLoaded;
    private Vector3? _chairGoal;
    private Vector3? _leftChair;
    private Label _hoverTip;
    private MeshInstance3D _destRing;
    private string _cursorKind;
    private const float ChairClear = 45f;
    private Vector2? _chairAxis;
    private const float SeatAboveFeet = 57f;
    private Node3D _hoverLit;
    private static readonly StandardMaterial3D HoverOverlay;

    private static readonly Dictionary<int, string> PartNames;
    private static readonly CultureInfo Inv;
    private static readonly Color TipGrey;
    private static readonly Color EquipGreen;
    private static readonly Color CantTrade;
    private static readonly string[] WeaponNames;
    private const int MenuJobs = 13;
    private const int RaceEllr = 1;
    private static readonly (string, int) NoviceJob;
    private static readonly (string, int)[] NormanJobs;
    private static readonly (string, int)[] EllrJobs;

    private const float JumpSpeed = 800f;
    private const float Gravity = 1550f;
    private const float JumpCooldown = 0.8f;
    private const float StepDown = 45f;
    private const float LandHold = 0.6f;
    private const float AirAccel = 102.4f;
    private bool _airborne;
    private float _vz;
    private float _jumpReady;
    private Vector3 _airVel;
    private Vector3 _moveVel;
    private const float JumpBufferTime = 0.35f;
    private float _jumpBuffer;
    public static readonly string[] LandSounds;

    private const int BankPageSize = 25;
    private static readonly string KafraServicesText;
    private UiFrame _bank;
    private readonly List<UiSlot> _bankSlots;
    private KafraOpened _kafra;
    private TradeSlotInfo[] _storage;
    private Node3D _kafraNpc;
    private int _bankPage;

    private static readonly string[] KeyPages;
    private UiFrame _keyWin;
    private Dictionary<string, Key[]> _keyEdit;
    private readonly int[] _keyFirst;
    private (string, int)? _keyWait;

    private const int MailPageSize = 6;
    private static readonly Color MailAlarmColor;
    private UiFrame _post;
    private UiFrame _postRead;
    private UiFrame _postSent;
    private UiTab _postTabs;
    private Control _postInTab;
    private Control _postOutTab;
    private Control _postWriteTab;
    private MailBoxOpened _mailBox;
    private Node3D _mailNpc;
    private int _mailPageIn;
    private int _mailPageOut;
    private int _mailSentBefore;
    private long _mailOpen;
    private LineEdit _mailTo;
    private LineEdit _mailSubject;
    private LineEdit _mailZeny;
    private TextEdit _mailText;
    private UiSlot _mailAttach;
    private int _mailItem;
    private int _mailCount;
    private string _mailAutoSubject;
    private Control _mailAlarm;
    private Tween _mailPulse;
    private const int MailTextMax = 400;
    private int _unreadShown;

    private UiFrame _menuBar;
    private float _menuTimer;
    private static readonly (string, string)[] MenuButtons;
    private const float MenuButtonPad = 18f;
    private PanelContainer _menuTip;

    private const int MinimapZoomSteps = 5;
    private const float MinimapDefaultMin = 8000f;
    private const float MinimapDefaultMax = 20000f;
    private const float MinimapEye = 4.5f;
    private const float MinimapRefresh = 0.1f;
    private const int MinimapPixels = 256;
    private UiFrame _minimap;
    private TextureRect _minimapMap;
    private ShaderMaterial _minimapShader;
    private TextureRect _minimapMe;
    private Rect2 _minimapWorld;
    private float _minimapMin;
    private float _minimapMax;
    private float _minimapSize;
    private bool _minimapImage;
    private int _mapInfoId;
    private SubViewport _minimapView;
    private Camera3D _minimapCam;
    private float _minimapTimer;
    private readonly List<Control> _minimapQuestIcons;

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
    private PanelContainer _mc;
    private PanelContainer _mcSys;
    private RichTextLabel _mcSysLog;
    private readonly List<string> _mcSysRecent;
    private HudGrip _mcSysGrip;
    private RichTextLabel _mcLog;
    private int _mcLineCount;
    private HudButton _mcMode;
    private PanelContainer _mcInputBox;
    private (Node, int, Vector4, Vector4)? _chatInputHome;
    private static readonly string[] ChatModeNames;
    private static readonly Color McTime;
    private static readonly Color McSystemTag;
    private static readonly Color McGeneralTag;
    private static readonly Color McWorldTag;
    private const float McIdleAlpha = 0.12f;
    private const float McIdleControls = 0.4f;
    private const float McFadeSpeed = 6f;
    private float _mcFade;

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
    private static readonly Vector2 MhFrameFace;
    private const float MhFrameFaceR = 229f;
    private static readonly Rect2 MhFrameHp;
    private static readonly Rect2 MhFrameSp;
    private static readonly Vector3 MhFaceFrom;
    private const float MhFaceLift = -1f;
    private const float MhFaceZoom = 1.35f;
    private const float MhFacePop = 0.35f;
    private readonly Dictionary<Control, ClassicState> _classic;
    private readonly HashSet<Control> _classicHidden;
    private UiFrame _startMenu;
    private UiFrame _basicDisplay;
    private Control _mh;
    private HudBar _mhHp;
    private HudBar _mhSp;
    private HBoxContainer _mhLp;
    private HudCircle _mhFaceRing;
    private HudCircle _mhLevel;
    private HudCircle _mhNorth;
    private HudCircle _mhZoom;
    private HudCircle _mhClock;
    private HudCircle _mhPage;
    private HudCircle _mhMapRing;
    private HudCircle _mhHomeRing;
    private HudCircle _mhZoomOut;
    private HudCircle _mhOpenMap;
    private Panel _mhFaceClip;
    private TextureRect _mhFrame;
    private UiPortrait _myFace;
    private UiPortrait _mhFace;
    private readonly Dictionary<Control, Control.MouseFilterEnum> _classicFilter;
    private Control _mhIcons;
    private HudLine _mhLine;
    private HudTab _mhIconsTab;
    private HudTab _mhQuestTab;
    private Label _mhTime;
    private Label _mhDay;
    private Label _mhName;
    private Label _mhMapName;
    private TextureRect _mhNameBg;
    private HudSlotPanel _mhSlots;
    private HudSlotPanel _mhHands;
    private HudXpBar _mhXp;
    private readonly Dictionary<string, HudDot> _mhDots;
    private bool _mhIconsOpen;
    private bool _mhQuestsOpen;
    private bool _mhApplied;
    private int _mhHpNow;
    private int _mhHpMax;
    private float _mhTimer;
    private static readonly (string, string, string)[] MhButtons;

    private const float MnWidth = 470f;
    private const float MnTextMin = 90f;
    private const float MnTextMax = 280f;
    private const float MnMarginRight = 70f;
    private Control _mnHost;
    private MnPanel _mn;
    private MnEmblem _mnEmblem;
    private Label _mnTitle;
    private Label _mnSub;
    private RichTextLabel _mnText;
    private VBoxContainer _mnOptions;
    private MarginContainer _mnBody;
    private string _mnSig;
    private string _mnSrc;

    private const float MpWidth = 280f;
    private const float MpRow = 56f;
    private const float MpFace = 44f;
    private const int PartyMax = 5;
    private const int MpNameMax = 24;
    private PanelContainer _mp;
    private Label _mpTitle;
    private HudButton _mpFold;
    private VBoxContainer _mpRows;
    private bool _mpOpen;
    private readonly MpRowView[] _mpRowViews;
    private readonly UiPortrait[] _partyFaces;
    private readonly (Node, int)?[] _partyFaceHome;
    private PopupMenu _mpMenu;

    private const float MqWidth = 290f;
    private PanelContainer _mq;
    private readonly HashSet<int> _mqCollapsed;

    private const float MwSystemExtra = 10f;
    private const float MwSystemGap = 6f;
    private const float MwKeyRowShift = 12f;
    private readonly List<(Control, Control)> _mwParts;
    private readonly HashSet<UiFrame> _mwDressed;
    private readonly List<Control> _mwExtras;
    private Control _mwKeyRow;
    private float _mwKeyRowX;

    private const float KeyTurnRate = 9.424778f;
    private const float KeyTurnMinSpeed = 0.1f;
    private const float KeepAliveSeconds = 20f;
    private float _sinceSend;
    private readonly PhysicsRayQueryParameters3D _ray;
    private const uint GroundLayer = 1u;
    private const uint WaterLayer = 2u;
    private const float GroundProbe = 6000f;
    private const float CameraFollow = 14f;
    private const float CameraSnap = 400f;
    private float _cameraZ;
    private const float CamMinDistance = 1.5f;
    private const float CamMaxDistance = 20f;
    private const float CamStartDistance = 10f;
    private const float CamFaceDistance = 4f;
    private const float CamMinPitch = -1.45f;
    private const float CamMaxPitch = 1.2f;
    private const float CamClearance = 0.25f;
    private const float CamZoomFollow = 8f;

    private static readonly Dictionary<int, (string, string)> NpcMenuIcons;
    private UiFrame _npcSelect;
    private Action<int> _npcList;
    private int _npcDialogFrom;
    private int _npcPage;
    private NpcText.Page[] _npcPages;
    private int[] _npcMenu;
    private NpcOption[] _npcOptions;
    private int _npcOptionsFrom;
    private const int MenuQuests = 3;
    private bool _npcQuestsAsked;
    private bool _npcQuestList;
    private int _npcDialogs;
    private int _npcDialogsAtAsk;
    private const string NpcGold = "f2c66d";
    private const string NpcOpenSound = "R2_Sound_UI.Button.UI_Button_MessageWindow";
    private const int NpcCloseSound = 10005;
    private const string KafraBoxModel = "Mesh:Actobj_S.milepost.Rag2_s_kafra_questprogress";
    private static readonly string QuestAccept;
    private static readonly string QuestDecline;

    private UiFrame _systemMenu;
    private UiFrame _optVideo;
    private UiFrame _optAudio;
    private UiFrame _optGame;
    private GameSettings _settingsBackup;
    private static readonly string[] AudioBuses;
    private static readonly float[] ViewFar;
    public static readonly float[] CharacterFar;
    private string _appliedGraphics;
    private bool _hdApplied;

    private const int PartySlots = 4;
    private const float PartyRowHeight = 58f;
    private const float PartyFrameLeft = 40f;
    private UiFrame _partyInfo;
    private UiFrame _partyMenu;
    private long _partyMenuChar;
    private bool _autoParty;
    private static Godot.Collections.Dictionary _mapNames;
    private readonly Node3D[] _partyFaceNode;
    private UiFrame _partyRules;
    private static readonly string[] LootRadios;
    private static readonly string[] ExpRadios;

    private const float PetWindowWidth = 640f;
    private const float PetWindowHeight = 364f;
    private const float PetPortraitWidth = 200f;
    private const float PetPortraitHeight = 250f;
    private const float PetHeaderBottom = 56f;
    private const float PetContentLeft = 242f;
    private const float PetContentWidth = 372f;
    private const uint PetPortraitLayer = 16384u;
    private Control _petWindow;
    private UiPortrait _petPortrait;
    private LineEdit _petNameEdit;
    private Label _petLevelLabel;
    private TextureProgressBar _petHpBar;
    private TextureProgressBar _petXpBar;
    private Label _petHpText;
    private Label _petXpText;
    private Label _petSplitXpDesc;
    private BaseButton _petSplitXpCheck;
    private Label _petCombatHint;
    private const int PetAssistLevel = 10;

    private bool _photoMode;
    private readonly List<CanvasLayer> _photoHidden;
    private double _shotAt;

    private const int MenuPvpRanking = 50;
    private static readonly Color PvpEnemyName;
    private MnPanel _pvpRank;
    private VBoxContainer _pvpRows;
    private VBoxContainer _pvpHall;
    private Label _pvpMine;
    private Label _pvpZoneName;
    private float _pvpNamesIn;
    private static readonly Color PvpFeedColor;
    private const float RankW = 480f;
    private const float RankH = 720f;
    private const float HallH = 108f;
    private static readonly float[] RankCols;

    private const int BoardLines = 6;
    private const float RequestorShift = 34f;
    private const float BoardLineRight = 236f;
    private UiFrame _reqList;
    private UiFrame _reqDetail;
    private QuestInfo[] _boardQuests;
    private int _boardNpc;
    private int _boardSelected;
    private int _boardPage;
    private static readonly (string, string)[] QuestKinds;

    private static readonly Color LogPanel;
    private static readonly Color LogBorder;
    private static readonly Color LogSelected;
    private static readonly Color LogOrange;
    private const float LogWidth = 960f;
    private const float LogHeight = 620f;
    private UiFrame _questWin;
    private VBoxContainer _questList;
    private TextureRect _questIcon;
    private Label _questName;
    private Label _questKind;
    private Label _questCount;
    private RichTextLabel _questBody;
    private CheckBox _questTrack;
    private int _questSelected;
    private readonly HashSet<string> _questFolded;
    private static readonly Color QuestGold;
    private static readonly Color QuestText;
    private PanelContainer _tracker;
    private Button _trackerTitle;
    private RichTextLabel _trackerBody;
    private bool _trackerOpen;
    private readonly HashSet<int> _untracked;

    private UiFrame _repairMine;
    private UiFrame _repairOrder;
    private int _repairNpc;
    private Dictionary<int, long> _repairCosts;
    private readonly List<int> _repairList;
    private int _repairMinePage;
    private int _repairOrderPage;
    private const int RepairLines = 5;

    private ScenePlayer _scene;
    private AudioStreamPlayer _mapMusic;
    private Label3D _selfName;
    private HashSet<long> _friendsOnline;
    private const float TargetLoseDistance = 2500f;

    private const int ShopPageSize = 8;
    private UiFrame _shop;
    private ShopOpened _shopOpen;
    private ShopItem[] _shopBack;
    private Node3D _shopNpc;
    private readonly Dictionary<int, long> _shopSell;
    private readonly List<UiSlot> _shopBuySlots;
    private readonly List<UiSlot> _shopBackSlots;
    private int _shopBuyPage;
    private int _shopBackPage;
    private int _shopSelBuy;
    private int _shopSelBack;
    private const string ShopMoneySound = "R2_Sound_UI.ui_active.UI_Action_ShareMoney";
    private long _shopZeny;

    private const int MenuSmith = 35;
    private static readonly string[] SmithOptions;
    private UiFrame _wpnLvUp;
    private UiFrame _wpnType;
    private UiFrame _wpnName;
    private Control _wpnAlarm;
    private Tween _wpnPulse;
    private SmithTitles _smith;
    private bool _smithAsked;
    private int _smithSlot;
    private bool _smithDone;
    private int _smithTypeIndex;
    private SmithTitle[] _smithList;

    private const float StaminaMaxDefault = 100f;
    private const float SprintMul = 1.4f;
    private const float SprintDrain = 20f;
    private const float StaminaRegen = 25f;
    private const float StaminaRegenDelay = 0.8f;
    private const float StaminaRecover = 25f;
    private float _stamina;
    private float _staminaMax;
    private float _staminaIdle;
    private bool _sprinting;
    private bool _exhausted;
    private bool _testSprint;
    private const float SprintRampTime = 0.2f;
    private float _sprintRamp;
    private (string, string) _expTexts;
    private Label _expHover;

    private const int SupplySlots = 5;
    private UiFrame _supply;
    private SupplyOpened _supplyOpen;
    private Node3D _supplyNpc;
    private SupplyTradeInfo _supplyTrade;
    private int _supplyGroup;

    private const float SwimDepth = 100f;
    private const float WaterReach = 140f;
    private const float BreathDepth = 200f;
    private const float BreathRefill = 30f;
    private const string AnimSwim = "NM_G_CMN_Swim01";
    private const string AnimSwimStand = "NM_G_CMN_SwimStand01";
    private const string AnimSwimDie = "NM_G_CMN_Suffocation01";
    private bool _swimming;
    private bool _swimForward;
    private const float SwimDownPitch = -0.8f;
    private const float SwimUpPitch = -0.15f;
    private float _waterZ;

    public int AutoDive;
    private float? _pursueZ;
    private float _oxygenLeft;
    private float _oxygenMax;
    private bool _handsHidden;
    private const float BreathWarn = 0.2f;
    private const string FxWaterMove = "12031";
    private const string FxWaterStand = "12032";
    private const string FxWaterDust = "12035";
    private const string FxAirBreath = "13022";
    private float _waterFxCheck;
    private float _airBreath;
    private Vector3 _waterFxFrom;
    private FxEffect _waterDust;

    private static readonly Color FeedItem = new(1f, 0f, 1f);
    private static readonly Color FeedExp = new(1f, 1f, 0.4f);
    private static readonly Color FeedZeny = new(1f, 1f, 0f);
    private const float TalkCamFollow = 6f;
    private const float TalkCamDistance = 2.3f;
    private const float TalkCamSide = 0.9f;
    private const float TalkCamDrop = 0.25f;
    private const float TalkObjectFit = 1.1f;
    private const float TalkObjectMin = 1.5f;
    private const float MapScale = 0.02f;
    private static readonly Dictionary<string, Vector3> ObjectFront = new()
    {
        ["Mesh:Actobj_S.milepost.Rag2_s_kafra_questprogress"] = new Vector3(-170f, 822f, -119f),
        ["Mesh:Actobj_S.milepost.Rag2_s_mail_post"] = new Vector3(-838f, 976f, -209f),
    };
    private UiLayer _uiLayer;
    private float _talkBlend;
    private bool _talkHud;
    private readonly List<Control> _hiddenForTalk;
    private bool _talkTo;
    private PopupMenu _targetMenu;
    private Label _targetHpText;
    public string TestNpcName;
    public Vector3? AutoWalkTo;

    private const float TradeInviteSeconds = 30f;
    private UiFrame _trade;
    private UiFrame _tradeAlarm;
    private UiFrame _playerMenu;
    private readonly List<UiSlot> _tradeMine;
    private readonly List<UiSlot> _tradeTheirs;
    private TradeState _tradeState;
    private TradeInvite _tradeInvite;
    private float _tradeInviteLeft;
    private int _menuPlayer;
    private bool _autoTrade;
    private bool _autoTradeConfirm;
    private static readonly Color WaterTint = new("85b3d4");

    private static readonly Color UnderwaterFog = new("88c9e6");
    private const float UnderwaterFogDensity = 0.018f;

    private ColorRect _underwater;
    private bool _cameraUnderwater;
    private CanvasLayer _viewer;
    private ItemList _viewerAnims;
    private ItemList _viewerFx;
    private LineEdit _viewerAnimFind;
    private LineEdit _viewerFxFind;
    private CheckBox _viewerLoop;
    private OptionButton _viewerFxOn;
    private Label _viewerPicked;
    private string _previewAnim;
    private FxEffect _previewFx;
    private const int MenuShip = 15;

    private readonly List<UiSlot> _weaponSlots;

    private static readonly (string Table, int X, float Size, int Height, string Align)[] EquipCells =
    {
        ("HEADGEAR", 104, 92f, 16, "center"), ("FACIAL", 104, 92f, 34, "center"),
        ("MISC", 1, 46f, 16, "left"), ("MISC", 52, 46f, 16, "left"), ("HAND", 115, 46f, 0, "left"),
        ("HAND", 178, 46f, 0, "right"), ("ROBE", 64, 46f, 155, "right"), ("ACCESSORY", 1, 46f, 0, "left"),
        ("ACCESSORY", 52, 46f, 0, "left"), ("TRINKET", 1, 46f, 0, "left"), ("JTRINKET", 52, 46f, 0, "left"),
        ("BODY", 94, 92f, 102, "center"), ("ARMOR", 94, 92f, 141, "center"), ("SHOES", 104, 92f, 0, "center"),
        ("ARMLET", 1, 46f, 0, "left"), ("ARMLET", 62, 46f, 0, "left"), ("GARMENT", 104, 92f, 172, "center"),
    };

    private const string HandRGhost = "res://assets/ui/weapon_icon/1001_s.dds";
    private const string HandLGhost = "res://assets/ui/item_icon/32.dds";

    private static readonly (string Id, string Path, int Width, int X, string Align)[] HandCells =
    {
        ("HAND_R", HandRGhost, 300, 1, "left"), ("HAND_L", HandLGhost, 320, 178, "right"),
    };

    private const float CellW = 46f;
    private const float CellH = 46f;
    private const float CellStepX = 62f;
    private const float CellStepY = 49f;

    private static readonly Color CellBg = new(0.1137f, 0.1608f, 0.2392f);
    private static readonly Color CellBorder = new(0.7843f, 0.6353f, 0.4588f);
    private static readonly Color CellGold = new(0.8353f, 0.7294f, 0.4431f);
    private static readonly Color CellText = new(0.8706f, 0.8431f, 0.7765f);
    private static readonly Color CellBroken = new(1f, 0.42f, 0.42f);

    private static readonly ShaderMaterial GhostMaterial = EquipCollage.GhostTint();

    private readonly List<(Panel Backdrop, UiSlot Slot)> _equipCells;

    private readonly Dictionary<string, (Control Bg, Label Text, float Scale)> _charBars;
    private const float CharBarW = 222f;

    private static readonly Color PortalColor = new("6effFF");

    private const int WorldMapPixels = 512;
    private const float WorldMapTrim = 0.02f;
    private UiFrame _worldMap;
    private SubViewport _worldMapView;
    private Camera3D _worldMapCam;
    private Control _worldMapDots;
    private TextureRect _worldMapMe;
    private TextureRect _worldMapTop;
    private Aabb _mapBounds;
    private int _worldMapPortals;
    private int _worldMapShown;

    private static readonly (int Size, Color Main, Color Breath)[] WorldMapFonts =
    {
        (22, new Color("b3a88e"), new Color("806e50")),
        (12, new Color("b3a88e"), new Color("806e50")),
        (18, new Color("d9d9d9"), new Color("8c8c8c")),
        (14, new Color("6effFF"), new Color("009999")),
    };
    private const float WorldMapLineGap = 4f;
    private Godot.Collections.Dictionary _worldMapTable;
    private TextureRect _worldMapBack;
    private readonly TextureRect[] _worldMapPieces;
    private Control _worldMapLabels;
    private readonly List<Control> _worldMapQuestIcons;

    private bool _worldMapOriginal;

    private const string ZoneAlertsFile = "res://assets/zone_alerts.json";
    private const float ZoneAlertHold = 5f;
    private const float ZoneAlertFade = 1f;
    private const float ZoneAlertGap = 0.8f;
    private static readonly Color ZoneAlertGreen = new("1bb824");
    private Dictionary<string, Dictionary<string, string>> _zoneTexts;
    private RichTextLabel _zoneAlert;
    private Tween _zoneTween;
    private int _zone;
    private float _zoneCheck;
    public int ZoneShown;
    private Node _beaconsFor;
    public int WayBeacons;
    private readonly MapFx _mapFx;

    public string MapFxOnly;
    private RichTextLabel _announce;
    private Tween _announceTween;
    private const float AnnounceHold = 8f;
}
