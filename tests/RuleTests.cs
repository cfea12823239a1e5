/*
 * Drives the Flappy scene through Play's helpers to check which chat lines repeated messages
 * produce and where a crate ends up after a click.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class RuleTests
{
    [Fact]
    public void ChatBrainPicksOnlyFilledLines()
    {
        Start("Flappy");
        // Sends each message without running a frame, then reads the Chat text straight away.
        var lines = Enumerable.Range(0, 1000).Select(_ => { O("Chat").SendMessage("Mensaje"); return C<Text>("Chat").text; }).ToList();
        Assert.DoesNotContain(null, lines);
        Assert.Equal(34, lines.Distinct().Count());
    }

    [Fact]
    public void OnlyTheBrainPushesACrate()
    {
        Start("Flappy");
        // Zero speed holds the Brain's agent still during the click.
        C<UnityEngine.AI.NavMeshAgent>("Brain").speed = 0;
        Click(2, 1);
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(2, 0.5f, 1), O("Cajas(Clone)").transform.position);
    }
}
