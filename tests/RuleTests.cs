/*
 * Drives the game through the shared `JobTests` helpers to check the rules beneath the jobs:
 * litter turning at the x bounds, node rolls, landing, shot lifetime, the grace time after a hurt
 * and the end of play. Each test starts from `Play()`, then moves objects, sends collision
 * messages or key presses, and advances simulated time with `Host.Frames` before asserting on
 * positions, velocities, sprites, lives and score. `Seed` makes the engine's `Random` yield a
 * wanted node roll, so the roll-dependent cases are repeatable.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static JobTests;

// The rules that the jobs rest on, related cases grouped.
public class RuleTests
{
    // Seeds the engine's Random so that the next roll of a node, from min up to 10, is one that is wanted.
    static void Seed(int min, Func<int, bool> wanted)
    {
        // Seeds are tried from 1 upward, because of the pre-increment. If `wanted` accepts no
        // value in the range, the loop never ends. The integer `Range` excludes its upper bound,
        // so rolls fall in min..9.
        int seed = 0;
        do UnityEngine.Random.InitState(++seed); while (!wanted(UnityEngine.Random.Range(min, 10)));
        // The probe draw used up the wanted value, so re-seeding makes the code under test draw
        // that same value next.
        UnityEngine.Random.InitState(seed);
    }

    [Fact]
    public void LitterTurnsAtTheBounds()
    {
        Play();
        var paper = Walker(EnemyAIscript.trash.paper);
        var ball = Ball(paper).transform;
        // Sets the paper just past a bound and lets it react for two steps. It then checks that
        // over the next 0.2 the sprite flip matches and both x and the ball's z rotation move in
        // direction `sign`.
        void Turn(float x, bool flipX, int sign)
        {
            paper.transform.position = new Vector3(x, -4, 0);
            Host.Frames(2 * Host.Step);
            var (from, angle) = (paper.transform.position.x, ball.rotation.eulerAngles.z);
            Host.Frames(0.2f);
            Assert.Equal(flipX, paper.GetComponent<SpriteRenderer>().flipX);
            Assert.Equal(sign, Math.Sign(paper.transform.position.x - from));
            Assert.Equal(sign, Math.Sign(ball.rotation.eulerAngles.z - angle));
        }
        Turn(VariablesScript.limitXmin - 0.1f, false, 1);
        Turn(VariablesScript.limitXmax + 0.1f, true, -1);
        // Going back to the lower bound checks that the walker can turn again after the upper
        // bound.
        Turn(VariablesScript.limitXmin - 0.1f, false, 1);
    }

    [Fact]
    public void LitterTurnsOrJumpsAtNodesByItsRoll()
    {
        Play();
        var walker = Walker(EnemyAIscript.trash.glass).GetComponent<EnemyAIscript>();
        walker.transform.position = new Vector3(0, -4, 0);
        void Cross(string node, int min, Func<int, bool> roll)
        {
            Seed(min, roll);
            Host.Cross(walker.gameObject, Find(node));
            Host.Frames(Host.Step);
        }
        // With min 1, a roll of 7..9 must send the walker right and a roll of 1..6 must send it
        // left.
        Cross("nodeSwap", 1, roll => roll >= 7);
        Assert.True(walker._goRight);
        Cross("nodeSwap", 1, roll => roll <= 6);
        Assert.True(walker._goLeft);
        Cross("nodeUp", 1, roll => roll == 7);
        // The glass walker rolls 7 at `nodeUp` and keeps zero vertical speed.
        Assert.Equal(0, walker.GetComponent<Rigidbody2D>().velocity.y);

        var paper = Walker(EnemyAIscript.trash.paper);
        Seed(0, roll => roll >= 8);
        Host.Cross(paper, Find("nodeUp"));
        Host.Frames(Host.Step);
        // A paper roll of 8 or 9 gives an upward speed of 6, with the paper sprite shown and the
        // ball hidden.
        Assert.Equal(6, paper.GetComponent<Rigidbody2D>().velocity.y, 0.001);
        Assert.True(paper.GetComponent<SpriteRenderer>().enabled && !Ball(paper).GetComponent<SpriteRenderer>().enabled);

        // In the air a node does nothing.
        Seed(0, roll => roll >= 8);
        Host.Cross(paper, Find("nodeUp"));
        Host.Frames(Host.Step);
        Assert.Equal(6, paper.GetComponent<Rigidbody2D>().velocity.y, 0.001);
    }

    [Fact]
    public void OnlyADownwardOrRestingWallContactLands()
    {
        Play();
        var body = Player.GetComponent<Rigidbody2D>();
        Host.Press(KeyCode.UpArrow);
        // The first press has the player rising at 7, so this floor contact must not land it, and
        // the second press leaves the speed at 7.
        Player.SendMessage("OnCollisionEnter2D", new Collision2D(Find("floor")));
        Host.Press(KeyCode.UpArrow);
        Assert.Equal(7, body.velocity.y, 0.001);
        body.velocity = new Vector2(0, -3);
        Player.SendMessage("OnCollisionEnter2D", new Collision2D(Find("floor")));
        Host.Press(KeyCode.UpArrow);
        // Falling at -3, the contact lands, and the next press gives 4, which is -3 plus 7.
        Assert.Equal(4, body.velocity.y, 0.001);

        var paper = Walker(EnemyAIscript.trash.paper);
        Seed(0, roll => roll >= 8);
        Host.Cross(paper, Find("nodeUp"));
        Host.Frames(Host.Step);
        // While the paper is still rising from its jump, a bare floor contact keeps the ball
        // hidden; only `Host.Land` brings it back.
        paper.SendMessage("OnCollisionEnter2D", new Collision2D(Find("floor")));
        Assert.False(Ball(paper).GetComponent<SpriteRenderer>().enabled);
        Host.Land(paper);
        Assert.True(Ball(paper).GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void AShotGoesAfterFivePiecesOrPastXEleven()
    {
        Play();
        var shot = UnityEngine.Object.Instantiate(Script.missile, new Vector3(0, -3.5f, 0), Quaternion.identity);
        Host.Frames(Host.Step);
        var pieces = Host.Litter().Take(5).ToArray();
        foreach (var piece in pieces.Take(4))
            Host.Touch(shot, piece);
        Host.Frames(Host.Step);
        // Four hits leave the shot alive, the fifth removes it, and the score reaches 75. Unity
        // names the copies "missile(Clone)".
        Assert.NotNull(Find("missile(Clone)"));
        Host.Touch(shot, pieces[4]);
        Host.Frames(Host.Step);
        Assert.Null(Find("missile(Clone)"));
        Assert.Equal(75, scoreScript.ScoreValue);

        UnityEngine.Object.Instantiate(Script.missile, new Vector3(0, -3.5f, 0), Quaternion.identity);
        UnityEngine.Object.Instantiate(Script.missileLeft, new Vector3(0, -3.5f, 0), Quaternion.identity);
        // Both shots, moving either way, still exist at 1.05 and are gone by 1.15.
        Host.Frames(1.05f);
        Assert.NotNull(Find("missile(Clone)"));
        Assert.NotNull(Find("missileLeft(Clone)"));
        Host.Frames(0.1f);
        Assert.Null(Find("missile(Clone)"));
        Assert.Null(Find("missileLeft(Clone)"));
    }

    [Fact]
    public void OtherKindsAreHarmlessFor1Point5SecondsAfterAHurt()
    {
        Play();
        Hurt();
        // At 1.4 a second hurt is ignored, leaving 2 lives, but at 1.5 it counts.
        Host.Frames(1.4f);
        Hurt();
        Assert.Equal(2, VariablesScript.currentlifes);
        Host.Frames(0.1f);
        Hurt();
        Assert.Equal(1, VariablesScript.currentlifes);
    }

    [Fact]
    public void TheSignIsSadBelowTheBest()
    {
        // The best score is set above what the run reaches, so the sad sign shows and the best
        // score stays 11.
        VariablesScript.MaxScore = 11;
        Play();
        Host.Touch(Player, OwnKind());
        LoseAllLives();
        Assert.Equal("gameOverSad", Find("GameOver").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(11, VariablesScript.MaxScore);
    }

    [Fact]
    public void NoSpawnOnceNoLifeIsLeft()
    {
        Play();
        Hurt();
        // The 1.6 waits clear the 1.5 grace time, so all three hurts count. After the last life is
        // gone, 15 seconds pass with no markers and no litter appearing.
        Host.Frames(1.6f);
        Hurt();
        Host.Frames(1.6f);
        Host.Touch(Player, OwnKind());
        Hurt();
        Host.Frames(15);
        Assert.Empty(Markers());
        Assert.Empty(Host.Litter());
    }
}
