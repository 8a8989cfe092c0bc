/*
 * xUnit facts that rebuild the scene in the constructor, drive it through Scene.Step and check the
 * printed listing along with a few static flags and transforms.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the scene is static.
public class GameTests
{
    public GameTests() => Scene.Load();

    /// <summary>
    /// Sends the line in the first step and empty lines after it, then returns only the last
    /// listing; any count of one or less runs a single step.
    /// </summary>
    static string Play(int steps, string line = "")
    {
        var screen = Scene.Step(line);
        while (--steps > 0) screen = Scene.Step("");
        return screen;
    }

    [Fact]
    public void Pat()
    {
        // The dvd has moved 0.1 per step for three steps.
        Assert.Equal("tv (0.0, 0.0) Pat\nfist (0.0, 0.0)\ndvd (0.3, 0.0)\nufo (3.0, 0.0)", Play(3, "Space"));
        // The tv must leave the origin in at least one of the next five steps.
        Assert.Contains(Enumerable.Range(0, 5).Select(i => Play(1)).ToList(), s => !s.Contains("tv (0.0, 0.0)"));
        Assert.True(DVDIcon.instance.transform.position.y > 1);
        var screen = Play(8, "Space");
        Assert.StartsWith("tv (0.0, 0.0)", screen);
        Assert.Single(screen.Split('\n'), line => line.StartsWith("bug"));
    }

    [Fact]
    public void TVHp()
    {
        // Seven rounds of 16 steps, each round starting with a press; only the listings after the
        // third and seventh rounds show the no-signal sprite.
        var screens = Enumerable.Range(0, 7).Select(i => Play(16, "Space")).ToList();
        Assert.Equal(new[] { false, false, true, false, false, false, true }, screens.Select(s => s.Contains("no signal")));
        Assert.DoesNotContain("bug", screens[3]);
        GameManager.instance.isWin = true;
        Assert.Contains("no signal", Play(16, "Space"));
    }

    [Fact]
    public void Bug()
    {
        Assert.Contains("bug (-3.0, -3.0)", Play(7, "Space"));
        // Instantiate appends the copy to the scene list, so the last object is the bug just
        // spawned.
        var bug = GameObject.scene.Last().transform;
        Assert.True(bug.localScale.x < 1);
        Assert.DoesNotContain("bug (-3.0, -3.0)", Play(6));
        Assert.Equal(1, bug.localScale.x);
        DVDIcon.instance.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        // Putting the bug on the stopped dvd must bring up the blue screen within three steps, and
        // a further press must clear it.
        bug.position = DVDIcon.instance.transform.position;
        Assert.Contains("blue screen", Play(3));
        Assert.DoesNotContain("blue screen", Play(5, "Space"));
    }

    [Fact]
    public void PointerAndPunch()
    {
        Play(6, "Space");
        // "900 700" maps through ScreenToWorldPoint to about (5.1, 4.2), away from every object.
        Assert.DoesNotContain("Punch", Play(1, "900 700"));
        GameManager.instance.isExcellent = true;
        Assert.DoesNotContain("Punch", Play(1, "282 154"));
        GameManager.instance.isExcellent = false;
        // "282 154" maps to about (-3.0, -3.0), the bug's spawn point, and through
        // ScreenPointToRay to (0.28, 0.20), which the listing rounds to the fist's (0.3, 0.2).
        Assert.Contains("fist (0.3, 0.2) Punch", Play(1, "282 154"));
        Assert.DoesNotContain("bug", Play(1));
    }

    [Fact]
    public void Ufo()
    {
        // The ufo is listed after 10 steps and gone 15 steps later.
        Assert.Contains("ufo", Play(10));
        Assert.DoesNotContain("ufo", Play(15));
    }
}
