using UnityEngine;

public class squeezeScript : MonoBehaviour
{
    public float vel;
    float angle;
    float size;
    public float changeSize;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scale x oscillates between 1 - changeSize and 1 + changeSize.
        angle += vel*Time.deltaTime;
        size = 1 - changeSize * Mathf.Sin(angle);

        transform.localScale = new Vector3(size, 1, 1);
    }
}
