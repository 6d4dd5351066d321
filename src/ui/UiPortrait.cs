using System;
using System.Linq;
using Godot;

namespace RO2.UI;

// Portrait do personagem num SubViewport com mundo proprio, seguindo o personagem ao
// vivo: camera presa a um bone do personagem (bonename do .uiwin) ou, sem ele, enquadrando
// a cabeca ou o corpo inteiro a cada frame.
public partial class UiPortrait : Control
{
    // Bit de camada render usado por esta portrait; o rig do personagem e marcado com ele.
    public uint LayerBit = 4;

    /// <summary>
    /// The field of view is only 5 degrees. Camera distance is derived from it: the visible span is
    /// about distance × 0.0873.
    /// </summary>
    const float Fov = 5f;
    // Re-layera o rig do personagem a cada 0.5s.
    private float _relayer = 0f;
    private SubViewport _viewport;
    private Camera3D _camera;
    // Vem do template na construcao.
    internal readonly Def Source;
    String _bone;
    Vector3 _dir, _addPos;
    float _distance;
    Subject _subject;
    Skeleton3D _skeleton;
    int _boneIndex = -1;
    // ExtraYaw (graus): yaw extra ao redor do boneco apos o enquadramento calculado.
    public float ExtraYaw;
    // FaceFrom/FaceLift/FaceZoom: camera de rosto com direcao propria, elevacao e zoom.
    public Vector3? FaceFrom;
    public float FaceLift;
    public float FaceZoom = 1f;
    readonly TextureRect _display;
    float _popTop;
    const string PopShader =
        "shader_type canvas_item;\n" +
        "uniform float pop = 0.35;   // altura extra acima do circulo (fracao do diametro)\n" +
        "uniform float inner = 0.94; // raio da parte de dentro (fracao do raio): a borda da moldura continua aparecendo\n" +
        "uniform float cut = 0.12;   // acima de quanto do centro o personagem pode sair do circulo (fracao do diametro)\n" +
        "void fragment() {\n" +
        "    vec4 c = texture(TEXTURE, UV);\n" +
        "    float y = UV.y * (1.0 + pop);\n" +
        "    float cy = pop + 0.5;\n" +
        "    float d = length(vec2(UV.x - 0.5, y - cy));\n" +
        "    float inside = 1.0 - smoothstep(0.5 * inner - 0.01, 0.5 * inner + 0.005, d);\n" +
        "    float above = 1.0 - smoothstep(cy - cut - 0.02, cy - cut + 0.02, y);\n" +
        "    COLOR = vec4(c.rgb, c.a * max(inside, above));\n" +
        "}";


    Node3D _modelRoot;
    int _headBone = -1;
    int _headNub = -1;
    bool _framed;
    Vector3 _center;
    float _span;

    // Ultima caixa usada no enquadramento, pra conferir que ele segue o personagem.
    public Aabb LastBox;

