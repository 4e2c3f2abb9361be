/*
 * A sword hitbox that Move creates as a child of the player. It copies the parent's mesh and
 * places itself 2.5 units ahead and 1 up on the side the parent faces. It then sinks on each
 * physics step until it is removed.
 */
using UnityEngine;

public class slashController : MonoBehaviour
{
    public float Damage = 7.0f;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.AddComponent<MeshFilter>().mesh = transform.parent.GetComponent<MeshFilter>().mesh;
        gameObject.AddComponent<MeshRenderer>();
        gameObject.AddComponent<BoxCollider>();
        GetComponent<BoxCollider>().isTrigger = false;
        gameObject.AddComponent<Rigidbody>().isKinematic = true;
        transform.localScale = new Vector3(2, .25f, 1);
        if (transform.parent.transform.rotation.eulerAngles.y == 0)
        {
            transform.position = transform.parent.transform.position + new Vector3(2.5f, 1, 0);
        }
        else if(transform.parent.transform.rotation.eulerAngles.y == 180)
        {
            transform.position = transform.parent.transform.position + new Vector3(-2.5f, 1, 0);
        }
        
        gameObject.tag = "hitbox";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        transform.position = transform.position - new Vector3(0, .15f, 0);
        // It starts 1 above the parent and drops 0.15 per step, so it passes 1 below after 14
        // steps if the parent stays still. Clearing isAttacking then lets Move attack again.
        if(transform.position.y < transform.parent.transform.position.y - 1)
        {
            Destroy(gameObject);
            transform.parent.gameObject.GetComponent<Move>().isAttacking = false;
        }
    }
}
