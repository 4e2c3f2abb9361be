/*
 * Spawns a falling cube bot every 0.4 seconds, about 2.5 per second, each carrying botScript and a
 * Rigidbody.
 */
using UnityEngine;

public class BotSpawner : MonoBehaviour
{

    private void spawn()
    {
        GameObject newBot = GameObject.CreatePrimitive(PrimitiveType.Cube);
        newBot.AddComponent<botScript>();
        newBot.AddComponent<Rigidbody>();
    }

    void Start()
    {
        InvokeRepeating("spawn", 0.0f, 0.4f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
