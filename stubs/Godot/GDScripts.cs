// Stand-in for the game's GDScript side, which is not in this repository: character.gd (builds and dresses the
// character models), sound_bank.gd (the sound tables and the players of the sounds), graphics.gd (the HD textures)
// and the model loader, all of which read the original client's data. This stand-in builds no model and plays
// nothing: a character is a Node3D that keeps what it is told, with an empty skeleton and an animation player with
// no animations; the sound bank has no sounds; the loader has no data folder.
// ResourceLoader.Load answers these scripts for their res:// paths; New builds the script's node, and Call on the
// script itself reaches its static functions (make_player, table...).

namespace Godot;

internal static class GDScripts
{
    private static readonly GDScript Character = new CharacterScript { ResourcePath = "res://character.gd" };
    private static readonly GDScript SoundBank = new SoundBankScript { ResourcePath = "res://sound_bank.gd" };
    private static readonly GDScript Graphics = new GraphicsScript { ResourcePath = "res://graphics.gd" };
    private static readonly GDScript Loader = new LoaderScript { ResourcePath = "res://loader.gd" };

    /// <summary>The script at the path, loaded once as the engine caches it; null for any other path.</summary>
    internal static GDScript Find(string path) => path switch
    {
        "res://character.gd" => Character,
        "res://sound_bank.gd" => SoundBank,
        "res://graphics.gd" => Graphics,
        "res://loader.gd" => Loader,
        _ => null,
    };
}

/// <summary>character.gd: New builds a bare character; make_player a Norman male player.</summary>
internal sealed class CharacterScript : GDScript
{
    public override Variant New(params Variant[] args) => new CharacterModel();

    public CharacterModel MakePlayer(GodotObject loader)
    {
        var node = new CharacterModel();
        node.Build(loader, "NM_M", new[] { "NM_M" }, System.Array.Empty<string>());
        return node;
    }
}

/// <summary>A character model: keeps its body, look, parts, attachments, scale and heights. Its skeleton has no
/// bones and its animation player no animations, since no mesh or motion of the original is loaded.</summary>
internal sealed class CharacterModel : Node3D
{
    public Skeleton3D Skeleton { get; } = new() { Name = "Skeleton" };
    public AnimationPlayer Player { get; } = new() { Name = "AnimationPlayer" };
    public string BodyPrefix { get; set; } = "";
    /// <summary>Height of the feet and of the head over the model's origin.</summary>
    public float FootHeight { get; set; }
    public float HeadHeight { get; set; }
    /// <summary>The animation during which the character's sounds are muted.</summary>
    public string SilentAnim { get; set; } = "";
    public int Hair { get; set; }
    public Color HairColor { get; set; } = Colors.White;
    public Color EyeColor { get; set; } = Colors.White;
    public int Brow { get; set; }
    public int Eye { get; set; }
    public string HairVariant { get; set; } = "";
    /// <summary>The mesh key worn on each body part ("BD", "HN", "PT", "LG").</summary>
    public readonly Dictionary<string, string> BodyParts = new();

    public CharacterModel()
    {
        AddChild(Skeleton);
        AddChild(Player);
    }

    public void Build(GodotObject loader, string prefix, string[] models, string[] animFilter) => BodyPrefix = prefix;

    public void BuildStatic(GodotObject loader, string mesh) { }   // loads no mesh: the original's art is not here

    public void BuildGlb(string path) { }   // loads no scene: the art is not here

    public void SetBody(GodotObject loader, string prefix) => BodyPrefix = prefix;

    public void SetLook(GodotObject loader, int hair, Color hairColor, Color eyeColor, int brow, int eye)
    {
        Hair = hair;
        HairColor = hairColor;
        EyeColor = eyeColor;
        Brow = brow;
        Eye = eye;
    }

    public void SetBodyPart(GodotObject loader, string part, string key) => BodyParts[part] = key;

    public void SetHairVariant(GodotObject loader, string part) => HairVariant = part;

    /// <summary>No mesh file of the original is there to find.</summary>
    public bool HasMesh(GodotObject loader, string key) => false;

