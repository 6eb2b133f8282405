// The host's part of the engine, which these machines lack: lays out in code the objects that the
// game's scene holds, runs the frames, holds the keys and delivers the contacts that the physics
// would. Art and sounds are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// One fixed frame step of 0.02 s, so a second of play is 50 frames.
    /// </summary>
    public const float Step = 0.02f;

    public static void LayOut()
    {
        // Each lay-out starts from an empty scene, so one test does not see the objects of the one
        // before.
        Engine.LoadEmptyScene();

        // Prefabs are templates that the game copies; the copies are found under the name with
        // "(Clone)" appended.
        var creep = Engine.Prefab("creep");
        creep.AddComponent<SpriteRenderer>();
        var creepTrail = creep.AddComponent<creepScript>();
        creepTrail.timeLife = 1;
        creepTrail.velY = 0.5f;

        var ball = Engine.Prefab("bolapapel");
        // The ball stays hidden until the paper lands; while the paper is in the air, only its own
        // sprite shows.
        ball.AddComponent<SpriteRenderer>().enabled = false;
        ball.AddComponent<RollingScript>().vel = 360;

        var glass = LitterPrefab("glass", EnemyAIscript.trash.glass);
        var paper = LitterPrefab("paper", EnemyAIscript.trash.paper);
        paper.GetComponent<EnemyAIscript>().bolapapelPrefab = ball;
        var organic = LitterPrefab("organic", EnemyAIscript.trash.organic);
        var squeeze = organic.AddComponent<squeezeScript>();
        squeeze.vel = 4;
        squeeze.changeSize = 0.1f;

        var player = new GameObject("Player") { tag = "Player" };
        // A restart is expected to bring the player back to this spot.
        player.transform.position = new Vector3(0, -3.5f, 0);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        var organicTrail = player.AddComponent<organicScript>();
        organicTrail.creep = creep;
        organicTrail.timecreep = 0.3f;

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        // The camera starts at x -20. Starting a round is expected to move it to (0, 0, -10), and
        // a restart to bring it back.
        camera.transform.position = new Vector3(-20, 0, -10);
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<cameraMoveScript>();
        follow.player = player;
        // Follow, parallax, spawner and player script stay off until a round starts, and a game
        // over turns them off again.
        follow.enabled = false;

        // With divisors 2 and 4, the backgrounds are expected at half and at a quarter of the
        // camera's x.
        var fondo = Background("fondo", player, 2);
        var fondoSky = Background("fondoSky", player, 4);

        var lifeIcons = new GameObject[3];
        for (int i = 0; i < lifeIcons.Length; i++)
        {
            lifeIcons[i] = new GameObject("life" + (i + 1));
            // The icons sit at x -7, -6 and -5 and stay hidden until a round starts.
            lifeIcons[i].transform.position = new Vector3(-7 + i, 4, 0);
            lifeIcons[i].AddComponent<SpriteRenderer>().enabled = false;
        }

        var variables = new GameObject("GlobalVariables");
        var spawner = variables.AddComponent<VariablesScript>();
        // Three markers of each kind come at the start, nine in all.
        spawner.StartEnemies = 3;
        spawner.lifeIcons = lifeIcons;
        // One life per icon, so three.
        spawner.lifes = lifeIcons.Length;
        spawner.glassInst = MarkerPrefab(glass);
        spawner.paperInst = MarkerPrefab(paper);
        spawner.orgInst = MarkerPrefab(organic);
        spawner.playerInst = player;
        // A marker comes 3 s after it is asked for, for instance after a piece is eaten.
        spawner.delayCreate = 3;
        spawner.enabled = false;

        var score = new GameObject("Score");
        score.AddComponent<Text>().enabled = false;
        score.AddComponent<scoreScript>();
        var maxScore = new GameObject("MaxScore");
        maxScore.AddComponent<Text>().enabled = false;
        maxScore.AddComponent<maxScoreScript>();

        var startButton = new GameObject("StartButton");
        startButton.AddComponent<SpriteRenderer>();
        var start = startButton.AddComponent<StartButtonScript>();
        start.velChange = 1;
        start.cameraObj = camera;
        start.playerObj = player;
        start.variablesObj = variables;
        start.fonfoObj = fondo;
        start.fonfoObj2 = fondoSky;
        start.scoreText = score;
        start.maxScoreText = maxScore;

        var gameOver = new GameObject("GameOver");
        gameOver.AddComponent<SpriteRenderer>().enabled = false;
        var restart = gameOver.AddComponent<gameOverScript>();
        restart.startButton = startButton;
        restart.player = player;
        restart.lifeIcons = lifeIcons;
        restart.button = new AudioClip { name = "button" };

        var playerScript = player.AddComponent<PlayerScript>();
        // The third piece of the player's own kind eaten makes the player fat.
        playerScript.limitEat = 3;
        // Jumps are expected to start at 7 units/s, which is 350 × Step; a body already falling at
        // -3 ends at 4.
        playerScript.jumpforce = 350;
        // Thin, the player walks 5 units/s; fat, it walks 3, which is speedX less speedFat.
        playerScript.speedX = 5;
        playerScript.speedFat = 2;
        playerScript.missile = MissilePrefab("missile", 1);
        playerScript.missileLeft = MissilePrefab("missileLeft", -1);
        playerScript.disparoGlass = new Sprite { name = "disparoGlass" };
        playerScript.disparoOrganic = new Sprite { name = "disparoOrganic" };
        playerScript.gameOver = gameOver;
        playerScript.gameOverSad = new Sprite { name = "gameOverSad" };
        playerScript.gameOverHappy = new Sprite { name = "gameOverHappy" };
        playerScript.eatingSound = new AudioClip { name = "eating" };
        playerScript.hostionSound = new AudioClip { name = "hostion" };
        playerScript.gameOverSound = new AudioClip { name = "gameOver" };
        playerScript.newRecordSound = new AudioClip { name = "newRecord" };
        playerScript.shootSound = new AudioClip { name = "shoot" };
        playerScript.enabled = false;

        var floor = new GameObject("floor") { tag = "wall" };
        floor.transform.position = new Vector3(0, -4.5f, 0);
        // Landing is a contact with this "wall"-tagged collider.
        floor.AddComponent<Collider2D>();
        // Each node sits on the floor line at y -4 and carries which of the two choices, a jump or
        // a turn, it offers.
        Node("nodeSwap", -5, false, true);
        Node("nodeUp", 5, true, false);
        Node("nodeBoth", 0, true, true);
    }

    static GameObject LitterPrefab(string name, EnemyAIscript.trash kind)
    {
        var litter = Engine.Prefab(name);
        litter.tag = "enemy";
        litter.AddComponent<SpriteRenderer>();
        litter.AddComponent<Rigidbody2D>();
        var walker = litter.AddComponent<EnemyAIscript>();
        // 300 × Step gives the 6 units/s at which litter is expected to jump.
        walker.jumpforce = 300;
        // Litter walks 1.5 units/s on the ground and 2 in the air. From x 0, half a second in the
        // air covers 1 unit, and half a second more on the ground covers 0.75.
        walker.speedX = 1.5f;
        walker.speedXAir = 2;
        walker.trashType = kind;
        return litter;
    }

    static GameObject MarkerPrefab(GameObject litter)
    {
        var marker = Engine.Prefab(litter.name + "Marker");
        marker.AddComponent<SpriteRenderer>();
        var generator = marker.AddComponent<enemyGenScript>();
        generator.trashCreate = litter;
        generator.size = 0.2f;
        generator.sizeGrow = 0.5f;
        generator.velChange = 2;
        return marker;
    }

    static GameObject MissilePrefab(string name, int right)
    {
        var missile = Engine.Prefab(name);
        missile.AddComponent<SpriteRenderer>();
        var shot = missile.AddComponent<missileScript>();
        // At 10 units/s, a shot from x 0 passes x 11 after 1.1 s and is then expected to be gone.
        shot.velocity = 10;
        shot._right = right;
        return missile;
    }

    static GameObject Background(string name, GameObject player, int divisor)
    {
        var background = new GameObject(name);
        // z 10 puts the backgrounds farther from the camera, at z -10, than the play plane at z 0.
        background.transform.position = new Vector3(0, 0, 10);
        var parallax = background.AddComponent<parallaxScript>();
        parallax.player = player;
        parallax.parallaxDivisor = divisor;
        parallax.enabled = false;
        return background;
    }

    static void Node(string name, float x, bool up, bool swap)
    {
        var node = new GameObject(name) { tag = "node" };
        node.transform.position = new Vector3(x, -4, 0);
        node.AddComponent<Collider2D>();
        var flags = node.AddComponent<enemyNodeScript>();
        flags._Up = up;
        flags._Swap = swap;
    }

    // Runs frames for the given seconds, or until the application quits.
    public static void Frames(float seconds)
    {
        // Starting t at half a step keeps float drift from adding or dropping a frame: Frames(1)
        // runs 50 frames, Frames(Step) runs exactly one, and Frames(0) runs none.
        for (float t = Step / 2; t < seconds && !Application.hasQuit; t += Step)
            Engine.RunFrame(Step);
    }

    public static void Hold(KeyCode key, float seconds)
    {
        Input.Hold(key, true);
        Frames(seconds);
        // The key is released only after the frames, so its release is seen on the next frame run.
        Input.Hold(key, false);
    }

    /// <summary>
    /// A press is down for exactly one frame.
    /// </summary>
    public static void Press(KeyCode key) => Hold(key, Step);

    // A body lands on the floor: the physics brings it to rest, then reports the contact.
    public static void Land(GameObject body)
    {
        // Zeroing the velocity first matters: a contact while the body still moves upward does not
        // count as a landing.
        body.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        // This needs the "floor" object laid out by LayOut.
        body.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("floor")));
    }

    public static void Touch(GameObject a, GameObject b)
    {
        // Physics tells both bodies of a contact, so both get the message, a first.
        a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
        b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
    }

    /// <summary>
    /// A trigger message carries the node's collider, not a collision.
    /// </summary>
    public static void Cross(GameObject body, GameObject node) => body.SendMessage("OnTriggerEnter2D", node.GetComponent<Collider2D>());

    public static GameObject[] Litter() => GameObject.FindGameObjectsWithTag("enemy");

    public static GameObject[] Litter(EnemyAIscript.trash kind) => Litter().Where(o => o.GetComponent<EnemyAIscript>().trashType == kind).ToArray();

    // A piece of another kind than the player's, or null.
    public static GameObject OtherKind(PlayerScript player) => Litter().FirstOrDefault(o => (int)o.GetComponent<EnemyAIscript>().trashType != (int)player.trashType);

    // What the screen shows: the texts, the white life icons and the player's kind.
    public static string Screen()
    {
        string Shown(string name)
        {
            var text = GameObject.Find(name).GetComponent<Text>();
            // A hidden text reads "(hidden)" so that it is not taken for an empty one.
            return text.enabled ? text.text : "(hidden)";
        }
        // A lost life's icon stays shown but turns black, so only icons that are shown and have
        // full red count.
        var lives = GameObject.Find("GlobalVariables").GetComponent<VariablesScript>().lifeIcons
            .Count(icon => icon.GetComponent<SpriteRenderer>().enabled && icon.GetComponent<SpriteRenderer>().color.r == 1);
        var player = GameObject.Find("Player").GetComponent<PlayerScript>();
        // _isFat is 1 when the player is fat and 0 otherwise.
        return $"{Shown("Score")} | {Shown("MaxScore")} | lives shown {lives} | {player.trashType}{(player._isFat == 1 ? ", fat" : "")}";
    }
}
