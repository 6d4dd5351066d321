using System;
using System.Linq;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    // ---- mail: what the post window does (post/w_post.ui; ro1 mailbox_manager) ----
    // The lists page six lines at a time; one mail is open at a time (_mailOpen), in
    // w_post_receive for the inbox and w_post_send for the outbox.

    /// <summary>The "send parcel" tab is up: inventory clicks attach to the letter.</summary>
    private bool MailWriting => _post is { Visible: true } && _postWriteTab is { Visible: true };

    private string MailTip() => MailWriting ? "Right-click: attach" : null;

    /// <summary>A mail carries something to take: an item, Zeny or both.</summary>
    private static bool HasAttachment(MailInfo m) => m.Item > 0 && m.Count > 0 || m.Zeny > 0;

    private static string MailDate(long unix) => DateTimeOffset.FromUnixTimeSeconds(unix).LocalDateTime.ToString("yyyy-MM-dd HH:mm");

    /// <summary>One page of a list; returns the page clamped to what the list holds.</summary>
    private int FillMailPage(string prefix, Control tab, MailInfo[] mails, int page, bool inbox)
    {
        // Ceiling division with at least one page. At 6 per page, 0 mails give 1 page and 13 give
        // 3.
        int pages = Math.Max(1, (mails.Length + MailPageSize - 1) / MailPageSize);
        // Clamped because the list may have shrunk since the page was picked, for example after a
        // delete.
        page = Math.Clamp(page, 0, pages - 1);
        if (tab?.FindChild("page_number", true, false)?.FindChild("text", false, false) is Label number)
            number.Text = $"{page + 1}/{pages}";
        for (int line = 0; line < MailPageSize; line++)
        {
            if (_post.Get<UiSlot>($"{prefix}{line + 1}") is not { } slot) continue;
            int index = page * MailPageSize + line;
            // Lines past the end of the list are blanked.
            MailInfo m = index < mails.Length ? mails[index] : null;
            // A taken parcel loses its icon and count but keeps its line.
            bool parcel = m != null && HasAttachment(m) && !m.Taken;     // the parcel icon until it is taken
            slot.Set(parcel && m.Item > 0 ? ItemIcons.Load(m.ItemIcon) : null, parcel ? m.Count : 0);
            if (slot.Texts.GetValueOrDefault("Name") is { } name) name.Text = m?.Name ?? "";
            if (slot.Texts.GetValueOrDefault("Title") is { } title) title.Text = m?.Subject ?? "";
            if (slot.Texts.GetValueOrDefault("Date") is { } date) date.Text = m != null ? MailDate(m.SentAt) : "";
            slot.TooltipText = m == null ? "" : $"{m.Name}\n{m.Subject}";
            slot.Modulate = inbox && m is { Read: true } ? new Color(1, 1, 1, .6f) : Colors.White;   // read mail dims
        }
        return page;
    }

    /// <summary>Open an inbox line of the current page; the first read tells the server.</summary>
    private void OpenInboxMail(int line)
    {
        // The line is relative to the current page.
        int index = _mailPageIn * MailPageSize + line;
        if (_mailBox == null || index >= _mailBox.Inbox.Length) return;
        MailInfo m = _mailBox.Inbox[index];
        _mailOpen = m.Id;
        _postSent.Visible = false;
        ShowInboxMail(m);
        _postRead.MoveToFront();
        // Only an unread mail sends MailReadIntent; the local Read flag is not changed here.
        if (!m.Read) _server.Send(new MailReadIntent(m.Id));
    }

    private void OpenSentMail(int line)
    {
        int index = _mailPageOut * MailPageSize + line;
        if (_mailBox == null || index >= _mailBox.Sent.Length) return;
        MailInfo m = _mailBox.Sent[index];
        _mailOpen = m.Id;
        _postRead.Visible = false;
        ShowSentMail(m);
        _postSent.MoveToFront();
    }

    /// <summary>The open inbox mail, again after each mailbox update; gone (deleted) closes it.</summary>
    private void ShowInboxMail(MailInfo m)
    {
        _postRead.Visible = m != null;
        if (m == null) return;
        bool left = HasAttachment(m) && !m.Taken;
        _postRead.SetText("send_name", m.Name);
        _postRead.SetText("post_title", m.Subject);
        _postRead.SetText("send_date", MailDate(m.SentAt));
        _postRead.SetText("post_text", m.Text);
        // Zeny that has already been taken shows as 0.
        _postRead.SetText("zeny_parameter", left ? m.Zeny.ToString("N0") : "0");
        if (_postRead.Get<UiSlot>("post_attach_item") is { } slot)
        {
            slot.Id = left ? m.Item : 0;
            slot.Set(left && m.Item > 0 ? ItemIcons.Load(m.ItemIcon) : null, left ? m.Count : 0);
            slot.TooltipText = left && m.Item > 0 ? $"{m.ItemName} x{m.Count}\n{Loc.T("Click to receive the attachment.")}" : "";
        }
        if (_postRead.Get<BaseButton>("button_get_money") is { } take) take.Disabled = !left;
    }

    private void ShowSentMail(MailInfo m)
    {
        _postSent.Visible = m != null;
        if (m == null) return;
        _postSent.SetText("send_name", m.Name);
        _postSent.SetText("post_title", m.Subject);
        _postSent.SetText("send_date", MailDate(m.SentAt));
        _postSent.SetText("post_text", m.Text);
        _postSent.SetText("zeny_parameter", m.Zeny.ToString("N0"));
        if (_postSent.Get<UiSlot>("post_attach_item") is { } slot)
        {
            slot.Set(m.Item > 0 ? ItemIcons.Load(m.ItemIcon) : null, m.Item > 0 ? m.Count : 0);
            slot.TooltipText = m.Item > 0 ? $"{m.ItemName} x{m.Count}" : "";
        }
    }

    /// <summary>Take what the open mail carries; the server answers with the mailbox again.</summary>
    private void TakeMail()
    {
        // The open id is resolved against the current mailbox, so an id that is no longer there
        // sends nothing.
        MailInfo m = _mailBox?.Inbox.FirstOrDefault(x => x.Id == _mailOpen);
        if (m == null || !HasAttachment(m) || m.Taken) return;
        _server.Send(new MailTakeIntent(m.Id));
    }

    /// <summary>Delete the mail open in that window, after a yes.</summary>
    private void AskDeleteMail(UiFrame window)
    {
        // The id is captured now, so a different mail opened while the question is up is not the
        // one deleted.
        long id = _mailOpen;
        if (id == 0) return;
        AskYesNo(Loc.T("Delete this mail?"), yes =>
        {
            if (!yes) return;
            _server.Send(new MailDeleteIntent(id));
            window.Visible = false;
            _mailOpen = 0;
        });
    }

    /// <summary>Attach an item from the inventory: how many of the stack first.</summary>
    private void AskMailItem(int item)
    {
        if (!World.Inventory.TryGetValue(item, out var have)) return;
        // The count asked for is capped at the held stack size.
        AskCount(Loc.F("How many will you attach? (1-{0})", have.Count), have.Count, n => SetMailItem(item, n));
    }

    /// <summary>The letter's attachment (0 takes it off). An empty subject takes the item's
    /// name, and follows the item for as long as nobody typed over it.</summary>
    private void SetMailItem(int item, int count)
    {
        (string Name, int Icon, int Count) have = default;
        // An item that is no longer in the inventory clears the attachment.
        bool held = item != 0 && World.Inventory.TryGetValue(item, out have);
        string name = held ? have.Name : "";
        _mailItem = held ? item : 0;
        _mailCount = held ? count : 0;
        if (_mailAttach != null)
        {
            _mailAttach.Id = _mailItem;
            _mailAttach.Set(held ? ItemIcons.Load(have.Icon) : null, _mailCount);
            _mailAttach.TooltipText = held ? $"{name} x{_mailCount}\n{Loc.T("Right-click: remove")}" : "";
        }
        // The subject is only overwritten while it is empty or still holds the last auto-filled
        // name.
        if (_mailSubject != null && (_mailSubject.Text == "" || _mailSubject.Text == _mailAutoSubject))
            _mailSubject.Text = _mailAutoSubject = name;
    }

    /// <summary>Send the letter as written. The outbox size is kept so the next mailbox
    /// shows whether it went out (OnMailBox clears the form then).</summary>
    private void SendMail()
    {
        if (_mailBox == null) return;
        // Text that fails to parse sends 0 Zeny.
        long.TryParse(_mailZeny?.Text, out long zeny);
        _mailSentBefore = _mailBox.Sent.Length;
        _server.Send(new MailSendIntent(_mailTo?.Text.Trim() ?? "", _mailSubject?.Text.Trim() ?? "",
            _mailText?.Text ?? "", _mailItem, _mailCount, zeny));
    }

    private void ClearMailForm()
    {
        // The attachment is cleared while _mailAutoSubject still matches, then every field is
        // cleared anyway.
        SetMailItem(0, 0);
        _mailAutoSubject = "";
        if (_mailTo != null) _mailTo.Text = "";
        if (_mailSubject != null) _mailSubject.Text = "";
        if (_mailText != null) _mailText.Text = "";
        if (_mailZeny != null) _mailZeny.Text = "";
    }

    /// <summary>Close the post and the mail on top of it; the inventory drops the mail hint.</summary>
    private void CloseMail()
    {
        _post.Visible = false;
        _postRead.Visible = false;
        _postSent.Visible = false;
        _mailOpen = 0;
        _mailNpc = null;
        // Rebuilt after _post is hidden, so MailWriting is false and the attach hint is gone.
        RebuildInventory();
    }
}
