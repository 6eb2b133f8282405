using UnityEngine;

/// <summary>
/// While _hurt is set, leaves a creep trail object every timecreep seconds.
/// </summary>
public class organicScript : MonoBehaviour
{
    public GameObject creep;
    public float timecreep;
    float timeLast;

    public bool _hurt;

    // Start is called before the first frame update
    void Start()
    {

        timeLast = Time.time;
        Debug.Log("iniciando"); 
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time >= timeLast + timecreep && _hurt){
            Instantiate(creep, transform.position, gameObject.transform.rotation);
            timeLast = Time.time;
        }
    }
}
