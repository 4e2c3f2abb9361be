// The start: lays out what the scene file would hold, then plays a frame per line of held key names.
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static Text health, score;
    static Transform player;

    /// <summary>
    /// Clearing Engine.objects first lets each call build a fresh world. The HUD Text components
    /// are also kept in static fields for Line. The player's Move is returned so callers can
    /// inspect it.
    /// </summary>
    public static Move Scene()
    {
        Engine.objects.Clear();
        var earth = GameObject.CreatePrimitive(PrimitiveType.Cube);
        earth.name = "Earth";
        earth.transform.localScale = new Vector3(100, 1, 1);
        var playerObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
        playerObject.name = "Player";
        player = playerObject.transform;
        player.position = new Vector3(0, 1, 0);
        var move = playerObject.AddComponent<Move>();
        move.rb = playerObject.AddComponent<Rigidbody>();
        new GameObject().AddComponent<BotSpawner>();
        var healthHud = new GameObject().AddComponent<HealthController>();
        healthHud.e = health = healthHud.gameObject.AddComponent<Text>();
        healthHud.host = playerObject;
        var scoreHud = new GameObject().AddComponent<scoreHandler>();
        scoreHud.e = score = scoreHud.gameObject.AddComponent<Text>();
        scoreHud.host = playerObject;
        return move;
    }

    /// <summary>
    /// Scene must have run first, or the static fields are null. Coordinates print with two
    /// decimals, and enemies are counted by tag.
    /// </summary>
    public static string Line() =>
        $"health {health.text} score {score.text} player {player.position.x:F2} {player.position.y:F2} " +
        $"enemies {Engine.objects.Count(o => o.tag == "enemy")}";

    static void Main()
    {
        Scene();
        while (Console.ReadLine() is string keys)
        {
            // An input line such as "D Space" becomes one frame with those keys held. A blank line
            // holds none, and a name outside KeyCode makes Enum.Parse throw.
            Engine.Frame(keys.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
            Console.WriteLine(Line());
        }
    }
}
