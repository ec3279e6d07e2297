/*
 * Drives the BOMB scene through Program's Load and Act and checks the returned status line:
 * countdown, wire colour and cut, disco light and music, beg slider, button, and the reload after
 * an explosion. Each Load rebuilds the scene and resets the static bomb and timeText, so each
 * test, and each part after a second Load, starts from a fresh bomb.
 */
using UnityEngine;
using Xunit;
using static Program;

public class BombTests
{
    [Fact]
    public void CountdownShowsTimeThenExplodes()
    {
        Load();
        Assert.Equal("8 : 20", timeText.text);
        // 8 : 20 is 500 seconds, so 499 more leave one, and half a second later it goes off.
        Assert.StartsWith("0 : 01", Act("wait 499"));
        Assert.EndsWith("EXPLOSION", Act("wait 0.5"));
    }

    [Fact]
    public void ColourTintsWireAndCutNeedsItPast095()
    {
        Load();
        Assert.Contains("wire there, red 0.5 ", Act("color 0.5"));
        Assert.EndsWith("wire cut, red 0.5 | music off | light off | EXPLOSION", Act("cut"));
        Load();
        Act("color 0.97");
        Assert.EndsWith("ticking", Act("cut"));
    }

    [Fact]
    public void DiscoNeedsWireCutAndTurningItOffExplodes()
    {
        Load();
        Assert.Matches("music on \\| light Color.*EXPLOSION", Act("disco"));
        Load();
        Act("color 0.97");
        Act("cut");
        Assert.EndsWith("ticking", Act("disco"));
        Act("wait 5");
        Assert.Equal(Color.green, bomb.dLight.GetComponent<Light>().color);
        Assert.EndsWith("music off | light off | EXPLOSION", Act("nodisco"));
    }

    [Fact]
    public void BegSliderExplodesBeforeDisco()
    {
        Load();
        Assert.EndsWith("EXPLOSION", Act("beg 0.5"));
    }

    [Theory]
    [InlineData("beg 0.99", "stopped")]
    [InlineData("beg 0.9", "EXPLOSION")]
    public void ButtonAfterFullOrderStopsTimerPast098(string beg, string end)
    {
        Load();
        foreach (var action in new[] { "color 0.97", "cut", "disco", beg })
        {
            Act(action);
        }
        Assert.EndsWith(end, Act("press"));
    }

    [Fact]
    public void ExplosionReloadsBombWithFreshTimer()
    {
        Load();
        var first = bomb;
        Act("wait 10");
        Act("press");
        Assert.Equal("8 : 19 | wire there, red 0 | music off | light off | ticking", Act("wait 1"));
        // bomb now holds the reloaded object, not the one taken before the explosion.
        Assert.NotSame(first, bomb);
    }
}