    // Portrait sem um modelo especifico ainda: guarda o cenario do .uiwin (rendersize,
    // os pontos RenderTarget_* e o tom de fundo) e so monta o SubViewport — o modelo
    // chega depois pelo ShowModel.
    internal UiPortrait(Def d)
    {
        Source = d;
        MouseFilter = MouseFilterEnum.Ignore;

        var size = RoUi.Floats(d.Get("RenderTarget", "rendersize"));
        _bone = d.Get("RenderTarget", "bonename") ?? "";
        var dir = RoUi.Floats(d.Get("RenderTarget", "dir"));
        var add = RoUi.Floats(d.Get("RenderTarget", "addpos"));
        _dir = new Vector3(
            RoUi.At(dir, 0), RoUi.At(dir, 1), RoUi.At(dir, 2)
        );
        _addPos = new Vector3(RoUi.At(add, 0), RoUi.At(add, 1), RoUi.At(add, 2));
        // The camera distance is the midpoint of mindis and maxdis.
        _distance = (
            RoUi.F(d.Get("RenderTarget", "mindis")) + RoUi.F(d.Get("RenderTarget", "maxdis"))
        ) / 2;
        var bg = RoUi.Floats(d.Get("RenderTarget", "bgcolor"));

        var back = RoUi.Tex(d.Get("RenderTarget", "backimagefile"));
        if (back != null)
            AddChild(new TextureRect
            {
                Texture = back,
                ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
                StretchMode = TextureRect.StretchModeEnum.Scale,
                AnchorRight = 1, AnchorBottom = 1, MouseFilter = MouseFilterEnum.Ignore
            });

        _viewport = new SubViewport
        {
            // minimo defensivo: uma textura 0x0 explode ao render.
            Size = new Vector2I((int)Mathf.Max(RoUi.At(size, 0), 16), (int)Mathf.Max(RoUi.At(size, 1), 16)),
            TransparentBg = back != null,
            RenderTargetUpdateMode = SubViewport.UpdateMode.WhenParentVisible
        };

        _camera = new Camera3D
        {
            Fov = Fov,
            CullMask = 0, // nada do mundo; camada do personagem e setada no ShowSubject
            Near = 0.05f,
            Far = 2000,
            Current = true // unica camera = a usada pra renderizar o viewport
        };
        _camera.Environment = new Godot.Environment
        {    // bgcolor do .uiwin vem em 0-255: /255.
            BackgroundMode = back != null ? Godot.Environment.BGMode.ClearColor : Godot.Environment.BGMode.Color,
            BackgroundColor = new Color(RoUi.At(bg, 1) / 255, RoUi.At(bg, 2) / 255, RoUi.At(bg, 3) / 255),
            AmbientLightSource = Godot.Environment.AmbientSource.Color,
            AmbientLightColor = Colors.White,
            AmbientLightEnergy = 0.6f
        };
        _viewport.AddChild(_camera);

        AddChild(_viewport);
        Resized += () =>
        {
            // A resize smaller than 16 on either side keeps the previous size, so the render size
            // never reaches zero.
            if (Size.X >= 16 && Size.Y >= 16)
                _viewport.Size = new Vector2I((int)Size.X, (int)Size.Y);
        };
        _display = new TextureRect
        {
            Texture = _viewport.GetTexture(),
            ExpandMode = TextureRect.ExpandModeEnum.IgnoreSize,
            StretchMode = TextureRect.StretchModeEnum.Scale,
            AnchorRight = 1, AnchorBottom = 1, MouseFilter = MouseFilterEnum.Ignore
        };
        AddChild(_display);
    }

    public void ClearBackground()
    {
        _viewport.TransparentBg = true;
        if (_camera.Environment != null)
            _camera.Environment.BackgroundMode = Godot.Environment.BGMode.ClearColor;
    }

    /// <summary>
    /// Cancels the yaw of dir around Z. For dir (1,1,0), ExtraYaw becomes -45.
    /// </summary>
    public void FaceFront() => ExtraYaw = -Mathf.RadToDeg(Mathf.Atan2(_dir.Y, _dir.X));

    public record Subject(Node3D Node, float Height, float Foot, float Radius, bool Npc);

    public float PopTop
    {
        get => _popTop;
        set
        {
            _popTop = value;
            // Zero or negative turns the pop-out shader off and removes the material.
            bool on = value > 0;
            if (on) _viewport.TransparentBg = true; // fundo transparente pro shader recortar o circulo
            if (on && _camera.Environment != null)
                _camera.Environment.BackgroundMode = Godot.Environment.BGMode.ClearColor;
            if (!on) { _display.Material = null; return; }
            var mat = _display.Material as ShaderMaterial;
            if (mat == null)
                mat = new ShaderMaterial { Shader = new Shader { Code = PopShader } };
            mat.SetShaderParameter("pop", value);
            _display.Material = mat;
        }
    }

