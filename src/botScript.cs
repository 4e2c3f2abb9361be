/*
 * An enemy cube, tagged enemy, that drops from (0,20,0) toward the player and then chases it along
 * x at speed 3. Hitbox collisions cost it health, and at zero it adds one to the player's score
 * and is destroyed.
 */
using UnityEngine;

public class botScript : MonoBehaviour
{
    private Rigidbody rb;
    public float health = 10.0f;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.constraints = RigidbodyConstraints.FreezeRotation;
        gameObject.tag = "enemy";
        transform.position = new Vector3(0, 20, 0);
        // Launch speed on x is half the player's x, so a player at x=10 gives 5; with no Player
        // object it is 0.
        rb.velocity = new Vector3(GameObject.Find("Player")?.transform.position.x / 2 ?? 0, -40, 0);
    }
    private void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.tag == "hitbox")
        {
            health -= collision.collider.GetComponent<slashController>().Damage;
        }
        if(health <= 0)
        {
            GameObject.Find("Player").GetComponent<Move>().score+=1;
            Destroy(gameObject);
        }

    }
    // Update is called once per frame
    void Update()
    {
        if(GameObject.Find("Player")?.transform.position.x > transform.position.x)
        {
            rb.velocity = new Vector3(3, rb.velocity.y, 0);
        }
        else if(GameObject.Find("Player")?.transform.position.x < transform.position.x)
        {
            rb.velocity = new Vector3(-3, rb.velocity.y, 0);
        }
    }
}
