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
}
