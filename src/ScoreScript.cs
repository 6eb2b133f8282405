using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the running score held in the static ScoreValue.
/// </summary>
public class scoreScript : MonoBehaviour
{
    //debe ser Updateable
    Text score;

    //variable global
    public static int ScoreValue;

    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
        ScoreValue = 0;
    }

    /// <summary>
    /// Running in LateUpdate shows points added during this frame's Update and collisions.
    /// </summary>
    private void LateUpdate()
    {
        //debe ser lateUpdateable ya que el genGlass es despues del score
        score.text = "Score: " + ScoreValue;
    }
}
