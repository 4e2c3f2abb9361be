/*
 * Each test plays the built scene frame by frame through Engine.Frame with chosen keys held, at
 * 0.02 s of game time per frame, and then checks positions, tagged objects and the HUD line. xUnit
 * makes a new GameTests instance for every test, so the player field's initializer reruns
 * Program.Scene and clears the object list before each test.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

public class GameTests
{
    readonly Move player = Program.Scene();

    /// <summary>
    /// The same keys stay held for every frame, so with the stub's Input a key counts as pressed
    /// down only in the first of them.
    /// </summary>
    static void Frames(int count, params KeyCode[] held)
    {
        for (int i = 0; i < count; i++) Engine.Frame(held);
    }

    static List<GameObject> Tagged(string tag) => Engine.objects.FindAll(o => o.tag == tag);

    [Fact]
    public void RunsAndTurns()
    {
        Frames(5, D);
        Assert.True(player.transform.position.x > 0.5 && player.transform.rotation.eulerAngles.y == 0);
        Frames(1, A);
        Assert.Equal((-7f, 180f), (player.rb.velocity.x, player.transform.rotation.eulerAngles.y));
    }

    [Fact]
    public void JumpsOnlyFromTheGround()
    {
        Frames(6, Space);
        float speed = player.rb.velocity.y;
        Frames(1, Space);
        Assert.True(player.transform.position.y > 1.2 && player.rb.velocity.y < speed);
    }

    [Fact]
    public void SlashAppearsInFrontOnceAndRemovesItself()
    {
        Frames(2, J);
        // A frame with nothing held releases J, so J in the next frame is a new press.
        Frames(1);
        Frames(1, J);
        Assert.Equal(2.5f, Assert.Single(Tagged("hitbox")).transform.position.x);
        Frames(11);
        Assert.Empty(Tagged("hitbox"));
        Assert.False(player.isAttacking);
    }

    [Fact]
    public void SpawnerDropsAnEnemyEveryFourTenthsOfASecond()
    {
        Frames(2);
        Assert.Single(Tagged("enemy"));
        // Two plus 48 frames make 50, which is one second of game time.
        Frames(48);
        Assert.Equal(3, Tagged("enemy").Count);
    }

    [Fact]
    public void EnemiesChaseThePlayer()
    {
        Frames(30, D);
        Frames(30);
        var enemy = Tagged("enemy")[0].transform;
        float x = enemy.position.x;
        Frames(10);
        Assert.True(enemy.position.y < 1.1 && enemy.position.x > x + 0.5);
    }

    [Fact]
    public void EnemyContactCostsSevenAndKillsAtZero()
    {
        // MonoBehaviour.Send writes caught script exceptions to Console.Error, so capturing it
        // lets the last assertion show that no script threw.
        var errors = new StringWriter();
        Console.SetError(errors);
        Frames(30);
        Assert.StartsWith("health 93 ", Program.Line());
        player.health = 7;
        Frames(30, D);
        Frames(100);
        Assert.Null(GameObject.Find("Player"));
        Assert.Empty(errors.ToString());
    }

    [Fact]
    public void SecondSlashKillsAnEnemy()
    {
        Frames(30, D);
        Frames(60);
        Frames(1, A);
        Frames(1, J);
        Frames(15);
        Assert.Contains(Tagged("enemy"), e => e.GetComponent<botScript>().health == 3);
        Frames(1, J);
        Frames(15);
        Assert.DoesNotContain("score 0 ", Program.Line());
    }

    [Fact]
    public void HudShowsHealthAndScore()
    {
        Frames(1);
        Assert.StartsWith("health 100 score 0 ", Program.Line());
    }
}
