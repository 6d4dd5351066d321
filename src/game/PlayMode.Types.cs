/*
 * Nested helper types that PlayMode keeps for its chat and HUD. ChatOptions holds the chat
 * settings and answers, per message kind, whether it is shown and which colour it gets. HoldBox,
 * MpRowView and ClassicState hold node references and layout values. ChatKind is the record for a
 * message kind.
 */
using System.Collections.Generic;
using Godot;
using RO2.UI;

namespace RO2
{
    public partial class PlayMode : Node
    {
        private sealed partial class ChatOptions
        {
            public Dictionary<string, bool> Show { get; set; } = new Dictionary<string, bool>();
            /// <summary>
            /// Values are hex colour strings with no leading '#', because ColorOf prepends one:
            /// "FF0000" becomes "#FF0000". With no entry for a key, ColorOf searches ChatKinds for
            /// that key; if no kind matches, Array.Find returns a default ChatKind, so the colour
            /// is the default Color value.
            /// </summary>
            public Dictionary<string, string> Colors { get; set; } = new Dictionary<string, string>();
            public int ChatLines { get; set; } = 100;
            public int SystemLines { get; set; } = 100;
            public bool HighlightOn { get; set; } = true;
            public List<Highlight> Highlights { get; set; } = new List<Highlight>();
            public bool HoldOn { get; set; }
            public int HoldTime { get; set; } = 3;
            public string[] Hold { get; set; } = new string[] { "", "", "", "", "", "" };
            public bool SystemWindow { get; set; } = true;
            public bool Fade { get; set; } = true;
            public bool AlwaysInput { get; set; } = true;

            /// <summary>Whether messages of this kind are shown: a kind not set yet is shown.</summary>
            public bool Shows(string key) => !Show.TryGetValue(key, out bool on) || on;

            /// <summary>The colour chosen for this kind, or the kind's own colour when none was chosen.</summary>
            public Color ColorOf(string key) =>
                Colors.TryGetValue(key, out string hex) ? Color.FromHtml("#" + hex) : System.Array.Find(ChatKinds, k => k.Key == key).Color;

            public sealed class Highlight
            {
                public int Box { get; set; }
                public string Word { get; set; } = "";
                /// <summary>
                /// Held in the same hex form as the Colors values, with no leading '#'.
                /// </summary>
                public string Color { get; set; } = "FFD43E";
            }
        }

        private sealed class HoldBox
        {
            public Control Box;
            public UiMessageList List;
            public float Left;
        }

        private readonly record struct ClassicState(Vector4 Anchors, Vector4 Offsets);

        /// <summary>A chat message kind of the chat options: key, display name, system flag and default colour.</summary>
        private readonly record struct ChatKind(string Key, string Name, bool System, Color Color);

        private sealed class MpRowView
        {
            public PanelContainer Box;
            public Panel FaceClip;
            public MpOnlineDot Online;
            public Label Name;
            public Label Level;
            public HudGlyph Crown;
            public HudBar Hp;
            public HudBar Sp;
        }
    }
}
