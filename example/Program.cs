// Starts the game: lays out the scene and plays one round the way a player would, printing after
// each step what the screen shows.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// The step is padded to 34 characters so the screen columns line up.
    /// </summary>
    static void Show(string step) => Console.WriteLine($"== {step,-34} {Host.Screen()}");

    public static void Main()
    {
        Host.LayOut();
        // The player spends a second on the start screen, where the start button fades, before
        // Space.
        Host.Frames(1);
        Show("start screen");
        Host.Press(KeyCode.Space);
        Show("Space: the round starts");
        // Markers turn into litter after timeGenerating; 0.1 s more leaves a margin.
        Host.Frames(VariablesScript.timeGenerating + 0.1f);
        Show($"markers turn into {Host.Litter().Length} litter");

        var player = GameObject.Find("Player");
        var playerScript = player.GetComponent<PlayerScript>();
        // Nothing falls by itself here, so every body is set on the floor by a delivered contact.
        foreach (var body in Host.Litter().Append(player))
            Host.Land(body);
        Host.Hold(KeyCode.RightArrow, 0.5f);
        Show($"landed, walks right to x {player.transform.position.x:0.0}");

        while (playerScript._isFat == 0)
        {
            // Player and litter kinds are separate enums, matched by their number.
            var own = Host.Litter((EnemyAIscript.trash)playerScript.trashType).FirstOrDefault();
            if (own != null) Host.Touch(player, own);
            // Fat comes 0.15 to 0.25 s after the third piece, within one 0.3 s wait.
            Host.Frames(0.3f);
            Show(own != null ? "eats litter of its kind" : "waits for litter of its kind");
        }

        Host.Press(KeyCode.Space);
        Show("Space: shoots");
        Host.Frames(Host.Step);
        var shot = GameObject.Find("missile(Clone)");
        // A shot goes only after five pieces, so after two it still flies.
        foreach (var piece in Host.Litter().Take(2))
            Host.Touch(shot, piece);
        Host.Frames(0.1f);
        Show("the shot clears two pieces");

        while (VariablesScript.currentlifes > 0)
        {
            var other = Host.OtherKind(playerScript);
            if (other != null) Host.Touch(player, other);
            // Other kinds are harmless for 1.5 s after a hurt, so the next touch waits 1.6 s.
            Host.Frames(other != null ? 1.6f : 0.5f);
            Show(other != null ? "hurt by litter of another kind" : "waits for litter of another kind");
        }
        Show("game over");

        Host.Press(KeyCode.Space);
        Show("Space at once: nothing");
        // A restart needs 2 s after the game over, and a new round 2 s after the restart; 2.1 s
        // leaves a margin.
        Host.Frames(2.1f);
        Host.Press(KeyCode.Space);
        Show("Space after 2 s: restart");
        Host.Frames(2.1f);
        Host.Press(KeyCode.Space);
        Host.Frames(Host.Step);
        Show("Space after 2 s more: a new round");

        Host.Press(KeyCode.Escape);
        Show(Application.hasQuit ? "Escape: quits" : "Escape: still running");
    }
}
