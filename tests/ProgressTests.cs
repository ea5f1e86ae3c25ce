using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest
{
    [Fact]
    public void SavedProgressIsLoadedByTheNextStartAndResetClearsIt()
    {
        GameControl game = Game();
        game.Level[3] = game.RegisteredLevel[4] = game.AlternateLevel[5] = true;
        game.vrModeInt = game.mobile = true;
        game.save();
        Assert.Equal("ffft", PlayerPrefs.GetString("Level").Substring(0, 4));
        Assert.Equal(1, PlayerPrefs.GetInt("VR Mode"));

        Engine.Reset();
        GameControl next = Game();
        Assert.True(next.Level[3] && next.RegisteredLevel[4] && next.AlternateLevel[5] && next.vrModeInt && next.mobile);
        Assert.Equal(1, next.Level.Count(l => l));

        next.reset();
        Engine.Reset();
        GameControl third = Game();
        Assert.DoesNotContain(true, third.Level.Concat(third.RegisteredLevel).Concat(third.AlternateLevel));
    }

    [Fact]
    public void NothingSavedLeavesEveryFlagFalse()
    {
        GameControl game = Game();
        Assert.Equal(75, game.Level.Length);
        Assert.DoesNotContain(true, game.Level.Concat(game.RegisteredLevel).Concat(game.AlternateLevel));
        Assert.False(game.vrModeInt || game.mobile);
    }
}