    public void ShowModel(Node3D model, Transform3D ueToGodot, Subject s)
    {
        if (_modelRoot == null)
        {   // mundo proprio do viewport, separado da cena principal
            // The world, root and light are built on the first call only. Later calls reuse them.
            _viewport.OwnWorld3D = true;
            _modelRoot = new Node3D { Name = "PortraitWorld" };
            _viewport.AddChild(_modelRoot);

            var sun = new DirectionalLight3D { LightEnergy = 1.1f };
            _viewport.AddChild(sun);
            sun.LookAtFromPosition(new Vector3(2, 3, 4), Vector3.Zero, Vector3.Up);
        }

        _modelRoot.Transform = ueToGodot;
        // One model at a time: every other child of the root is freed at the end of the frame.
        foreach (Node child in _modelRoot.GetChildren())
            if (child != model)
                child.QueueFree();
        // The model is added only when it is not already under the root.
        if (model.GetParent() != _modelRoot)
            _modelRoot.AddChild(model);
        ShowSubject(s);
    }

    // Troca o personagem da portrait em tempo real sem remontar o viewport; a camada do
    // personagem anterior e desmarcada e o proximo _Process re-layera o novo.
    public void ShowSubject(Subject s)
    {
        // Clears the layer bit on the old subject only when the node actually changes and still
        // exists.
        if (_subject != null && _subject.Node != s?.Node && GodotObject.IsInstanceValid(_subject.Node))
            SetLayer(LayerRoot(_subject), false);
        _subject = s;
        _camera.CullMask = LayerBit;
        // A zero timer makes the next _Process apply the layer bit at once.
        _relayer = 0;
        _skeleton = null;
        _boneIndex = -1;
        if (s != null && GodotObject.IsInstanceValid(s.Node))
        {
            // The subject's "skeleton" property is read through Get. When it holds no Skeleton3D,
            // the bone paths are off.
            var st = s.Node.Get("skeleton").As<Skeleton3D>();
            if (st != null)
            {
                _skeleton = st;
                _boneIndex = _bone == "" ? -1 : st.FindBone(_bone);
                if (_boneIndex < 0 && _bone != "" && !s.Npc && st.GetBoneCount() > 0 && _bone.Length <= 2)
                    _boneIndex = 0; // nomes de bone curtos demais: cai no primeiro bone
                // osso de cabeca real quando o bonename pedido termina em Head e nao existe
                _headBone = _boneIndex < 0 && _bone.EndsWith("Head") ? HeadBoneOf(st) : -1;
                _headNub = -1;
                // The last child of the head bone whose name contains "Nub" wins. The loop only
                // runs when a head bone was found.
                for (int i = 0; _headBone >= 0 && i < st.GetBoneCount(); i++)
                    if (st.GetBoneParent(i) == _headBone && st.GetBoneName(i).Contains("Nub"))
                        _headNub = i;
            }
        }
        _camera.Visible = s != null; // sem nada debaixo o viewport renderiza o vazio
        // Clears the framed flag, so the next frame snaps to the new subject instead of easing.
        _framed = false;
    }

    // Osso de cabeca: primeiro um nome exato (_Head/Head), depois qualquer um com Head que nao seja Nub.
    static int HeadBoneOf(Skeleton3D sk)
    {
        for (int i = 0; i < sk.GetBoneCount(); i++)
        {
            string n = sk.GetBoneName(i);
            if (n.EndsWith("_Head") || n == "Head") return i;
        }
        for (int i = 0; i < sk.GetBoneCount(); i++)
        {
            string n = sk.GetBoneName(i);
            if (n.Contains("Head") && !n.Contains("Nub")) return i;
        }
        return -1;
    }

    static Node LayerRoot(Subject s)
    {
        Skeleton3D st = s.Node.Get("skeleton").As<Skeleton3D>();
        return st != null ? st : s.Node;
    }

