using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's and the game's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One short test for each of the game's jobs, each from a freshly laid scene through the frame loop.
public class JobTests
{
    internal static GameObject Find(string name) => GameObject.Find(name);
    internal static GameObject Player => Find("Player");
    internal static PlayerScript Script => Player.GetComponent<PlayerScript>();
    /// <summary>
    /// The "Marker(Clone)" suffix leaves out the templates, which are named "...Marker".
    /// </summary>
    internal static GameObject[] Markers() => GameObject.FindGameObjectsWithTag("Untagged").Where(o => o.name.EndsWith("Marker(Clone)")).ToArray();
    internal static bool Shows(string name) => Find(name).GetComponent<SpriteRenderer>().enabled;

    internal static void PressStart()
    {
        Host.LayOut();
        // Half a second on the start screen comes before Space.
        Host.Frames(0.5f);
        Host.Press(KeyCode.Space);
    }

    // A round whose litter has come, with the player and the litter on the floor.
    internal static void Play()
    {
        PressStart();
        Host.Frames(VariablesScript.timeGenerating + 0.1f);
        foreach (var body in Host.Litter().Append(Player))
            Host.Land(body);
    }

    // A piece that walks toward negative x, as one that has not met a bound since it came.
    internal static GameObject Walker(EnemyAIscript.trash kind) => Host.Litter(kind).First(o => o.GetComponent<EnemyAIscript>()._goRight);

    /// <summary>
    /// Null while no piece of the player's kind is out.
    /// </summary>
    internal static GameObject OwnKind() => Host.Litter((EnemyAIscript.trash)Script.trashType).FirstOrDefault();

    internal static void EatUntilFat()
    {
        while (Script._isFat == 0)
        {
            if (OwnKind() is GameObject piece) Host.Touch(Player, piece);
            // The 0.3 s wait covers the delay before the third piece makes the player fat.
            Host.Frames(0.3f);
        }
    }

    internal static void Hurt()
    {
        // Then one frame, for the hurt to show on the icons and the player.
        Host.Touch(Player, Host.OtherKind(Script));
        Host.Frames(Host.Step);
    }

    internal static void LoseAllLives()
    {
        // Three lives, with each hurt 1.6 s after the last, past the 1.5 s in which other kinds
        // are harmless.
        for (int i = 0; i < 3; i++)
        {
            Hurt();
            Host.Frames(1.6f);
        }
    }

    /// <summary>
    /// The ball is the one untagged object parented to the paper; Single fails if there is none or
    /// more than one.
    /// </summary>
    internal static GameObject Ball(GameObject paper) => GameObject.FindGameObjectsWithTag("Untagged").Single(o => o.transform.parent == paper.transform);

    /// <summary>
    /// An exact color match, alpha included.
    /// </summary>
    static bool White(string icon) => Find(icon).GetComponent<SpriteRenderer>().color.Equals(new Color(1, 1, 1, 1));

    [Fact]
    public void StartARound()
    {
        Host.LayOut();
        Host.Frames(0.5f);
        // Half a second in, the start button is already fading.
        Assert.True(Find("StartButton").GetComponent<SpriteRenderer>().color.a < 1);
        Assert.False(Find("Score").GetComponent<Text>().enabled);

        Host.Press(KeyCode.Space);
        Assert.Equal("Score: 0", Find("Score").GetComponent<Text>().text);
        Assert.Equal("Max Score: 0", Find("MaxScore").GetComponent<Text>().text);
        Assert.True(Find("MaxScore").GetComponent<Text>().enabled);
        Assert.True(Find("Main Camera").GetComponent<cameraMoveScript>().enabled);
        Assert.True(Find("fondo").GetComponent<parallaxScript>().enabled && Find("fondoSky").GetComponent<parallaxScript>().enabled);
        Assert.True(Script.enabled && Player.GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("GlobalVariables").GetComponent<VariablesScript>().enabled);
        Assert.Equal(new Vector3(0, 0, -10), Find("Main Camera").transform.position);
        Assert.All(new[] { "life1", "life2", "life3" }, icon => Assert.True(Shows(icon) && White(icon)));
        foreach (var kind in new[] { "glass", "paper", "organic" })
            Assert.Equal(3, Markers().Count(o => o.name == kind + "Marker(Clone)"));

        // A second Space during a round adds no markers: the nine stay.
        Host.Frames(0.2f);
        Host.Press(KeyCode.Space);
        Assert.Equal(9, Markers().Length);
    }

