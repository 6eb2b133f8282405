/*
 * Marks where a piece of trash will appear. It grows and pulses in alpha until
 * VariablesScript.timeGenerating seconds after Start. Then it spawns trashCreate at its own
 * position and destroys itself.
 */
using UnityEngine;

public class enemyGenScript : MonoBehaviour
{
    //pasa lo mismo con los trash que con el player
    public GameObject trashCreate;
    float timeElapsed;
    float timeGen;
    float alphaThis = 1;
    int darken = -1;
    public float size;
    public float sizeGrow;
    public float velChange;

    SpriteRenderer sprRend;

    void Start()
    {
        timeGen = VariablesScript.timeGenerating + Time.time;
        sprRend = gameObject.GetComponent<SpriteRenderer>();
        sprRend.transform.localScale = new Vector2(size, size);
    }

    void Update()
    {
        //generacion y destruccion del soporte
        if(Time.time >= timeGen){
            Instantiate(trashCreate, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        // Growth stops once size passes 1, and it can overshoot by one frame's step.
        if(size <= 1){
            size += sizeGrow * Time.deltaTime;
            sprRend.transform.localScale = new Vector2(size, size);
        }

        //cambio de tamaño y translucido
        sprRend.color = new Color(1, 1, 1, alphaThis);

        // The sign flips at either bound. With velChange 2, alpha fades from 1 to 0 in about half
        // a second.
        if( (alphaThis >= 1 && darken > 0) || (alphaThis <= 0 && darken < 0)){
            darken *= -1;
        }

        alphaThis += darken * velChange * Time.deltaTime;

    }
}
