// One test a job of ../shared/JOBS.md, each on the layout example/ builds, driven as the engine
// would: keys, frames, and contacts and clicks sent as messages.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    const float Frame = 1f / 60;
    readonly GameObject player;
    readonly NewBehaviourScript hero;

    public JobTests()
    {
        foreach (var key in new[] { "left", "right", "up", "w", "space", "p", "escape" })
        {
            Engine.Release(key);
        }
        Engine.layout = Scenes.Lay;
        Engine.quitAsked = false;
        Time.timeScale = 1;
        SceneManager.LoadScene("mainLevel");
        player = GameObject.Find("Player");
        hero = player.GetComponent<NewBehaviourScript>();
        Run(Frame);
    }

    static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
        {
            Engine.Frame(Frame);
        }
    }

    static void Tap(string key)
    {
        Engine.Press(key);
        Run(Frame);
        Engine.Release(key);
    }

    static void Touch(GameObject a, GameObject b)
    {
        a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
        b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
    }

    static void Hit(GameObject a, GameObject b)
    {
        a.SendMessage("OnCollisionEnter2D", new Collision2D(b.GetComponent<Collider2D>(), a.GetComponent<Collider2D>()));
        b.SendMessage("OnCollisionEnter2D", new Collision2D(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>()));
    }

    (bool, bool) Hearts => (hero.heart1.enabled, hero.heart2.enabled);

    [Fact]
    public void StartMenuButtons()
    {
        SceneManager.LoadScene("startMenu");
        var menu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
        menu.gameObject.SendMessage("ControllerScreen", true);
        Assert.Equal((false, true, false), (menu.ButtonGroup.activeSelf, menu.controllerImageGroup.activeSelf, menu.book.activeSelf));
        menu.gameObject.SendMessage("ControllerScreen", false);
        Assert.Equal((true, false, true), (menu.ButtonGroup.activeSelf, menu.controllerImageGroup.activeSelf, menu.book.activeSelf));
        menu.gameObject.SendMessage("narrative");
        Assert.Equal((false, false, true), (menu.ButtonGroup.activeSelf, menu.controllerImageGroup.activeSelf, menu.nar.activeSelf));
        menu.gameObject.SendMessage("quitButton");
        Assert.True(Engine.quitAsked);
        menu.gameObject.SendMessage("ChangeScene");
        Assert.Equal("mainLevel", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void WalkMovesRunsAndFaces()
    {
        var sprite = player.GetComponent<SpriteRenderer>();
        var anim = player.GetComponent<Animator>();
        Engine.Press("right");
        Run(1);
        Assert.Equal(hero.charSpeed, player.transform.position.x, 3);
        Assert.Equal((hero.run, true, false), (sprite.sprite, anim.GetBool("playerRun"), sprite.flipX));
        Engine.Release("right");
        Run(Frame);
        Assert.Equal((hero.idle, false, false), (sprite.sprite, anim.GetBool("playerRun"), sprite.flipX));
        Engine.Press("left");
        Run(Frame);
        Assert.True(sprite.flipX);
    }

    [Fact]
    public void TwoJumpsComeBackOnLanding()
    {
        var body = player.GetComponent<Rigidbody2D>();
        var ground = new GameObject("Ground").AddComponent<BoxCollider2D>();
        var feet = GameObject.Find("Target").GetComponent<EdgeCollider2D>();
        bool Jumps(string key)
        {
            body.velocity = Vector2.zero;
            Tap(key);
            return body.velocity.y == hero.jumpHeight;
        }
        for (int landing = 0; landing < 2; landing++)
        {
            Assert.Equal(new[] { true, true, false }, new[] { "up", "w", "space" }.Select(Jumps).ToArray());
            player.SendMessage("OnCollisionEnter2D", new Collision2D(ground, feet));
        }
    }

    [Fact]
    public void PowerUpsTakeEffectThenWearOff()
    {
        var text = hero.TextUI.GetComponent<Text>();
        var anim = player.GetComponent<Animator>();
        foreach (var (pickup, message) in new[]
        {
            ("SlowWitch", "The Witch has been slowed down!"),
            ("SpeedUp", "Your speed has increased!"),
            ("ShowPath", "You have been shown the correct path out of the maze!"),
        })
        {
            Touch(player, GameObject.Find(pickup));
            Assert.Equal(message, text.text);
            Assert.Null(GameObject.Find(pickup));
        }
        Assert.Equal((4f, 14f, 2f), (hero.targetScript.speed, hero.charSpeed, anim.GetFloat("playerSpeedMult")));
        Assert.True(hero.TextGroup.activeSelf);
        Assert.True(hero.arrowGroup.activeSelf);
        Run(10.1f);
        Assert.Equal((8f, 10f, 1f), (hero.targetScript.speed, hero.charSpeed, anim.GetFloat("playerSpeedMult")));
        Assert.False(hero.TextGroup.activeSelf);
        Assert.True(hero.arrowGroup.activeSelf);
        Run(5);
        Assert.False(hero.arrowGroup.activeSelf);
    }

    [Fact]
    public void ZoomZoneZoomsForThePlayerThenGoes()
    {
        var zone = GameObject.Find("ZoomZone");
        Touch(hero.witch, zone);
        Run(1);
        Assert.Equal(10, Camera.main.orthographicSize);
        Touch(player, zone);
        Run(1);
        Assert.InRange(Camera.main.orthographicSize, 6.4f, 6.5f);
        Assert.Null(GameObject.Find("ZoomZone"));
    }
}
