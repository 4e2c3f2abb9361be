using UnityEngine;
using Xunit;

public class GameTests
{
    readonly Move player = Program.Scene();

    static void Frames(int count, params KeyCode[] held)
    {
        for (int i = 0; i < count; i++) Engine.Frame(held);
    }

    static List<GameObject> Tagged(string tag) => Engine.objects.FindAll(o => o.tag == tag);

    [Fact]
    public void SlashAppearsInFrontOnceAndRemovesItself()
    {
        Frames(2, KeyCode.J);
        Frames(1);
        Frames(1, KeyCode.J);
        var slash = Assert.Single(Tagged("hitbox"));
        Assert.Equal(2.5f, slash.transform.position.x);
        Frames(11);
        Assert.Empty(Tagged("hitbox"));
        Assert.False(player.isAttacking);
    }

    [Fact]
    public void SpawnerDropsAnEnemyEveryFourTenthsOfASecond()
    {
        Frames(2);
        var enemy = Assert.Single(Tagged("enemy")).transform.position;
        Assert.True(enemy.x == 0 && enemy.y > 19);
        Frames(48);
        Assert.Equal(3, Tagged("enemy").Count);
    }

    [Fact]
    public void HudShowsHealthAndScore()
    {
        Frames(1);
        Assert.StartsWith("health 100 score 0 ", Program.Line());
    }
}
