using System.Collections.Generic;
using Godot;

namespace RO2.UI;

// Switches between child pages; a click inside a page's 'tab_click' meta rect selects it.
// Exposes Current and raises Changed when the selected page changes.
public partial class UiTab : Control, IClickable
{
	public int Current { get; private set; } = -1;
	public bool Clickable => true;
	public event System.Action<int> Changed;
	readonly List<Control> _pages = new();

	public override void _Ready()
	{
		// Only direct children with 'tab_click' meta become pages, indexed in child order.
		foreach (Node c in GetChildren())
			if (c is Control p && p.HasMeta("tab_click")) _pages.Add(p);
		Select(0);
	}

	public void Select(int i)
	{
		// Reselecting the current page does nothing, so Changed fires only on a real change.
		if (i == Current || i < 0 || i >= _pages.Count) return;
		Current = i;
		for (int k = 0; k < _pages.Count; k++) _pages[k].Visible = k == i;
		Changed?.Invoke(i);
	}

	public override void _GuiInput(InputEvent e)
	{
		if (e is not InputEventMouseButton m || !m.Pressed || m.ButtonIndex != MouseButton.Left)
			return;
		// The rects are in this control's local space. No break follows a match, so with
		// overlapping rects the last match wins.
		for (int i = 0; i < _pages.Count; i++)
			if (_pages[i].GetMeta("tab_click").AsRect2().HasPoint(m.Position))
			{
				Select(i);
				AcceptEvent();
			}
	}
}
