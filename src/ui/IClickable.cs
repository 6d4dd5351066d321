namespace RO2.UI;

/// <summary>
/// Implémenté par les panels qui peuvent être "focus" en cliquant dessus
/// (chat, fenêtres de fonction).
/// </summary>
public interface IClickable
{
    /// <summary>
    /// Implementers report here whether a click may give them focus.
    /// </summary>
    bool Clickable { get; }
}
