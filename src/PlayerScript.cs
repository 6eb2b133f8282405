using UnityEngine;

/// <summary>
/// Player eats its own kind to grow, fires when fat, then cycles to the next kind.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    //Enums para los trash types
    public enum trash{
        glass,
        paper,
        organic
    }

    //notouch
    public int _isFat;
    bool _Shooting;
    bool _isGrounded;
    int trashEaten;

    //modificables
    public int limitEat;

    public float jumpforce;
    public float speedX;
    public float speedFat;
    public trash trashType;

    float limitLeft;
    float limitRight;

    GameObject variablesObj;

    //variables para la destruccion de enemigos
    public GameObject missile;
    public GameObject missileLeft;
    public Sprite disparoGlass;
    public Sprite disparoOrganic;

    //variables para el sprites y sonidos de gameOver
    public GameObject gameOver;
    public Sprite gameOverSad;
    public Sprite gameOverHappy;
    public AudioClip eatingSound;
    public AudioClip hostionSound;
    public AudioClip gameOverSound;
    public AudioClip newRecordSound;
    public AudioClip shootSound;
    
    void Start()
    {
        //inicializar el player

        GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1); //trashtype == glass

        //importar global Variables
        variablesObj = GameObject.Find("GlobalVariables");
        
        //ver los limites con las global variables
        limitLeft = VariablesScript.limitXmin;
        limitRight = VariablesScript.limitXmax;
    }

    // Update is called once per frame
    void Update()
    {
        
        //Movimiento del player de activarse el juego
        if(Input.GetKey(KeyCode.UpArrow) || Input.GetKey("w")){
            if(!_Shooting && _isGrounded){
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpforce));
                _isGrounded = false;

                Debug.Log("jumping");
            }

        }

        if((Input.GetKey(KeyCode.LeftArrow) || Input.GetKey("a")) && transform.position.x >= limitLeft){
            //voltear sprite (poner flipx == true) ya que inicialmente ve a la derecha
            transform.Translate(-(speedX - _isFat*speedFat) * Time.deltaTime, 0, 0);
            
            if(GetComponent<SpriteRenderer>().flipX != true)
                GetComponent<SpriteRenderer>().flipX = true;
        }
        else if(Input.GetKey(KeyCode.RightArrow) || Input.GetKey("d")){
            if(transform.position.x <= limitRight){
                transform.Translate((speedX - _isFat*speedFat) * Time.deltaTime, 0, 0);

                if(GetComponent<SpriteRenderer>().flipX != false)
                    GetComponent<SpriteRenderer>().flipX = false;
            }
        }

        //disparar con fat == 1 y space
        if(Input.GetKey(KeyCode.Space) && _isFat == 1 && _isGrounded){
            
            // Shooting is allowed only when fat and grounded, and resets size and eaten count in
            // the same frame, so one press fires once.
            AudioSource.PlayClipAtPoint(shootSound, transform.position);
            if(!GetComponent<SpriteRenderer>().flipX){
                //mirando hacia la derecha
                GameObject newMissile = Instantiate(missile, transform.position, Quaternion.identity);

                if(trashType == trash.glass){
                    newMissile.GetComponent<SpriteRenderer>().sprite = disparoGlass;
                }else if(trashType == trash.organic){
                    newMissile.GetComponent<SpriteRenderer>().sprite = disparoOrganic;
                }


            }
            else{
                //si esta viendo a la izquierda
                //mirando hacia la izquierda
                GameObject newMissile = Instantiate(missileLeft, transform.position, Quaternion.identity);

                if(trashType == trash.glass){
                    newMissile.GetComponent<SpriteRenderer>().sprite = disparoGlass;
                }else if(trashType == trash.organic){
                    newMissile.GetComponent<SpriteRenderer>().sprite = disparoOrganic;
                }
            }

            //resetear el estado del objeto
            _isFat = 0;
            GetComponent<SpriteRenderer>().transform.localScale = new Vector2(1, 1);
            trashEaten = 0;

            //cambiar el trash
            Invoke("changeTrash", 0);
        }
    }

    //COLISIONAR CON ENEMIGOS 
    private void OnCollisionEnter2D(Collision2D col) {
        
        // Landing counts only on downward or resting contact with a wall, like the walkers.
        if(col.gameObject.tag == "wall" && !_isGrounded && GetComponent<Rigidbody2D>().velocity.y <= 0){
            _isGrounded = true;
        }

        //si es el mismo trash me como un enemigo
        if(col.gameObject.tag == "enemy"){
            if((int) col.gameObject.GetComponent<EnemyAIscript>().trashType == (int) trashType){
                AudioSource.PlayClipAtPoint(eatingSound, transform.position);
                trashEaten += 1;

                // fat is scheduled for 0.2 s later; further eats before then schedule it again,
                // which is harmless since it only sets fixed values.
                if(trashEaten >= limitEat){
                    Invoke("fat", 0.2f);
                }

                scoreScript.ScoreValue += 10;
                Destroy(col.gameObject);
                // The replacement matches the eaten kind, which equals the player kind here.
                variablesObj.GetComponent<VariablesScript>().genEnemy((int) trashType);
            }else if(_isMortal){
                //matarme y regenerar
                VariablesScript.currentlifes -= 1;

                _isFat = 0;
                GetComponent<SpriteRenderer>().transform.localScale = new Vector2(1, 1);
                trashEaten = 0;
                variablesObj.GetComponent<VariablesScript>().drawLifes();
                // Losing a life grants 1.5 s of invulnerability via noCasiDead, during which
                // other-kind contact is ignored.
                _isMortal = false;

                if(VariablesScript.currentlifes <= 0){
                    // On the final life _isMortal is restored so the next round starts vulnerable.
                    _isMortal = true;
                    gameOver.GetComponent<gameOverScript>().gameOverFunction();
                    GetComponent<AudioSource>().Stop();
                    
                    //ver si es el record
                    if(scoreScript.ScoreValue >= VariablesScript.MaxScore){
                        gameOver.GetComponent<SpriteRenderer>().sprite = gameOverHappy;
                        AudioSource.PlayClipAtPoint(newRecordSound, transform.position);

                        Debug.Log("max score!");
                        VariablesScript.MaxScore = scoreScript.ScoreValue;
                    }else{
                        gameOver.GetComponent<SpriteRenderer>().sprite = gameOverSad;
                        AudioSource.PlayClipAtPoint(gameOverSound, transform.position);
                    }

                }else{
                    //sonido y call para las creeps
                    AudioSource.PlayClipAtPoint(hostionSound, transform.position);
                    Invoke("noCasiDead", 1.5f);
                    
                    Color auxcolor = GetComponent<SpriteRenderer>().color;
                    auxcolor.a = 0.5f;
                    GetComponent<SpriteRenderer>().color = auxcolor;

                    GetComponent<organicScript>()._hurt = true;

                }
            }
        }

    }

    void noCasiDead(){
            Color auxcolor = GetComponent<SpriteRenderer>().color;
            auxcolor.a = 1f;
            GetComponent<SpriteRenderer>().color = auxcolor;
            GetComponent<organicScript>()._hurt = false;
            _isMortal = true;
    }

    /// <summary>
    /// Starts true so the first wrong-kind contact costs a life.
    /// </summary>
    bool _isMortal = true;

    void fat(){
        GetComponent<SpriteRenderer>().transform.localScale = new Vector2(1.2f, 1.2f);
        _isFat = 1;
    }

    /// <summary>
    /// Cycles glass, paper, organic and back, with a tint per kind; enum order must match
    /// VariablesScript.genEnemy.
    /// </summary>
    void changeTrash(){
        //como hay 3 tipos de trash este codigo va en orden
        //las variables que tengamos almacenaddas dentro de la escala de numero debe ser mayor a menor y vicebersa
        //pero es bueno poner todos los colores para poder identificarlos

        trashType = trashType + 1;

        //para que sea loopeado
        if((int) trashType >= 3){
            trashType = trash.glass;
        }

        //cambio color en funcion del trash type
        Debug.Log(trashType);

        if(trashType == trash.glass){
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);

        }else if(trashType == trash.paper){
            GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.8f, 1, 1);

        }else if(trashType == trash.organic){
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }

    }
}
