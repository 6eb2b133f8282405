using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the best score; it is reset to 0 in Start and later copied from VariablesScript.MaxScore
/// on restart.
/// </summary>
public class maxScoreScript : MonoBehaviour
{
    Text score;

    public static int MaxScoreValue;

    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
        MaxScoreValue = 0;
    }

    // Update is called once per frame
    void Update()
    {
        score.text = "Max Score: " + MaxScoreValue;
    }
}
