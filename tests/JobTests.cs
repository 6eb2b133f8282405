using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's and the game's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One short test a job of ../shared/JOBS.md, each from a freshly laid scene through the frame loop.
public class JobTests
{
    static GameObject Find(string name) => GameObject.Find(name);

    static void StartRound()
    {
        Host.LayOut();
        Host.Frames(0.5f);
        Host.Press(KeyCode.Space);
    }

    [Fact]
    public void StartARound()
    {
        Host.LayOut();
        var prompt = Find("StartButton").GetComponent<SpriteRenderer>();
        Host.Frames(0.5f);
        Assert.True(prompt.color.a < 1);
        Assert.False(Find("Score").GetComponent<Text>().enabled);

        Host.Press(KeyCode.Space);
        Assert.Equal("Score: 0", Find("Score").GetComponent<Text>().text);
        Assert.Equal("Max Score: 0", Find("MaxScore").GetComponent<Text>().text);
        Assert.True(Find("MaxScore").GetComponent<Text>().enabled);
        Assert.True(Find("Main Camera").GetComponent<cameraMoveScript>().enabled);
        Assert.True(Find("fondo").GetComponent<parallaxScript>().enabled && Find("fondoSky").GetComponent<parallaxScript>().enabled);
        Assert.True(Find("Player").GetComponent<PlayerScript>().enabled);
        Assert.True(Find("Player").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("GlobalVariables").GetComponent<VariablesScript>().enabled);
        Assert.Equal(new Vector3(0, 0, -10), Find("Main Camera").transform.position);
        Assert.All(new[] { "life1", "life2", "life3" }, name =>
        {
            var icon = Find(name).GetComponent<SpriteRenderer>();
            Assert.True(icon.enabled && icon.color.Equals(new Color(1, 1, 1, 1)));
        });
        foreach (var marker in new[] { "glassMarker(Clone)", "paperMarker(Clone)", "organicMarker(Clone)" })
            Assert.Equal(3, GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == marker));

        Host.Frames(0.2f);
        Host.Press(KeyCode.Space);
        Assert.Equal(9, GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name.EndsWith("Marker(Clone)")));
    }
}
