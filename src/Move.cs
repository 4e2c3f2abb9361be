/*
 * Drives the player. A and D set horizontal speed and facing. Space jumps when a downward ray
 * finds ground named Earth. J creates a child slashController hitbox. Collisions with colliders
 * tagged hitbox or enemy drain health, and the object is destroyed at zero. isAttacking blocks a
 * new slash until the hitbox clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Move : MonoBehaviour
{
    public Rigidbody rb;
    public Transform t;
    public bool isAttacking;
    public int score;
    public float health = 100.0f;
    bool isGrounded()
    {
        RaycastHit hit;
        
        // Casts straight down from half a unit either side of centre; either may find the ground.
        if(Physics.Raycast(transform.position + new Vector3(.5f, 0, 0),new Vector3 (0,-1,0),out hit,Mathf.Infinity))
        {
            // Ground only counts within 0.75 units and only on a collider named exactly Earth.
            if (hit.distance < .75 && hit.collider.name == "Earth")
                return true;
        }
        if(Physics.Raycast(transform.position + new Vector3(-.5f,0,0), new Vector3(0, -1, 0), out hit, Mathf.Infinity))
        {
            if (hit.distance < .75 && hit.collider.name == "Earth")
                return true;
        }

        return false;
    }

    void attack()
    {
       
        GameObject hitbox  = new GameObject();
        
        hitbox.transform.parent = transform;

        hitbox.AddComponent<slashController>();
        isAttacking = true;
    }

    private void OnCollisionEnter(Collision collision)
    {
        
        if (collision.collider.tag == "hitbox")
        {
            health -= collision.collider.GetComponent<slashController>().Damage;
        }
        if(collision.collider.tag == "enemy")
        {
            health -= 7.0f;
        }
        if(health <= 0)
        {
            Destroy(gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {
        
        
    }

    // Update is called once per frame
    
    void Update()
    {

        if (Input.GetKey(KeyCode.D))
        {
            // Facing is set to exactly 0 or 180 degrees on y, the two values slashController
            // checks to place its hitbox ahead.
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            rb.velocity = new Vector3(7, rb.velocity.y, 0);

        }
        if (Input.GetKey(KeyCode.A))
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            rb.velocity = new Vector3(-7, rb.velocity.y, 0);
        }
        if (isGrounded() && Input.GetKey(KeyCode.Space))
        {
            // Adds 2 to vertical speed plus a small upward force on every frame that Space is held
            // while grounded.
            rb.velocity = rb.velocity + new Vector3(0, 2, 0);
            rb.AddForce(new Vector3(0, 25, 0));
        }
        if (Input.GetKeyDown(KeyCode.J) && isAttacking == false)
        {
            attack();
        }
    }
}
