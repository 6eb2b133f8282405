/*
 * Moves a shot sideways and removes it past x ±11. Each enemy it hits is destroyed, respawned
 * through VariablesScript with the same trash type, and adds 15 points. The shot disappears after
 * five hits.
 */
using UnityEngine;

public class missileScript : MonoBehaviour
{
    public float velocity;
    GameObject variablesObj;
    int bodyCount = 5;

    public int _right = 1;

    // Start is called before the first frame update
    void Start()
    {
        // This runs once, so _right must be set before Start. For example, velocity 8 with _right
        // -1 moves left at 8 units per second.
        velocity *= _right;
        variablesObj = GameObject.Find("GlobalVariables");
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(velocity * Time.deltaTime, 0, 0);

        if(transform.position.x >= 11 || transform.position.x <= -11){
            Destroy(gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D col) {
        
        if(col.gameObject.tag == "enemy"){
            Destroy(col.gameObject);
            variablesObj.GetComponent<VariablesScript>().genEnemy((int) col.gameObject.GetComponent<EnemyAIscript>().trashType);
            scoreScript.ScoreValue += 15;
            bodyCount--;

            if(bodyCount == 0){
                Destroy(gameObject);
            }
        }
    }
}
