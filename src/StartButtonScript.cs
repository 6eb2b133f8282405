using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blinking start prompt; Space enables camera, backgrounds, player and spawning once per round.
/// </summary>
public class StartButtonScript : MonoBehaviour
{
    float alphaThis = 1;
    int darken = -1;
    public float velChange;

    public GameObject cameraObj;
    public GameObject playerObj;
    public GameObject variablesObj;
    public GameObject fonfoObj;
    public GameObject fonfoObj2;

    //variables para el score
    public bool _playing;
    public GameObject scoreText;
    public GameObject maxScoreText;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //activar todo lo necesario para el juego y para y crear elementos necesarios
        if(Input.GetKey(KeyCode.Space) && !_playing){
            
            //hacer visible el score y mas score
            scoreText.GetComponent<Text>().enabled = true;
            maxScoreText.GetComponent<Text>().enabled = true;
            // Score resets here so a new round starts from zero without reloading the scene.
            scoreScript.ScoreValue = 0;
            
            //no entrar de nuevo
            _playing = true;

            //poner elementos escenario y player
            cameraObj.GetComponent<cameraMoveScript>().enabled = true;

            fonfoObj.GetComponent<parallaxScript>().enabled = true;
            fonfoObj2.GetComponent<parallaxScript>().enabled = true;

            playerObj.GetComponent<PlayerScript>().enabled = true;
            playerObj.GetComponent<AudioSource>().Play();

            //generar objetos genericos
            variablesObj.GetComponent<VariablesScript>().enabled = true;
            variablesObj.GetComponent<VariablesScript>().startScene();
        }

        if(Input.GetKey(KeyCode.Escape)){
            Application.Quit();
        }

        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alphaThis);

        if( (alphaThis >= 1 && darken > 0) || (alphaThis <= 0 && darken < 0)){
            darken *= -1;
        }

        alphaThis += darken * velChange * Time.deltaTime;
    }
}
