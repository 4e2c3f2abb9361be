using UnityEngine;
using UnityEngine.UI;

public class scoreHandler : MonoBehaviour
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
        // Same as the health display.
        if (host)
            e.text = host.GetComponent<Move>().score.ToString();
    }
}
