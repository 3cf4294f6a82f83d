/*
 * Drives the game through the stub engine with set input and checks walking, a meteor landing,
 * mining it and being crushed. xUnit makes a new instance for each test, so the field initializer
 * calls Program.Load every time and each test starts from a reset scene, coroutine list, input and
 * quit flag.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    GameObject player = Program.Load();

    Animator anim => player.GetComponent<Animator>();

    /// <summary>
    /// Fails unless exactly one scene object holds a Meteor, and returns that object.
    /// </summary>
    static GameObject Meteor() => Assert.Single(Engine.scene, o => o.GetComponent<Meteor>() != null);

    [Fact]
    public void Walking()
    {
        Input.horizontal = -1;
        Engine.Run(1);
        Assert.True(anim.bools["Moving"] && player.GetComponent<SpriteRenderer>().flipX);
        Input.horizontal = .2f;
        Engine.Run(.1f);
        Assert.False(anim.bools["Moving"]);
    }

    [Fact]
    public void MeteorLands()
    {
        Engine.Run(5.6f);
        Transform meteor = Meteor().transform;
        Assert.True(Mathf.Abs(meteor.parent.localPosition.x) <= 8 && meteor.parent.localPosition.y == -1.85f && meteor.localPosition.y == 0);
        Assert.False(meteor.GetComponent<PolygonCollider2D>().enabled);
    }

    [Fact]
    public void Mining()
    {
        Engine.Run(5.6f);
        GameObject meteor = Meteor();
        Input.space = true;
        Input.horizontal = 1;
        // Holds space for at most 60 frames, 1.2 seconds at 0.02 each, stopping once the meteor is
        // gone.
        for (int i = 0; i < 60 && Engine.scene.Contains(meteor); i++)
        {
            meteor.SendMessage("OnTriggerStay2D", player.GetComponent<Collider2D>());
            Assert.True(anim.bools["Mining"]);
            Engine.Run(Time.deltaTime);
        }
        Assert.DoesNotContain(Engine.scene, o => o == meteor || o == meteor.transform.parent.gameObject);
        Assert.True(player.transform.localPosition.x == 0 && !anim.bools["Mining"]);
    }

    [Fact]
    public void Crushed()
    {
        Engine.Run(3.5f);
        Meteor().SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player });
        Assert.True(!Engine.scene.Contains(player) && Application.quit);
    }
}
