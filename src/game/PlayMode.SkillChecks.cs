/*
 * Runs an unattended skill test: for each comma-separated job and level it sends chat commands to
 * switch job and grant skills, then uses every skill of Type 3 or 4 and records what comes back as
 * a Markdown table written to logPath before the game quits. World event handlers fill shared
 * lists of hits, notices and statuses and keep the latest buff array. Each skill clears these,
 * casts, waits and reads them, so a row reflects only what arrived in that window. Fixed Idle
 * delays give the server time to act on each command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Godot;
using RO2.Net;

namespace RO2;

public partial class PlayMode : Node
{
    //
    // Automated skill verification. Drives the server with the same packets a
    // player's keystrokes produce, in the same order.
    //

    private async void SkillTestSelfRun(string jobs, string levels, string logPath)
    {
        var hits = new List<Damaged>();
        var notices = new List<string>();
        var buffs = Array.Empty<BuffInfo>();
        // These handlers append to locals captured by the lambdas, so results from every skill
        // pile up here until the clears before the next cast.
        World.DamageShown += h => hits.Add(h);
        World.NoticeReceived += n => notices.Add(n);
        World.OwnBuffs += b => buffs = b;
        var statuses = new List<string>();
        World.StatusShown += s => statuses.Add(s.Kind);

        var log = new System.Text.StringBuilder("# Teste automatico de habilidades\n\n");

        await Idle(3);
        Server.Call("DebugAllWeapons");
        await Idle(1.5f);
        foreach (var job in jobs.Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            Say("!job " + job);
            await Idle(1.5f);
            foreach (var lv in levels.Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                Say("!skills " + lv);
                await Idle(1.5f);
                log.Append($"\n## Classe {job}, nivel {lv}\n\n| Habilidade | Nv | Alvo | Arma | Resultado |\n|---|---|---|---|---|\n");

                var skills = World.Skills.Where(s => s.Type is 3 or 4).ToArray();
                foreach (var s in skills)
                {
                    // Declared inside the loop so each closure captures the current skill; Landed
                    // counts that skill's hits received so far.
                    bool FromSkill(Damaged h) => h.Skill == s.Skill;
                    int Landed() => hits.Count(FromSkill);

                    Say("!ready");
                    await Idle(0.8);

                    // The skill's own weapon list is the permission, so switch
                    // to the first carried weapon it accepts.
                    var ok = s.Weapons;
                    // A null or empty weapon list means no weapon switch is made; with no active
                    // weapon the check uses Hand.
                    if (ok is { Length: > 0 } &&
                        !ok.Contains((int)(World.ActiveWeapon?.Type ?? WeaponType.Hand)))
                    {
                        // Picks the first carried weapon whose type the skill accepts; if none
                        // match, the skill is still used with the current weapon.
                        var idx = Array.FindIndex(World.Weapons, w => ok.Contains((int)w.Type));
                        if (idx >= 0)
                        {
                            _server.Send(new SelectWeaponIntent(idx));
                            await Idle(1);
                        }
                    }

                    hits.Clear();
                    notices.Clear();
                    statuses.Clear();
                    // Buffs are compared by name, so a buff already active before the cast is not
                    // reported as gained even if it was refreshed.
                    var before = buffs.Select(b => b.Name).ToHashSet();
                    var hpBefore = World.OwnHp;

                    // Enemy-target skills are cast three times; every other target type is cast
                    // once.
                    var instances = s.Target == 2 ? 3 : 1;
                    for (var i = 0; i < instances; i++)
                    {
                        // Player presses the key again for the next instance.
                        if (i > 0) { Say("!ready"); await Idle(0.8); }

                        if (s.Target == 2)
                        {
                            AliveTarget();
                            await Idle(0.3);
                        }
                        // Baseline count, so the wait below can end as soon as one new hit from
                        // this skill arrives.
                        var landed = Landed();
                        UseSkill(s.Skill);
                        var waited = 0.0;
                        // Non-enemy skills never meet the hit condition and always wait the full 6
                        // seconds (24 polls of 0.25).
                        while (waited < 6 && (s.Target != 2 || Landed() == landed))
                        {
                            await Idle(0.25);
                            if (s.Target == 2)
                            {
                                // An out-of-range notice is removed so it triggers only one retry,
                                // then a live target is picked again and the skill recast.
                                if (notices.Any(n => n.Contains("out of range")))
                                {
                                    notices.RemoveAll(n => n.Contains("out of range"));
                                    AliveTarget();
                                    UseSkill(s.Skill);
                                }
                            }
                            waited += 0.25;
                        }

                        // Settle time lets late events such as buffs, statuses or HP changes
                        // arrive before the results are read.
                        await Idle(s.Target == 2 ? 0.8 : 1.5f);
                    }
                    var own = hits.Where(FromSkill).ToList();
                    var parts = new List<string>();
                    if (own.Count > 0)
                    {
                        // The average covers only non-miss hits; if every hit missed, no average
                        // is added.
                        var dmg = own.Where(h => !h.Miss).Select(h => h.Amount).ToList();
                        parts.Add($"dano {string.Join(", ", own.Select(h => h.Miss ? "MISS" : h.Amount + (h.Crit ? " (crit)" : "") + (h.Block ? " (block)" : "")))}"
                            + (dmg.Count > 0 ? $" (media {dmg.Average():0})" : ""));
                    }
                    if (statuses.Count > 0) parts.Add("estado " + string.Join(", ", statuses));
                    var gained = buffs.Where(b => !before.Contains(b.Name)).Select(b => $"{b.Name} {b.Secs:0}s").ToList();
                    if (gained.Count > 0) parts.Add("efeito " + string.Join(", ", gained));
                    // Uses the net HP change, so healing is reported only when it outweighs any
                    // damage taken during the cast.
                    if (World.OwnHp > hpBefore) parts.Add($"cura {World.OwnHp - hpBefore}");
                    var extra = notices.Where(n => n != "Ready." && !n.StartsWith("Skills of")).ToList();
                    if (extra.Count > 0) parts.Add("aviso: " + string.Join(" / ", extra));
                    var outcome = parts.Count > 0 ? string.Join("; ", parts) : "NADA";
                    // Target codes 1, 2 and 5 get labels; any other code is printed as its number.
                    var target = s.Target switch { 1 => "si", 2 => "inimigo", 5 => "aliado", var t => t.ToString() };
                    log.Append($"| {s.Name} ({s.Skill}) | {s.Level} | {target} | " +
                        $"{World.ActiveWeapon?.Type.ToString() ?? "Hand"} | {outcome} |\n");
                    GD.Print($"[skilltest] classe {job} nv {lv} {s.Name} Lv{s.Level}: {outcome}");
                    SetTarget(null);
                    _talkTo = false;
                    await Idle(0.5);
                }
            }
        }

        // If the file cannot be opened, f is null, nothing is written and the run still quits.
        using (var f = FileAccess.Open(logPath, FileAccess.ModeFlags.Write))
            f?.StoreString(log.ToString());
        GD.Print("[skilltest] fim: " + logPath);
        GetTree().Quit(0);
    }
}