    Aabb BoxOf(Node3D node, Transform3D toMap)
    {
        Aabb? box = null;
        void Walk(Node n)
        {
            if (n is MeshInstance3D mi && mi.Visible)
            {
                // Each mesh's global box is mapped through toMap into the framing space.
                Aabb ext = toMap * mi.GlobalTransform * mi.GetAabb();
                box = box?.Merge(ext) ?? ext;
            }
            foreach (Node child in n.GetChildren())
                Walk(child);
        }
        Walk(_skeleton != null && GodotObject.IsInstanceValid(_skeleton) ? _skeleton : node);
        // When no visible mesh exists, a 1×1×100 box at the node's position keeps framing going.
        return box ?? new Aabb(node.Position, new Vector3(1, 1, 100));
    }

    // AABB presa aos bones (sem a raiz e os Footstep), com uma folga proporcional.
    Aabb? BonesBox(Transform3D toMap)
    {
        if (_skeleton == null || !GodotObject.IsInstanceValid(_skeleton) || _skeleton.GetBoneCount() < 2)
            return null;
        Transform3D m = toMap * _skeleton.GlobalTransform;
        Aabb? box = null;
        for (int i = 0; i < _skeleton.GetBoneCount(); i++)
        {
            // Skips root bones, which have no parent, and the Footstep bones.
            if (_skeleton.GetBoneParent(i) < 0 || _skeleton.GetBoneName(i).Contains("Footstep")) continue;
            Vector3 o = m * _skeleton.GetBoneGlobalPose(i).Origin;
            box = box?.Expand(o) ?? new Aabb(o, Vector3.Zero);
        }
        if (box == null) return null;
        var b = box.Value;
        // Grows the box by 12% of its largest side plus 8. A box 100 tall grows by 20 on every
        // side.
        return b.Grow(Mathf.Max(b.Size.X, Mathf.Max(b.Size.Y, b.Size.Z)) * 0.12f + 8);
    }

    void SetLayer(Node n, bool on)
    {
        if (n is MeshInstance3D mi)
            mi.Layers = on ? mi.Layers | LayerBit : mi.Layers & ~LayerBit;
        foreach (Node child in n.GetChildren())
            SetLayer(child, on);
    }

