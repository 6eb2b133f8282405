using UnityEngine;

/// <summary>
/// Follows the player horizontally only, keeping the view inside the level bounds widened by half a
/// unit on each side.
/// </summary>
public class cameraMoveScript : MonoBehaviour
{
    public GameObject player;
    float cameraY;
    float xMin;
    float xMax;
    float xPos;

    // Start is called before the first frame update
    void Start()
    {
        cameraY = transform.position.y;
        float chTam = Camera.main.aspect * Camera.main.orthographicSize;

        // Half the view width is aspect times orthographic size; e.g. aspect 16/9 and size 5 gives
        // about 8.9, so xMin is about -1.6 and xMax about 1.6.
        xMin = VariablesScript.limitXmin - 0.5f + chTam;
        xMax = VariablesScript.limitXmax + 0.5f - chTam;
    }

    private void LateUpdate()
    {
        xPos = Mathf.Clamp(player.transform.position.x, xMin, xMax);
        transform.position = new Vector3(xPos, cameraY, -10);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
