using UnityEngine;

public class RollingScript : MonoBehaviour
{
    public float vel;

    public int goRight = 1;   

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // goRight is 1 or -1 and sets spin direction.
        transform.Rotate(new Vector3(0, 0, vel * goRight * Time.deltaTime));
    }
}
