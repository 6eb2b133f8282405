using UnityEngine;

/// <summary>
/// Shared walker for every litter kind; paper also carries a rolling ball child that is shown while
/// grounded.
/// </summary>
public class EnemyAIscript : MonoBehaviour
{
    // recibe los parametros del script de enemigo
    // para asi ser src reutilizable (hecho por mejor eficiencia de codigo)
    
    //para los tipos de trash
    public enum trash{
        glass,
        paper,
        organic
    }

    //NO touch
    bool _isGrounded;

    //modificables
    public float jumpforce;
    public float speedX;
    public float speedXAir;
    public trash trashType;
    float limitLeft;
    float limitRight;

    // modificables pero MEJOR NO
    public bool _goLeft;
    public bool _goRight;
    int patrolCounter;

    //para la bola de papel
    public GameObject bolapapelPrefab;
    GameObject bolapapel;



    void Start()
    {
        //si nada se dijo que ir, ir hacia la izquierda
        if(!_goLeft && !_goRight){
            // With neither flag set the walker starts with _goRight, which moves it toward
            // negative x.
            _goRight = true;
        }

        //ver el limite con las variables globales
        limitLeft = VariablesScript.limitXmin;
        limitRight = VariablesScript.limitXmax;

        //bola de papel
        if(trashType == trash.paper){
            bolapapel = Instantiate(bolapapelPrefab, transform.position, Quaternion.identity);
            bolapapel.transform.parent = transform;
        }


    }

    void Update()
    {

        // The flag names are inverted: _goRight translates by negative x and _goLeft by positive
        // x, and the limit tested matches the actual motion.
        if (_goRight && transform.position.x >= limitLeft){
            if(_isGrounded){
                transform.Translate(-speedX * Time.deltaTime, 0, 0);
            }

            if(!_isGrounded){
                transform.Translate(-speedXAir * Time.deltaTime, 0, 0);
            }

        }else if(_goLeft && transform.position.x <= limitRight){
            if(_isGrounded){
                transform.Translate(speedX * Time.deltaTime, 0, 0);
            }

            if(!_isGrounded){
                transform.Translate(speedXAir * Time.deltaTime, 0, 0);
            }
            

        }else{ //cuando ya estuvo lejos jump or swap
            // Reached once past a limit; swapping flips the flags so the next frame moves back
            // inside.
            Invoke("swapDirection", 0);
        }

    }

    private void OnCollisionEnter2D(Collision2D col) {
        
            // Only a downward or resting contact with a wall counts as landing, so bumping a wall
            // while rising does not reset the jump.
            if(col.gameObject.tag == "wall" && !_isGrounded && GetComponent<Rigidbody2D>().velocity.y <= 0){
                _isGrounded = true;

                //paper ball
                if(trashType == trash.paper){
                    // On landing, paper hides its own sprite and shows the ball, which is reversed
                    // in jumping.
                    GetComponent<SpriteRenderer>().enabled = false;
                    bolapapel.GetComponent<SpriteRenderer>().enabled = true;
                }
            }
    }

    //mini NODOS
    void OnTriggerEnter2D(Collider2D col) {
        
        //si estoy sobre una mini plataforma puedo moverme para ver
        //si salto o cambio de sentido
        if(col.gameObject.tag == "node" && _isGrounded){
            
            //02062020 swap counter cuando pase por un swap nada mas xd
            //en resumen, es para limitar la friega de que siempre sean 
            //muchos saltos o sino lo masdivertido seria solo casi un salto
            if(col.gameObject.GetComponent<enemyNodeScript>()._Swap){patrolCounter++;}

            //ramdom
            int randomGen = Random.Range(patrolCounter, 10);

            // patrolCounter raises the lower bound of the roll, so after each swap node passed a
            // swap becomes less likely and a jump more likely; e.g. at counter 7 a swap can no
            // longer happen.
            if(randomGen <= 6 && col.gameObject.GetComponent<enemyNodeScript>()._Swap)
            Invoke("swapDirection", 0);

            else if (randomGen >= 8 && col.gameObject.GetComponent<enemyNodeScript>()._Up)
            Invoke("jumping", 0);

            else if (col.gameObject.GetComponent<enemyNodeScript>()._Swap)
            patrolCounter = 0;

        }


    }

    /// <summary>
    /// Does nothing if neither direction flag is set; the paper ball spin sign follows the new
    /// motion direction.
    /// </summary>
    void swapDirection(){
        
        //cambiar la direccion y cambiar el flipX para poder ver si es mayor que transform.pos.x y cambiar la variable
        if (_goLeft){
            _goLeft = false;
            _goRight = true;
            gameObject.GetComponent<SpriteRenderer>().flipX = true;

            //poner en segundo plano la bolademierda, cambiar el componente booleano de tipo escalera
            if(trashType == trash.paper){
                bolapapel.GetComponent<RollingScript>().goRight = -1;
            }

        }else if (_goRight){
            _goLeft = true;
            _goRight = false;
            gameObject.GetComponent<SpriteRenderer>().flipX = false;

            if(trashType == trash.paper){
                bolapapel.GetComponent<RollingScript>().goRight = 1;
            }
        }
    }

    //para los mini-nodos que si pueden saltar
    void jumping(){
        // The force is applied once, so jump height depends on jumpforce and the Rigidbody2D mass.
        GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jumpforce));
        _isGrounded = false;

        if(trashType == trash.paper){
            GetComponent<SpriteRenderer>().enabled = true;

            //papelbolademierda
            
            bolapapel.GetComponent<SpriteRenderer>().enabled = false;
        }
        
        //resetear patrolCounter cuando salte
        patrolCounter = 0;
    }

        
}
