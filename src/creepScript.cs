using UnityEngine;

public class creepScript : MonoBehaviour
{
    public float timeLife;
    float timeLast;

    public float velY;

    float alpha;

    // Start is called before the first frame update
    void Start()
    {
        timeLast = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        //condicion de vida
        if(Time.time >= timeLast+timeLife){
            // Destroy takes effect at the end of the frame, so the scale and fade below still run
            // once more this frame.
            Destroy(this.gameObject);
        }

        //cambio de tamaño y movimiento
        transform.localScale = new Vector3((0.3f + Time.time - timeLast)/timeLife, (0.3f + Time.time - timeLast)/timeLife, 0);
        // Scale grows from 0.3/timeLife to 1 + 0.3/timeLife over its life while alpha fades from 1
        // to 0.
        transform.Translate(0, velY * Time.deltaTime, 0);

        // cambio de alpha del objeto
        alpha = 1 - (Time.time - timeLast)/timeLife;

        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);

    }
}
