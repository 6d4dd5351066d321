/*
 * Checks rules that run without the engine. AnimLock decides when a move or an action may cut an
 * animation and when the feet stay planted. Fx.Curve reads values from keys over time, and FxProps
 * parses effect property text with nested brackets, ranges, indexed lists and quoted strings.
 */
using Godot;
using RO2.Fx;
using Xunit;
using FxMath = RO2.Fx.Fx;

namespace RO2.Tests;

/// <summary>Rules of the game's plain classes that need no engine: the animation lock and the effect data.</summary>
public class RuleTests
{
    [Fact]
    public void AnAttackPlantsTheFeetForItsCommitThenCutsAndEndsOnce()
    {
        var l = new AnimLock();
        l.BeginAttack(1f);                       // commit: half the swing, at most AttackCommitMax
        Assert.Equal(AnimLock.AttackCommitMax, l.Commit);
        Assert.True(l.Planted);
        Assert.False(l.MoveCuts);
        Assert.False(l.ActionCuts);
        Assert.False(l.Tick(0.4f));              // past the commit, still swinging
        Assert.True(l.Active);
        Assert.False(l.Planted);
        Assert.True(l.MoveCuts);
        Assert.True(l.ActionCuts);
        // 0.4 plus 0.6 reaches the full 1 s swing, so Tick returns true on this frame.
        Assert.True(l.Tick(0.6f));               // the frame it ends
        Assert.True(l.Free);
        Assert.Equal(AnimAct.None, l.Act);
        Assert.False(l.Tick(0.1f));              // and only that frame

        l.BeginAttack(0.4f);
        // Half of 0.4 is 0.2, which is under the cap, so the half is used.
        Assert.Equal(0.2f, l.Commit);
        l.BeginSkill(0.5f, 0.3f);                // cast + hit moment, never past the animation
        // A 0.5 cast plus 0.3 makes 0.8, which is cut back to the 0.5 length of the animation.
        Assert.Equal(0.5f, l.Commit);
        Assert.True(l.Planted);
    }

    [Fact]
    public void InTheAirNothingCutsOnLandingOnlyActionsDo()
    {
        var l = new AnimLock();
        l.Begin(AnimAct.Air, 1f);
        Assert.False(l.MoveCuts);
        Assert.False(l.ActionCuts);
        Assert.False(l.Planted);
        // Beginning a new act replaces the previous one without a Clear.
        l.Begin(AnimAct.Land, 1f);
        Assert.False(l.MoveCuts);
        Assert.True(l.ActionCuts);
        l.Begin(AnimAct.Flinch, 1f);
        Assert.True(l.MoveCuts);
        Assert.True(l.ActionCuts);
        l.Clear();
        Assert.True(l.Free);
        Assert.Equal(0f, l.Commit);
    }

    [Fact]
    public void ACurveRisesFromOneToItsFirstKeyLerpsBetweenKeysAndHoldsTheCallersValuePastTheLast()
    {
        var keys = new List<(float t, float v)> { (0.5f, 3f), (1f, 5f) };
        // Before the first key the curve starts from 1 at t=0: 0.25 is halfway from (0, 1) to
        // (0.5, 3), giving 2, and 0.75 is halfway from 3 to 5, giving 4.
        Assert.Equal(2f, FxMath.Curve(keys, 0.25f, -1f), 4);
        Assert.Equal(4f, FxMath.Curve(keys, 0.75f, -1f), 4);
        Assert.Equal(5f, FxMath.Curve(keys, 1f, -1f), 4);
        // Past the last key the caller's -1 comes back, not the last key's 5.
        Assert.Equal(-1f, FxMath.Curve(keys, 1.5f, -1f));
        Assert.Equal(7f, FxMath.Curve([(0f, 7f)], 0f, -1f));     // a key at 0 is its own value
    }

    [Fact]
    public void EffectPropertiesParseNestedStructsRangesArraysAndQuotedText()
    {
        var p = new FxProps("""
            Scale=2.5
            bLoop=True
            Mode=PM_Local
            Tex=Texture2D'FX.Spark_01'
            Name="a,b)"
            Pos=(X=1,Y=-2.5)
            Size=(X=(Min=1,Max=2),Y=(Min=3,Max=4))
            Life=(Min=0.5,Max=1.5)
            Rot=(Pitch=10,Yaw=20,Roll=30)
            Colors(0)=(Color=(R=255,G=0,B=51,A=255),Time=0.5)
            Colors(1)=(Time=1)
            Colors(3)=(Time=2)
            """);
        Assert.Equal(2.5f, p.F("SCALE"));                     // names in any case
        Assert.Equal(7f, p.F("Missing", 7f));
        Assert.True(p.B("bLoop"));
        Assert.True(p.B("bMissing", true));
        Assert.Equal("PM_Local", p.E("Mode"));
        Assert.Equal("FX.Spark_01", p.Ref("Tex"));
        // Mode holds no quoted reference, so Ref gives an empty string.
        Assert.Equal("", p.Ref("Mode"));
        Assert.Equal("\"a,b)\"", p.E("Name"));                // quoted commas and brackets stay in the text
        // Pos sets no Z, so Z comes from the default, 9.
        Assert.Equal(new Vector3(1, -2.5f, 9), p.V("Pos", new Vector3(0, 0, 9)));
        var size = p.R3("Size", -1);
        Assert.Equal((1f, 2f), size.X);
        Assert.Equal((3f, 4f), size.Y);
        // Size has no Z, so both ends of that range take the default -1.
        Assert.Equal((-1f, -1f), size.Z);
        Assert.Equal((0.5f, 1.5f), p.R("Life"));
        Assert.Equal(new Vector3(10, 20, 30), p.Rot("Rot"));
        var colors = p.List("Colors");
        // Entries 0 and 1 are read; entry 2 is missing, so entry 3 is ignored.
        Assert.Equal(2, colors.Count);                          // up to the first gap
        // Channels are scaled from 0–255 to 0–1, so 51 becomes 0.2.
        Assert.Equal(new Color(1, 0, 0.2f, 1), FxProps.Col(colors[0], "Color"));
        Assert.Equal(1f, FxProps.Field(colors[1], "Time"));
    }
}
