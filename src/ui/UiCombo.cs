/*
 * Shows a list of strings on a texture button: pressing it opens a UiComboList popup built from
 * the items and current index, and Select writes the chosen item into the child label named text
 * and can raise Changed.
 */
using Godot;

namespace RO2.UI;

public partial class UiCombo : TextureButton
{
	public int Selected { get; private set; } = -1;
	internal string ListFile = "comboboxlist";
	internal float ListHeight = 88f;
	internal bool UseScrollbar;
	string[] _items = System.Array.Empty<string>();
	UiComboList _list;
	/// <summary>
	/// Null once the popup is freed or queued for deletion, which lets Open build a new one.
	/// </summary>
	public UiComboList List => _list != null && GodotObject.IsInstanceValid(_list) && !_list.IsQueuedForDeletion() ? _list : null;
	public event System.Action<int> Changed;

	public override void _Ready() => Pressed += Open;

	public void Open()
	{
		if (List != null || _items.Length == 0) return;
		_list = new UiComboList(this, _items, Selected);
		Node root = this; // add under the CanvasLayer so it draws above the HUD
		while (root.GetParent() != null && root is not CanvasLayer) root = root.GetParent();
		root.AddChild(_list);
	}

	public void SetItems(string[] items, int selected)
	{
		_items = items;
		// Passes false, so replacing the items never raises Changed, and an out-of-range index
		// keeps the previous Selected.
		Select(selected, false);
	}

	public void Select(int i, bool notify)
	{
		if (i < 0 || i >= _items.Length) return;
		Selected = i;
		if (FindChild("text", false, false) is Label l) { l.Text = _items[i]; RoUi.FitWidth(l, Size.X); }
		if (notify) Changed?.Invoke(i);
	}
}