    /// <summary>A piece on a bone attachment of the skeleton, named after its node ("Weapon", "Sheath",
    /// "Shield"...); an empty mesh takes the piece off.</summary>
    public void SetAttachment(GodotObject loader, string mesh, string bone, string node)
    {
        var at = Skeleton.GetNodeOrNull<BoneAttachment3D>(node);
        if (mesh == "")
        {
            if (at == null) return;
            Skeleton.RemoveChild(at);
            at.QueueFree();
            return;
        }
        if (at == null) Skeleton.AddChild(at = new BoneAttachment3D { Name = node });
        at.BoneName = bone;
        at.SetMeta("alias", bone);
        at.SetMeta("mesh", mesh);
    }

    /// <summary>Moves the weapon to the bone of the alias (a stance's hand or back).</summary>
    public void WeaponBone(string alias)
    {
        if (Skeleton.GetNodeOrNull<BoneAttachment3D>("Weapon") is not { } weapon) return;
        weapon.BoneName = alias;
        weapon.SetMeta("alias", alias);
    }

    /// <summary>Scales the model; its feet and head follow.</summary>
    public void SetModelScale(float scale)
    {
        float by = scale / Scale.Z;
        Scale = Vector3.One * scale;
        FootHeight *= by;
        HeadHeight *= by;
    }

    /// <summary>The first animation whose name holds one of the words, tried in their order; "" when none does.</summary>
    public string FindAnim(string[] words)
    {
        var names = Player.GetAnimationList();
        foreach (var word in words)
            foreach (var name in names)
                if (name.Contains(word, StringComparison.OrdinalIgnoreCase)) return name;
        return "";
    }

    /// <summary>The height over the feet of the first bone whose name holds each part.</summary>
    public Collections.Dictionary Measure(string[] parts)
    {
        var heights = new Collections.Dictionary();
        foreach (var part in parts)
            for (int i = 0; i < Skeleton.GetBoneCount(); i++)
                if (Skeleton.GetBoneName(i).Contains(part, StringComparison.OrdinalIgnoreCase))
                {
                    heights[part] = Skeleton.GetBoneGlobalPose(i).Origin.Z * Scale.Z - FootHeight;
                    break;
                }
        return heights;
    }
}

/// <summary>sound_bank.gd: the tables of the original's sounds, empty here, and the players, which play nothing.</summary>
internal sealed class SoundBankScript : GDScript
{
    /// <summary>The attack frames, the body kinds and the battle sounds, with no entries.</summary>
    private readonly Collections.Dictionary _table = new()
    {
        ["atk"] = new Collections.Dictionary(),
        ["body"] = new Collections.Dictionary(),
        ["battle"] = new Collections.Dictionary(),
    };

    public Collections.Dictionary Table() => _table;

    /// <summary>No sound file of the original is there: no stream.</summary>
    public AudioStream ByIndex(int id) => null;
    public AudioStream Stream(string name) => null;

    public void Play3d(Node3D owner, AudioStream stream, float volume, float delay) { }   // plays nothing
    public void PlayUi(Node host, AudioStream stream, float volume) { }   // plays nothing
    public void PlayPathUi(Node host, string path, float volume) { }   // plays nothing
    public void PlayPath3d(Node3D owner, string path, float volume) { }   // plays nothing
}

/// <summary>graphics.gd: swaps the map's textures for the HD ones; the map here holds none of the original's.</summary>
internal sealed class GraphicsScript : GDScript
{
    public void SetHdTextures(Node mapRoot, bool on) { }   // swaps no texture
}

/// <summary>The model loader's script: New builds the loader.</summary>
internal sealed class LoaderScript : GDScript
{
    public override Variant New(params Variant[] args) => new ModelLoader();
}

/// <summary>The model loader: the original client's data folder ("" with no data) and the map's JSON it read
/// (empty, no map read).</summary>
internal sealed class ModelLoader : RefCounted
{
    public string DataDir { get; set; } = "";
    private readonly Collections.Dictionary _json = new();
}
