using UnityEngine;

/// <summary>
/// Global level bounds, lives, best score and litter spawning; genEnemy indices 0, 1, 2 must match
/// the trash enum order.
/// </summary>
public class VariablesScript : MonoBehaviour
{
    public int StartEnemies;
    /// <summary>
    /// Seconds between extra random spawns on top of replacements.
    /// </summary>
    public int timeElapsed = 10;
    //No Asignables
    public static float limitXmax = 10;
    public static float limitXmin = -10;

    public static float timeGenerating = 2;

    public static int MaxScore;

    public GameObject[] lifeIcons;
    public int lifes;
    public static int currentlifes;
    
    public GameObject glassInst;
    public GameObject paperInst;
    public GameObject orgInst;

    public GameObject playerInst;

    public int delayCreate;

    float timeCounter;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void startScene(){
        //inicializar variables

        currentlifes = lifes;

        timeCounter = Time.time;

        // Moves the camera back from the parked spot used between rounds.
        Camera.main.transform.position = new Vector3(0, 0, -10);

        //llamar a DrawLifes una vez
        Invoke("drawLifes", 0);

        //Random generators
        System.Random random = new System.Random();

        for(int i = 1; i <= StartEnemies; i++){

            float genPos;
        
            // Next has an exclusive upper bound, so positions run from -10 to 9.
            genPos = random.Next((int) limitXmin, (int) limitXmax);
            Instantiate(paperInst, new Vector3(genPos, 3.5f, 0), Quaternion.identity);
            
            genPos = random.Next((int) limitXmin, (int) limitXmax);
            Instantiate(glassInst, new Vector3(genPos, 3.5f, 0), Quaternion.identity);

            genPos = random.Next((int) limitXmin, (int) limitXmax);
            Instantiate(orgInst, new Vector3(genPos, 3.5f, 0), Quaternion.identity);
        }
    }

    public void drawLifes(){
        //dibujar iconos e color rojo blanco
        for(int i = 0; i <= lifeIcons.Length-1; i++){

            lifeIcons[i].GetComponent<SpriteRenderer>().enabled = true;

            // Icons below currentlifes are white, the rest black; a life count above the icon
            // count simply shows all white.
            if(i <= currentlifes-1){
                lifeIcons[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }else{
                //apagar iconos
                lifeIcons[i].GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
            }
        }
    }

    //cuando estas muerto llamen a los generaodres asignados y con su tiempo
    public void genEnemy(int enemyType){

        //int 0 -> glass
        //int 1 -> paper
        //int 2 -> org

        if(enemyType == 0){
            Invoke("genGlass", delayCreate);
        } else if(enemyType == 1){
            Invoke("genPaper", delayCreate);
        } else if(enemyType == 2){
            Invoke("genOrga", delayCreate);
        }
    }

    //Generadores Trash
    public void genGlass(){
        // The lives check stops scheduled spawns that fire after game over from adding litter.
        if(currentlifes >= 1){
            // The int overload of Random.Range excludes the maximum, giving whole positions from
            // -10 to 9.
            float randomGen = Random.Range((int) limitXmin, (int) limitXmax);
         Instantiate(glassInst, new Vector3(randomGen, 3.5f, 0), Quaternion.identity);
        }
    }

    public void genPaper(){
        if(currentlifes >= 1){
            float randomGen = Random.Range((int) limitXmin, (int) limitXmax);
            Instantiate(paperInst, new Vector3(randomGen, 3.5f, 0), Quaternion.identity);
        }
    }

    public void genOrga(){
        if(currentlifes >= 1){
            float randomGen = Random.Range((int) limitXmin, (int) limitXmax);
            Instantiate(orgInst, new Vector3(randomGen, 3.5f, 0), Quaternion.identity);
        }
    }

    // Update is called once per frame
    void Update()
    {
        //t = 10s, debe pasar cada 10s (mas dificil al pasar de los 10seg playing)
        if(Time.time >= timeCounter + timeElapsed){
            
                // Resetting to now rather than adding timeElapsed lets frame lag delay later
                // spawns slightly.
                timeCounter = Time.time;

                //serie random que llama a los generadores
                int randomGen = Random.Range(0, 3);

                if(randomGen == 0){//generador de trash type == glass
                    Invoke("genGlass", delayCreate);
                }else if(randomGen == 1){//generador de trash type == paper
                    Invoke("genPaper", delayCreate);
                }else if(randomGen == 2){//generador de trash type == organic
                    Invoke("genOrga", delayCreate);
                }
        }

        //presionar escape para cerrar el juego
        if(Input.GetKey(KeyCode.Escape)){
            Application.Quit();
        }
        

    }
}
