using UnityEngine;
using UnityEngine.UI;

public class HealthController : MonoBehaviour
{
    public Text e;
    public GameObject host;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reads the host's Move while the player lives.
        if (host)
            e.text = host.GetComponent<Move>().health.ToString();
    }
}