    [Fact]
    public void LitterSpawns()
    {
        PressStart();
        var marker = Markers().First();
        Host.Frames(0.5f);
        // Half a second in, a marker has grown past its size of 0.2 and begun to fade.
        Assert.True(marker.transform.localScale.x > 0.2f && marker.GetComponent<SpriteRenderer>().color.a < 1);
        Host.Frames(1.6f);
        Assert.Empty(Markers());
        Assert.Equal(3, Host.Litter(EnemyAIscript.trash.glass).Length);

        // Asking for kind 1 brings a paper marker delayCreate, 3 s, later: none at 2.9 s, one at
        // 3.1 s.
        Find("GlobalVariables").GetComponent<VariablesScript>().genEnemy(1);
        Host.Frames(2.9f);
        Assert.Empty(Markers());
        Host.Frames(0.2f);
        Assert.Equal("paperMarker(Clone)", Markers().Single().name);

        // Ten seconds after the start one more random marker comes, delayCreate later.
        Host.Frames(7.6f);
        // Counted from Space: 0.5 + 1.6 + 2.9 + 0.2 + 7.6 = 12.8 s, short of 10 + 3. At 13.1 s the
        // marker is there.
        Assert.Empty(Markers());
        Host.Frames(0.3f);
        Assert.Single(Markers());
    }