    public override void _Process(double delta)
    {
        var s = _subject;
        // Nothing runs without a live subject parented under a Node3D, or while the portrait is
        // hidden.
        if (s == null || !GodotObject.IsInstanceValid(s.Node) || s.Node.GetParent() is not Node3D host || !IsVisibleInTree()) return;
        _relayer -= (float)delta;
        // Re-applies the layer every half second, so meshes added to the rig after ShowSubject
        // also get the bit.
        if (_relayer <= 0) { _relayer = 0.5f; SetLayer(LayerRoot(s), true); }
        // Enquadramento a partir da posicao ao vivo do personagem no espaco do host.
        Transform3D toHost = host.GlobalTransform.AffineInverse(), toMap = s.Node.Transform;
        Basis yawBasis = toMap.Basis.Orthonormalized();
        // The yaw comes from the subject's X axis in the XY plane, because Z is up, plus ExtraYaw.
        float yaw = Mathf.Atan2(yawBasis.X.Y, yawBasis.X.X) + Mathf.DegToRad(ExtraYaw);
        Vector3 look, view;
        float distance;
        if (_skeleton != null && _boneIndex >= 0 && GodotObject.IsInstanceValid(_skeleton))
        {
            look = toHost * (_skeleton.GlobalTransform * _skeleton.GetBoneGlobalPose(_boneIndex).Origin) + _addPos; // bone no mapa -> host -> ue
            view = FaceFrom ?? _dir;
            // FaceZoom divides the distance. A value of 2 halves it.
            distance = FaceFrom.HasValue ? _distance / FaceZoom : _distance;
            if (FaceFrom.HasValue)
                look.Z += FaceLift;
            if (_popTop > 0)
            {
                float tan = Mathf.Tan(Mathf.DegToRad(Fov / 2));
                // Widens the view by (1 + pop) and raises the look point, so the extra room
                // appears above the normal frame. With pop 0.35 the field of view goes from 5 to
                // about 6.75 degrees.
                _camera.Fov = 2 * Mathf.RadToDeg(Mathf.Atan(tan * (1 + _popTop)));
                look.Z += _popTop * distance * tan;
            }
        }
        else
        {
            Vector3 lead;
            float span;

            Aabb extent = BonesBox(toHost) ?? BoxOf(s.Node, toHost);
            LastBox = extent;
            Vector3 across = new Vector3(Mathf.Cos(yaw), Mathf.Sin(yaw), 0);
            // Projects the box onto the sideways direction. At yaw 0, width is the X size and
            // depth is the Y size.
            float width = Mathf.Abs(across.X) * extent.Size.X + Mathf.Abs(across.Y) * extent.Size.Y;
            float depth = Mathf.Abs(across.Y) * extent.Size.X + Mathf.Abs(across.X) * extent.Size.Y;
            // Exponential easing. At 60 fps blend is about 0.125 per frame, and the first frame
            // after ShowSubject snaps.
            float blend = _framed ? 1 - Mathf.Exp(-8 * (float)delta) : 1;
            bool head = _headBone >= 0 && _skeleton != null && GodotObject.IsInstanceValid(_skeleton)
                && (s.Npc || FaceFrom.HasValue || extent.Size.Z > 1.3f * Mathf.Max(width, depth));

            // This is 1.6 × the height visible at _distance. With _distance 100 it is about 14.
            float faceSpan = 3.2f * _distance * Mathf.Tan(Mathf.DegToRad(Fov / 2));
            // At least 10, with a 5% margin.
            float wide = Mathf.Max(Mathf.Max(extent.Size.Z, depth), 10f) * 1.05f;
            bool ok = _headBone >= 0 && _skeleton != null && GodotObject.IsInstanceValid(_skeleton);
            if (head)
            {
                lead = toHost * (_skeleton.GlobalTransform * _skeleton.GetBoneGlobalPose(_headBone).Origin) + _addPos;
                span = faceSpan;
                view = FaceFrom ?? new Vector3(1, 0.4f, 0.05f);
            }
            else if (ok && extent.Size.Z * 1.05f > faceSpan * 1.3f)
            {
                span = faceSpan * 1.3f;
                Vector3 top = toHost * (_skeleton.GlobalTransform * _skeleton.GetBoneGlobalPose(_headBone).Origin), nub = _headNub >= 0 ? toHost * (_skeleton.GlobalTransform * _skeleton.GetBoneGlobalPose(_headNub).Origin) : top
, mid = (top + nub) / 2;
                // Keeps the centre no lower than the head bone. It sits at most 0.4 span below the
                // higher of head and nub.
                lead = new Vector3(mid.X, mid.Y, Mathf.Max(top.Z, Mathf.Max(nub.Z, top.Z) - span * 0.4f));
                view = new Vector3(1, 0.15f, 0.1f);
            }
            else
            {
                lead = extent.GetCenter();
                span = wide;
                view = new Vector3(1, 0.15f, 0.15f);
            }
            _center = _framed ? _center.Lerp(lead, blend) : lead;
            // The frame widens at the full blend but narrows at only 15% of it, so it grows
            // quickly and shrinks slowly.
            _span = !_framed ? span : span > _span ? Mathf.Lerp(_span, span, blend) : Mathf.Lerp(_span, span, blend * 0.15f);
            _framed = true;
            look = _center;
            // The distance at which span fills the view. A span of 10 gives about 114.6.
            distance = _span / (2 * Mathf.Tan(Mathf.DegToRad(Fov / 2)));
        }
        // Turns the camera with the subject around Z.
        view = view.Rotated(new Vector3(0, 0, 1), yaw).Normalized();

        Transform3D fromHost = host.GlobalTransform;
        // Look and view are built in host space, then mapped to global space.
        Vector3 eye = fromHost * (look + view * distance), target = fromHost * look;
        Vector3 up = (fromHost.Basis * new Vector3(0, 0, 1)).Normalized(); // eixo deste jogo e Z-up (ue)
        // LookAt cannot orient when eye and target coincide, so that frame is skipped.
        if (!eye.IsEqualApprox(target))
            _camera.LookAtFromPosition(eye, target, up);
    }
}
