using UnityEngine;

/// <summary>
/// Moves a background with the camera-clamped player x divided by parallaxDivisor, so larger
/// divisors move less; a divisor of 0 makes x infinite or NaN, as the division is in floats.
/// </summary>
public class parallaxScript : MonoBehaviour
{
    public GameObject player;
    float yPos;
    float xMin;
    float xMax;
    float xPos;
    float zPos;

    public int parallaxDivisor;

    // Start is called before the first frame update
    void Start()
    {
        yPos = transform.position.y;
        zPos = transform.position.z;

        float chTam = Camera.main.aspect * Camera.main.orthographicSize;

        xMin = VariablesScript.limitXmin - 0.5f + chTam;
        xMax = VariablesScript.limitXmax + 0.5f - chTam;

    }

    private void LateUpdate()
    {
        xPos = Mathf.Clamp(player.transform.position.x, xMin, xMax)/parallaxDivisor;
        
        transform.position = new Vector3(xPos, yPos, zPos);
    }

}