    [Fact]
    public void LitterWalks()
    {
        PressStart();
        Host.Frames(VariablesScript.timeGenerating + 0.1f);
        var paper = Walker(EnemyAIscript.trash.paper);
        var ball = Ball(paper);
        // At x 0 the paper stays in the air until Land; 0.5 s at 2 units/s brings it to -1.
        paper.transform.position = new Vector3(0, -4, 0);
        Host.Frames(0.5f);
        Assert.Equal(-1, paper.transform.position.x, 0.05);
        Assert.True(paper.GetComponent<SpriteRenderer>().enabled && !ball.GetComponent<SpriteRenderer>().enabled);

        Host.Land(paper);
        Host.Frames(0.5f);
        // On the ground it walks 1.5 units/s, so 0.75 more in 0.5 s, and the ball now shows and
        // follows the paper's x.
        Assert.Equal(-1.75, paper.transform.position.x, 0.05);
        Assert.True(!paper.GetComponent<SpriteRenderer>().enabled && ball.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(ball.transform.position.x, paper.transform.position.x, 0.001);

        // Organic litter pulses around scale 1 by changeSize 0.1, so it is near 1 but not at 1.
        var squeezed = Host.Litter(EnemyAIscript.trash.organic)[0].transform.localScale.x;
        Assert.InRange(squeezed, 0.9f, 1.1f);
        Assert.NotEqual(1, squeezed);
    }

    [Fact]
    public void PlayerMovesAndJumpsAndTheViewFollows()
    {
        Play();
        Host.Hold(KeyCode.RightArrow, 1);
        Assert.Equal(5, Player.transform.position.x, 0.05);
        Assert.False(Player.GetComponent<SpriteRenderer>().flipX);
        // The camera stops where its right edge is 0.5 past limitXmax. The edge lies half a view
        // width, aspect × orthographicSize, past the camera's x.
        var edge = VariablesScript.limitXmax + 0.5f - Camera.main.aspect * Camera.main.orthographicSize;
        Assert.Equal(edge, Find("Main Camera").transform.position.x, 0.001);
        // The backgrounds follow at half and at a quarter of that x.
        Assert.Equal(edge / 2, Find("fondo").transform.position.x, 0.001);
        Assert.Equal(edge / 4, Find("fondoSky").transform.position.x, 0.001);

        // A also moves left: 0.4 s at 5 units/s takes the player from x 5 to 3.
        Host.Hold(KeyCode.A, 0.4f);
        Assert.Equal(3, Player.transform.position.x, 0.05);
        Assert.True(Player.GetComponent<SpriteRenderer>().flipX);
        Host.Hold(KeyCode.LeftArrow, 4);
        // Four seconds to the left would pass the bound, so the player is held within 0.2 of
        // limitXmin.
        Assert.InRange(Player.transform.position.x, VariablesScript.limitXmin - 0.2f, VariablesScript.limitXmin);

        Host.Press(KeyCode.UpArrow);
        // W, pressed while the player is still in the air, adds no second jump.
        Host.Press(KeyCode.W);
        Assert.Equal(7, Player.GetComponent<Rigidbody2D>().velocity.y, 0.001);
    }

    [Fact]
    public void EatLitterOfTheOwnKind()
    {
        Play();
        var piece = OwnKind();
        Host.Touch(Player, piece);
        Host.Frames(Host.Step);
        // Ten points per piece of the player's own kind; the player starts as glass.
        Assert.Equal("Score: 10", Find("Score").GetComponent<Text>().text);
        Assert.Equal(2, Host.Litter(EnemyAIscript.trash.glass).Length);
        Assert.DoesNotContain(piece, Host.Litter());
        // The eaten piece comes back as a marker 3 s later.
        Host.Frames(3);
        Assert.Equal("glassMarker(Clone)", Markers().Single().name);

        Host.Touch(Player, OwnKind());
        Host.Touch(Player, OwnKind());
        // Fat comes after 0.15 s and by 0.25 s.
        Host.Frames(0.15f);
        Assert.Equal(0, Script._isFat);
        Host.Frames(0.1f);
        Assert.Equal(1, Script._isFat);
        Assert.Equal(1.2f, Player.transform.localScale.x);
        Host.Hold(KeyCode.RightArrow, 1);
        // Fat, the player walks 3 units/s.
        Assert.Equal(3, Player.transform.position.x, 0.05);
    }

    [Fact]
    public void ShootWhenFat()
    {
        Play();
        Host.Press(KeyCode.Space);
        // Thin, Space shoots nothing.
        Assert.Null(Find("missile(Clone)"));

        EatUntilFat();
        Host.Press(KeyCode.Space);
        var shot = Find("missile(Clone)");
        // The shot wears the kind just eaten. The player goes thin and turns to the next kind,
        // each with its own color: glass to paper to organic to glass.
        Assert.Equal("disparoGlass", shot.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(0, Script._isFat);
        Assert.Equal(1, Player.transform.localScale.x);
        Assert.Equal(PlayerScript.trash.paper, Script.trashType);
        Assert.Equal(new Color(0.5f, 0.8f, 1, 1), Player.GetComponent<SpriteRenderer>().color);
        Host.Frames(0.1f);
        Assert.True(shot.transform.position.x > 0.5f);
        Host.Touch(shot, Host.Litter(EnemyAIscript.trash.organic)[0]);
        Host.Frames(Host.Step);
        // Three glass pieces eaten at 10 each, plus one piece shot at 15.
        Assert.Equal(45, scoreScript.ScoreValue);
        Assert.Equal(2, Host.Litter(EnemyAIscript.trash.organic).Length);
        Host.Frames(3);
        Assert.Single(Markers(), o => o.name == "organicMarker(Clone)");

        EatUntilFat();
        // Facing left, the shot goes out as missileLeft.
        Host.Press(KeyCode.LeftArrow);
        Host.Press(KeyCode.Space);
        Assert.NotNull(Find("missileLeft(Clone)"));
        Assert.Equal(PlayerScript.trash.organic, Script.trashType);
        Assert.Equal(new Color(1, 1, 1, 1), Player.GetComponent<SpriteRenderer>().color);

        EatUntilFat();
        Host.Press(KeyCode.Space);
        Assert.Equal("disparoOrganic", Find("missileLeft(Clone)").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(PlayerScript.trash.glass, Script.trashType);
        Assert.Equal(new Color(1, 1, 0, 1), Player.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void HurtByAnotherKind()
    {
        Play();
        Hurt();
        Assert.Equal(2, VariablesScript.currentlifes);
        // The last icon loses the life: it is still shown, now black.
        Assert.True(White("life1") && White("life2") && Shows("life3"));
        Assert.Equal(new Color(0, 0, 0, 1), Find("life3").GetComponent<SpriteRenderer>().color);
        // The player is half transparent while hurt and opaque again within 1.6 s.
        Assert.Equal(0.5f, Player.GetComponent<SpriteRenderer>().color.a);

        Host.Frames(0.4f);
        // A creep trail comes while the player is hurt; it rises, grows and fades.
        var creep = Find("creep(Clone)").transform;
        var (y, scale, alpha) = (creep.position.y, creep.localScale.x, creep.GetComponent<SpriteRenderer>().color.a);
        Host.Frames(0.2f);
        Assert.True(creep.position.y > y && creep.localScale.x > scale && creep.GetComponent<SpriteRenderer>().color.a < alpha);

        Host.Frames(1);
        Assert.Equal(1, Player.GetComponent<SpriteRenderer>().color.a);
        Assert.False(Player.GetComponent<organicScript>()._hurt);
    }

    [Fact]
    public void GameOver()
    {
        // A score equal to the best is at or above it; the best is set anew in Restart.
        VariablesScript.MaxScore = 10;
        Play();
        // One piece eaten gives 10 points, equal to the best, so the happy sign shows.
        Host.Touch(Player, OwnKind());
        LoseAllLives();
        Assert.True(Shows("GameOver"));
        Assert.Equal("gameOverHappy", Find("GameOver").GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(Find("Main Camera").GetComponent<cameraMoveScript>().enabled);
        Assert.False(Find("fondo").GetComponent<parallaxScript>().enabled || Find("fondoSky").GetComponent<parallaxScript>().enabled);
        Assert.False(Script.enabled || Player.GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("GlobalVariables").GetComponent<VariablesScript>().enabled);
        // A game over clears all litter.
        Assert.Empty(Host.Litter());
    }

    [Fact]
    public void Restart()
    {
        // MaxScore is static and outlives a test, so it is set first.
        VariablesScript.MaxScore = 0;
        Play();
        Host.Touch(Player, OwnKind());
        // The player moves off the start spot so that the restart's reset can be seen.
        Host.Hold(KeyCode.RightArrow, 0.2f);
        LoseAllLives();
        // Space right after the game over does nothing.
        Host.Press(KeyCode.Space);
        Assert.True(Shows("GameOver") && Find("Score").GetComponent<Text>().enabled);

        Host.Frames(2);
        // After 2 s, Space goes back to the start screen: the sign, icons and texts hide, and the
        // player and camera return.
        Host.Press(KeyCode.Space);
        Assert.False(Shows("GameOver") || Shows("life1") || Find("Score").GetComponent<Text>().enabled || Find("MaxScore").GetComponent<Text>().enabled);
        Assert.Equal(new Vector3(0, -3.5f, 0), Player.transform.position);
        Assert.Equal(new Vector3(-20, 0, -10), Find("Main Camera").transform.position);

        Host.Frames(1.9f);
        // The start screen also needs 2 s: Space at 1.9 s is ignored, and at 2.1 s it starts a
        // round.
        Host.Press(KeyCode.Space);
        Assert.False(Find("Score").GetComponent<Text>().enabled);
        Host.Frames(0.2f);
        Host.Press(KeyCode.Space);
        Assert.Equal("Score: 0", Find("Score").GetComponent<Text>().text);
        // The best from the last round, 10, is kept.
        Assert.Equal("Max Score: 10", Find("MaxScore").GetComponent<Text>().text);
        Assert.Equal(3, VariablesScript.currentlifes);
        Assert.True(White("life3") && Script.enabled);
        // Litter must have come before another kind can hurt.
        Host.Frames(VariablesScript.timeGenerating + 0.1f);
        Hurt();
        Assert.Equal(2, VariablesScript.currentlifes);
    }

    [Fact]
    public void Quit()
    {
        Host.LayOut();
        Host.Press(KeyCode.Escape);
        Assert.True(Application.hasQuit);
    }
}
