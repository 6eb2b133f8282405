using UnityEngine;

/// <summary>
/// Waypoint flags read by walkers on trigger: _Swap allows turning and _Up allows jumping.
/// </summary>
public class enemyNodeScript : MonoBehaviour
{
    public bool _Up;
    public bool _Down;
    public bool _Swap;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
