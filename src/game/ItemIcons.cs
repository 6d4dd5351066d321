/*
 * Maps an item icon number to its texture file path and loads it.
 */
using Godot;
namespace RO2;
public static class ItemIcons
{
    public static string Path(int icon) => $"res://assets/ui/item_icon/{icon}.dds";

    /// <summary>
    /// Checks that the path exists first, so an icon with no file gives null.
    /// </summary>
    public static Texture2D Load(int icon) =>
        ResourceLoader.Exists(Path(icon)) ? GD.Load<Texture2D>(Path(icon)) : null;
}
