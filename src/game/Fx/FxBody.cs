/*
 * Describes effect targets, loads the effect tables from two JSON files in the data directory into
 * static dictionaries, and then answers lookups and builds Godot resources from those tables. Load
 * has to run first. It fills the emitter classes, materials, meshes, effects, skill sets and the
 * basic-attack list, and RegisterMapEmitters and MapEmitterClass later add map-specific entries on
 * top. Textures, static meshes, vertex arrays, materials and shaders are built on first request
 * and kept in caches keyed by name or key for the rest of the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Godot;

namespace RO2.Fx;

/// Um alvo do efeito (jogador ou monstro vivo): o nó do ator + suas dimensões para as âncoras relativas
/// do sistema de efeitos.
public sealed record FxBody(Node3D Node, float Height, float Foot, float Radius)
{
    /// <summary>
    /// Becomes false once the Godot node is freed; callers should check it before reading Center or
    /// Yaw.
    /// </summary>
    public bool Valid => GodotObject.IsInstanceValid(Node);
    /// <summary>
    /// The anchor is lifted along Z by Foot plus Height from the node's position. For example, Foot
    /// 0.2 and Height 1.5 put it 1.7 above the node.
    /// </summary>
    public Vector3 Center => Node.Position + new Vector3(0, 0, Foot + Height);
    /// <summary>
    /// Takes the heading in radians from the basis X axis using atan2(X.Y, X.X), then divides it by
    /// the constant to get the unit the effect props use.
    /// </summary>
    public float Yaw => Mathf.Atan2(Node.Transform.Basis.X.Y, Node.Transform.Basis.X.X) / 9.58738e-05f;
}

public static partial class FxLibrary
{
    /// <summary>
    /// Set by Load and used as the root for texture and mesh file paths; it stays empty until Load
    /// runs.
    /// </summary>
    static string _dataDir = "";
    /// <summary>
    /// Maps an effect class to its ordered emitter list. Lookups ignore case, so "Map.Foo" and
    /// "map.foo" are the same key.
    /// </summary>
    static readonly Dictionary<string, List<(string cls, FxEmitterDef def)>> _classes = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Maps a material name to its texture name and blend index; DrawOfBlend turns the index into a
    /// draw style.
    /// </summary>
    static readonly Dictionary<string, (string tex, int blend)> _materials = new();
    static readonly Dictionary<string, (string file, string[] mats)> _meshes = new();
    static readonly Dictionary<string, FxInfo> _effects = new();
    static readonly Dictionary<string, SkillFx> _skills = new();
    static readonly List<string> _basic = new();
    static readonly Dictionary<string, Texture2D> _textures = new();

    public static bool Loaded { get; private set; }

    static Vector3 V(JsonElement a) => new(a[0].GetSingle(), a[1].GetSingle(), a[2].GetSingle());

    static string[] Ids(JsonElement v, string k)
    {
        var r = new List<string>();
        // A missing key yields an empty array. A null array entry becomes "" so that positions in
        // the list still line up.
        if (v.TryGetProperty(k, out var a)) foreach (var x in a.EnumerateArray()) r.Add(x.GetString() ?? "");
        return r.ToArray();
    }

    public static bool Load(string dataDir)
    {
        // Repeat calls do nothing. Loaded is set only at the end, so a failed or interrupted load
        // can be retried.
        if (Loaded) return true;
        _dataDir = dataDir;
        var p1 = dataDir.PathJoin("fx/EffectC.json");
        var p2 = dataDir.PathJoin("fx/effects.json");
        // Both files are required. If either is missing, nothing is read and false is returned.
        if (!FileAccess.FileExists(p1) || !FileAccess.FileExists(p2)) return false;
        using (var d1 = JsonDocument.Parse(FileAccess.GetFileAsString(p1)))
        {
            var root = d1.RootElement;
            foreach (var cls in root.GetProperty("effects").EnumerateObject())
            {
                var list = new List<(string, FxEmitterDef)>();
                foreach (var em in cls.Value.EnumerateArray())
                {
                    var c = em.GetProperty("class").GetString() ?? "";
                    // The props stay as the raw string from the file; FxProps receives it
                    // unchanged.
                    list.Add((c, new FxEmitterDef(c, new FxProps(em.GetProperty("props").GetString() ?? ""))));
                }
                _classes[cls.Name] = list;
            }
            foreach (var m in root.GetProperty("materials").EnumerateObject())
                _materials[m.Name] = ((m.Value.TryGetProperty("tex", out var tx) ? tx.GetString() ?? "" : ""),
                                      m.Value.TryGetProperty("blend", out var bl) ? bl.GetInt32() : 0);
            foreach (var ms in root.GetProperty("meshes").EnumerateObject())
            {
                var mats = new List<string>();
                foreach (var m in ms.Value.GetProperty("materials").EnumerateArray()) mats.Add(m.GetString() ?? "");
                _meshes[ms.Name] = (ms.Value.GetProperty("file").GetString() ?? "", mats.ToArray());
            }
        }
        using (var d2 = JsonDocument.Parse(FileAccess.GetFileAsString(p2)))
        {
            var root = d2.RootElement;
            foreach (var f in root.GetProperty("effects").EnumerateObject())
            {
                var v = f.Value;
                _effects[f.Name] = new FxInfo(v.GetProperty("class").GetString() ?? "", v.GetProperty("bone").GetString() ?? "",
                    v.GetProperty("attach").GetBoolean(), v.GetProperty("ground").GetBoolean(), v.GetProperty("zcenter").GetSingle(),
                    v.GetProperty("loop").GetBoolean(), v.GetProperty("softkill").GetBoolean(), v.GetProperty("duration").GetSingle(),
                    v.GetProperty("speed").GetSingle(), V(v.GetProperty("offset")), V(v.GetProperty("rot")),
                    v.TryGetProperty("sound", out var so) ? so.GetInt32() : 0);
            }
            // A weapon type's index into this list is the key that Basic uses.
            foreach (var a in root.GetProperty("basic").EnumerateArray()) _basic.Add(a.GetString() ?? "");
            foreach (var s in root.GetProperty("skills").EnumerateObject())
                _skills[s.Name] = new SkillFx(Ids(s.Value, "cast"), Ids(s.Value, "active"), Ids(s.Value, "shot"),
                    Ids(s.Value, "blow"), Ids(s.Value, "damage"), Ids(s.Value, "critical"));
        }
        Loaded = true;
        return true;
    }

    /// <summary>Registra emitters de efeito no escopo da classe do mapa. Vêm pré-processados — classe + props
    /// brutos do EmitterDef, identificados pelo nome. "material": nome do material (textura em "tex"; "blend"
    /// = índice do tipo de mistura, ver DrawOfBlend); materiais já conhecidos não são substituídos.</summary>
    public static void RegisterMapEmitters(Godot.Collections.Dictionary emitters, Godot.Collections.Dictionary materials)
    {
        if (emitters != null) foreach (var (k, v) in emitters)
        {
            var d = v.AsGodotDictionary();
            // An emitter entry with no "class" is treated as a SpriteEmitter.
            var cls = d.TryGetValue("class", out var c) ? c.AsString() : "SpriteEmitter";
            // A later map entry with the same name replaces an earlier one, unlike materials.
            _mapEmitters[k.AsString()] = (cls, new FxEmitterDef(cls, new FxProps(d.TryGetValue("props", out var pr) ? pr.AsString() : "")));
        }
        if (materials != null) foreach (var (k, v) in materials)
        {
            var d = v.AsGodotDictionary();
            // TryAdd leaves an existing material untouched, so the global table wins over map
            // data.
            _materials.TryAdd(k.AsString(), (d.TryGetValue("tex", out var t) ? t.AsString() : "", d.TryGetValue("blend", out var b) ? b.AsInt32() : 0));
        }
    }

    static readonly Dictionary<string, (string cls, FxEmitterDef def)> _mapEmitters = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Matches prop lines such as "Emitters(0)=SpriteEmitter'Spark'" and captures the quoted name,
    /// Spark in this case. Multiline lets ^ match at the start of every line.
    /// </summary>
    static readonly Regex EmitterRef = new(@"^Emitters\(\d+\)=\w+'([^']+)'", RegexOptions.Multiline);

    /// <summary>Classe de efeito de um ActorEffect do mapa: junta as referências ao Emitters(i) das props,
    /// nessa ordem (chave Map.<actorKey>). Null → algum emitter não registrado ou nenhuma referência.</summary>
    public static string MapEmitterClass(string actorKey, string props)
    {
        var list = new List<(string, FxEmitterDef)>();
        foreach (Match m in EmitterRef.Matches(props))
        {
            // A single unknown reference aborts the whole class, so a partial emitter list is
            // never registered.
            if (!_mapEmitters.TryGetValue(m.Groups[1].Value, out var e)) return null;
            list.Add(e);
        }
        if (list.Count == 0) return null;
        var cls = "Map." + actorKey;
        // Each call overwrites the class for this actor key. The returned name can then be passed
        // to HasClass and Emitters like a class from EffectC.json.
        _classes[cls] = list;
        return cls;
    }

    /// <summary>
    /// Gives the type's default, null for a class, when the id is unknown.
    /// </summary>
    public static FxInfo Effect(string id) => _effects.GetValueOrDefault(id);
    public static IEnumerable<KeyValuePair<string, FxInfo>> Effects => _effects;

    /// <summary>Skill do personagem: `level` é 1-10 (a chave do arquivo é skill*100+level); cai no level 1 se
    /// aquele level não tiver efeitos; null se a skill não tem efeitos.</summary>
    public static SkillFx Skill(int baseId, int level = 1) =>
        _skills.GetValueOrDefault((baseId * 100 + level).ToString()) ?? _skills.GetValueOrDefault((baseId * 100 + 1).ToString());
    /// <summary>Efeitos dos ataque básicos do tipo de arma do personagem (lista "basic" do fx/effects.json).</summary>
    public static SkillFx Basic(int weaponType) => weaponType >= 0 && weaponType < _basic.Count ? _skills.GetValueOrDefault(_basic[weaponType]) : null;

    public static bool HasClass(string cls) => _classes.ContainsKey(cls);
    /// <summary>
    /// An unknown class gets a fresh empty list on every call, so adding to it never changes the
    /// registry.
    /// </summary>
    internal static List<(string cls, FxEmitterDef def)> Emitters(string cls) => _classes.GetValueOrDefault(cls) ?? new();

    public static Texture2D Texture(string name) => Tex(name);

    /// <summary>Textura pelo nome do pacote (Pacote.Grupo.Nome → fx/Pacote/Grupo/Nome no diretório de dados),
    /// .png primeiro e depois .dds; em cache, null se o nome é vazio ou o arquivo não existe.</summary>
    static Texture2D Tex(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        if (_textures.TryGetValue(name, out var t)) return t;
        foreach (string ext in new[] { ".png", ".dds" })
        {
            // Every dot becomes a path separator, so "Pkg.Grp.Name" turns into
            // fx/Pkg/Grp/Name.png, and if that is absent, .dds.
            string path = _dataDir.PathJoin("fx/" + name.Replace('.', '/') + ext);
            if (FileAccess.FileExists(path))
            {
                t = ImageTexture.CreateFromImage(Image.LoadFromFile(path));
                break;
            }
        }
        // A miss is cached as null as well, so a missing texture is looked up on disk only once.
        return _textures[name] = t;
    }

    static QuadMesh _quad;
    /// <summary>
    /// One 2×2 quad, created lazily and shared by every caller.
    /// </summary>
    internal static Mesh Quad => _quad ??= new QuadMesh { Size = new Vector2(2, 2) };

    static readonly Dictionary<string, Vector3[]> _meshVerts = new();
    /// <summary>Vértices em espaço do modelo do mesh estático, em cache por nome.</summary>
    internal static Vector3[] MeshVertices(string name)
    {
        if (_meshVerts.TryGetValue(name, out var v)) return v;
        var pts = new List<Vector3>();
        // Vertices from all surfaces are joined in surface order. An unknown mesh caches an empty
        // array.
        if (StaticMesh(name, out _) is ArrayMesh am)
            for (int s = 0; s < am.GetSurfaceCount(); s++) pts.AddRange(am.SurfaceGetArrays(s)[(int)Mesh.ArrayType.Vertex].AsVector3Array());
        return _meshVerts[name] = pts.ToArray();
    }
    static readonly Dictionary<string, Mesh> _meshCache = new();
    static readonly Dictionary<string, Material> _matCache = new();
    static readonly Dictionary<string, Shader> _shaders = new();

    /// <summary>Mesh estático como Mesh de superfícies triangulares; `sections` em ordem de superfície com
    /// (textura, blend) do material. Null se desconhecido.</summary>
    internal static Mesh StaticMesh(string name, out (string texture, int blend)[] sections)
    {
        sections = System.Array.Empty<(string, int)>();
        if (!_meshes.TryGetValue(name, out var entry)) return null;
        var secs = new List<(string, int)>();
        if (!_meshCache.TryGetValue(name, out var mesh))
        {
            var am = new ArrayMesh();
            // Backslashes in the stored file path are converted so the path resolves under the
            // data directory.
            using (var top = GD.BytesToVar(FileAccess.GetFileAsBytes(_dataDir.PathJoin(entry.file.Replace('\\', '/')))))
            {
                foreach (var s in top.AsGodotArray())
                {
                    using var rec = s.AsGodotArray(); // [materialIdx, vertices, normals, uv, tris]
                    // Records with no triangle indices are skipped and add no surface, so surface
                    // indices count only kept records.
                    if (rec[4].AsInt32Array().Length == 0) continue;
                    var arr = new Godot.Collections.Array();
                    arr.Resize((int)Mesh.ArrayType.Max);
                    arr[(int)Mesh.ArrayType.Vertex] = rec[1];
                    arr[(int)Mesh.ArrayType.Normal] = rec[2];
                    arr[(int)Mesh.ArrayType.TexUV] = rec[3];
                    arr[(int)Mesh.ArrayType.Index] = rec[4];
                    am.AddSurfaceFromArrays(Mesh.PrimitiveType.Triangles, arr);
                    int mi = rec[0].AsInt32();
                    // The surface name carries the material name; an out-of-range material index
                    // leaves it as "".
                    am.SurfaceSetName(am.GetSurfaceCount() - 1, mi < entry.mats.Length ? entry.mats[mi] : "");
                }
            }
            mesh = _meshCache[name] = am;
        }
        // Sections are rebuilt from the current material table on every call, so materials
        // registered after the mesh was cached still apply.
        for (int s = 0; s < mesh.GetSurfaceCount(); s++)
        {
            var (tex, blend) = _materials.GetValueOrDefault(((ArrayMesh)mesh).SurfaceGetName(s));
            // An unknown material name gives (null, 0), which becomes an untextured PTDS_Regular
            // section.
            secs.Add((tex ?? "", blend));
        }
        sections = secs.ToArray();
        return mesh;
    }

    /// <summary>Material das partículas por estilo de desenho e textura; `twoSided` desliga back-face culling.
    /// `instanced` liga o recorte da textura no INSTANCE_CUSTOM.xy/zw.</summary>
    internal static Material ParticleMaterial(string draw, string texture, bool twoSided = true, bool instanced = true)
    {
        // All four inputs are part of the key, so the same texture drawn single-sided or
        // non-instanced gets its own material.
        string key = draw + "|" + texture + "|" + twoSided + "|" + instanced;
        if (_matCache.TryGetValue(key, out var m)) return m;
        var sm = new ShaderMaterial { Shader = ShaderFor(draw, twoSided) };
        var tex = Tex(texture);
        if (tex != null) sm.SetShaderParameter("tex", tex);
        // With no texture, the shader samples plain white, so only vertex COLOR shows.
        sm.SetShaderParameter("has_tex", Tex(texture) != null);
        sm.SetShaderParameter("instanced", instanced);
        return _matCache[key] = sm;
    }

    internal static string DrawOfBlend(int blend) => blend switch // índice do enum EMaterialBlend
    {
        2 => "PTDS_AlphaBlend", 3 => "PTDS_Translucent", 4 => "PTDS_Modulated", 1 => "Masked", _ => "PTDS_Regular"
    };

    /// <summary>Shader por estilo de desenho × face: `blend` = modo de mistura do render_mode e `frag` = corpo do
    /// fragment() (ALBEDO; ALPHA). `twoSided` liga cull_disabled, senão cull_back.</summary>
    static Shader ShaderFor(string draw, bool twoSided)
    {
        // Shaders depend only on draw style and culling, so many materials share one shader.
        string key = draw + twoSided;
        if (_shaders.TryGetValue(key, out var s)) return s;
        var (blend, frag) = draw switch
        {
            "PTDS_AlphaBlend" => ("blend_mix", "ALBEDO = c.rgb; ALPHA = c.a;"),
            "PTDS_AlphaModulate_MightNotFogCorrectly" => ("blend_premul_alpha", "ALBEDO = c.rgb; ALPHA = c.a;"),
            "PTDS_Brighten" => ("blend_premul_alpha", "ALBEDO = c.rgb; ALPHA = clamp(max(c.r, max(c.g, c.b)), 0.0, 1.0);"),
            "PTDS_Darken" => ("blend_mul", "ALBEDO = vec3(1.0) - c.rgb;"),
            "PTDS_Modulated" => ("blend_mul", "ALBEDO = c.rgb * 2.0;"),
            "PTDS_Regular" => ("blend_mix", "ALBEDO = c.rgb;"),
            "Masked" => ("blend_mix", "ALBEDO = c.rgb; ALPHA = c.a; ALPHA_SCISSOR_THRESHOLD = 0.5;"),
            _ => ("blend_add", "ALBEDO = c.rgb; ALPHA = 1.0;"),
        };
        // Instanced draws remap UV into a sub-rectangle. With INSTANCE_CUSTOM xy=(0.5,0) and
        // zw=(0.5,0.5), UV (1,1) becomes (1,0.5). The effects never write depth, receive no
        // lighting and ignore fog.
        var shader = new Shader { Code =
$$"""
shader_type spatial;
render_mode unshaded, {{blend}}, depth_draw_never, {{(twoSided ? "cull_disabled" : "cull_back")}}, fog_disabled;
uniform sampler2D tex : source_color, filter_linear_mipmap, repeat_enable;
uniform bool has_tex;
uniform bool instanced = true; // MultiMesh: recorte da textura no INSTANCE_CUSTOM (raio/faisca: UV do vertice)
void vertex() {
	if (instanced)
		UV = INSTANCE_CUSTOM.xy + UV * INSTANCE_CUSTOM.zw;
}
void fragment() {
	vec4 c = (has_tex ? texture(tex, UV) : vec4(1.0)) * COLOR;
	{{frag}}
}

""" };
        return _shaders[key] = shader;
    }
}
