/*
 * Ends a round and restarts it. gameOverFunction shows this object's sprite and records the time.
 * It switches off camera follow, both parallax backgrounds, player control and the enemy timer,
 * and destroys every object tagged "enemy". Update then waits for Space, hides the score and life
 * displays, copies VariablesScript.MaxScore into maxScoreScript, and puts the player and camera
 * back. Two seconds later, startDelay lets StartButtonScript begin a new round.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameOverScript : MonoBehaviour
{
    float timeDead;
    bool _gameOver;
    public GameObject startButton;
    public GameObject player;

    public GameObject[] lifeIcons;

    public AudioClip button;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// PlayerScript calls this when currentlifes drops to zero or below.
    /// </summary>
    public void gameOverFunction(){
        _gameOver = true;
        GetComponent<SpriteRenderer>().enabled = true;
        timeDead = Time.time;

        //apagar camara, parallax y player
        Camera.main.GetComponent<cameraMoveScript>().enabled = false;

        GameObject.Find("fondo").GetComponent<parallaxScript>().enabled = false;
        GameObject.Find("fondoSky").GetComponent<parallaxScript>().enabled = false;

        player.GetComponent<PlayerScript>().enabled = false;

        //destruir enemigo
        GameObject.Find("GlobalVariables").GetComponent<VariablesScript>().enabled = false;

        GameObject[] envObjects = GameObject.FindGameObjectsWithTag("enemy");

        for(int i = 0; i <= envObjects.Length-1; i++)
            Destroy(envObjects[i]);
    }

    // Update is called once per frame
    void Update()
    {
        // If the game ended at Time.time 30, Space is ignored until 32. _gameOver is cleared
        // below, so a held key runs this block only once for each game over.
        if(Input.GetKey(KeyCode.Space) && Time.time >= timeDead+2 && _gameOver){
            Debug.Log("space pressed, restart");
            
            //desactivar el Texto
            GameObject.Find("Score").GetComponent<Text>().enabled = false;

            //asignar max score
            maxScoreScript.MaxScoreValue = VariablesScript.MaxScore;
            GameObject.Find("MaxScore").GetComponent<Text>().enabled = false;

            AudioSource.PlayClipAtPoint(button, transform.position);

            //apagar icons vida
            for(int i = 0; i <= lifeIcons.Length-1; i++){
                lifeIcons[i].GetComponent<SpriteRenderer>().enabled = false;
            }

            player.transform.position = new Vector3(0, -3.5f, 0);
            GetComponent<SpriteRenderer>().enabled = false;
            _gameOver = false;
            Camera.main.transform.position = new Vector3(-20, 0, -10);

            //DELAY
            Invoke("startDelay", 2);
        }
    }

    //ahora actibar el start button y disminuir las vidas a 0
    void startDelay(){
        // Clearing _playing makes StartButtonScript accept Space again. The two-second Invoke
        // keeps the same held Space from starting a round at once.
        startButton.GetComponent<StartButtonScript>()._playing = false;
    }
}
