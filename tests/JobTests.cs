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

/// <summary>
/// xUnit makes a new instance for each test, so the constructor lays out a fresh main level every
/// time. Engine and Time hold static state, so the assembly attribute above keeps the tests from
/// running at the same time.
/// </summary>
public class JobTests
{
    /// <summary>
    /// This is one frame at 60 frames a second; every Run and Tap steps in frames of this length.
    /// </summary>
    const float Frame = 1f / 60;
    readonly GameObject player;
    readonly NewBehaviourScript hero;

    public JobTests()
    {
        foreach (var key in new[] { "left", "right", "up", "w", "space", "p", "escape" })
        {
            // Engine's held keys are static and outlive a test, so any key an earlier test left
            // held is let go first.
            Engine.Release(key);
        }
        Engine.layout = Scenes.Lay;
        // Earlier tests may have asked to quit or stopped time.
        Engine.quitAsked = false;
        Time.timeScale = 1;
        SceneManager.LoadScene("mainLevel");
        player = GameObject.Find("Player");
        hero = player.GetComponent<NewBehaviourScript>();
        // This one frame gives each enabled behaviour its Start before the test body runs, so
        // every test begins 1/60 s into the level.
        Run(Frame);
    }

    static void Run(float seconds)
    {
        // The frame count is the seconds rounded to whole frames: 2.1 s gives 126 frames, 10.1 s
        // gives 606, and Frame gives 1.
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
        {
            Engine.Frame(Frame);
        }
    }

    static void Tap(string key)
    {
        // The key counts as down for the one frame that follows and is held during it. It is let
        // go before any later frame.
        Engine.Press(key);
        Run(Frame);
        Engine.Release(key);
    }

    static void Touch(GameObject a, GameObject b)
    {
        // The host reports a trigger to both objects, and each gets the other's first Collider2D.
        a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
        b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
    }

    static void Hit(GameObject a, GameObject b)
    {
        // Each side's collider is the other's and its otherCollider is its own, so
        // Collision2D.gameObject names the other object.
        a.SendMessage("OnCollisionEnter2D", new Collision2D(b.GetComponent<Collider2D>(), a.GetComponent<Collider2D>()));
        b.SendMessage("OnCollisionEnter2D", new Collision2D(a.GetComponent<Collider2D>(), b.GetComponent<Collider2D>()));
    }

    (bool, bool) Hearts => (hero.heart1.enabled, hero.heart2.enabled);

    [Fact]
    public void StartMenuButtons()
    {
        // This replaces the level the constructor laid out. The buttons' methods are then called
        // by name, as clicks would call them.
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
        // ChangeScene loads mainLevel, which Scenes.Lay builds again, so a Player exists
        // afterwards.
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
        // 60 frames at charSpeed 10 a second give 60 × 10/60 = 10 units, checked to three
        // decimals.
        Run(1);
        Assert.Equal(hero.charSpeed, player.transform.position.x, 3);
        Assert.Equal((hero.run, true, false), (sprite.sprite, anim.GetBool("playerRun"), sprite.flipX));
        Engine.Release("right");
        // One frame with no key brings back the idle sprite. flipX turns on once left is held.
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
        // A new object joins the scene to stand for the ground the feet land on.
        var ground = new GameObject("Ground").AddComponent<BoxCollider2D>();
        var feet = GameObject.Find("Target").GetComponent<EdgeCollider2D>();
        bool Jumps(string key)
        {
            // Each try starts from zero speed, so a jump shows as velocity.y equal to jumpHeight,
            // 15.
            body.velocity = Vector2.zero;
            Tap(key);
            return body.velocity.y == hero.jumpHeight;
        }
        for (int landing = 0; landing < 2; landing++)
        {
            // Up and w each give a jump, but a third try by space does not. Ground touching the
            // player's feet then allows two more, which the second pass checks.
            Assert.Equal(new[] { true, true, false }, new[] { "up", "w", "space" }.Select(Jumps).ToArray());
            player.SendMessage("OnCollisionEnter2D", new Collision2D(ground, feet));
        }
    }

    [Fact]
    public void SpikeHitsCostLivesUntilDeath()
    {
        var spike = GameObject.Find("Spikes");
        var sprite = player.GetComponent<SpriteRenderer>();
        var particles = player.GetComponent<ParticleSystem>();
        // At x 10 the player stands left of the spike at x 40, so the hit pushes it left, by -2500
        // on x.
        player.transform.position = new Vector3(10, 0, 0);
        Hit(player, spike);
        Assert.Equal(new Vector2(-2500, 0), player.GetComponent<Rigidbody2D>().totalForce);
        Assert.Equal((true, false), Hearts);
        // Half alpha and playing particles mark the time after a hit; after 2.1 s both are back to
        // normal.
        Assert.Equal((0.5f, true), (sprite.color.a, particles.isPlaying));
        Run(2.1f);
        Assert.Equal((1f, false), (sprite.color.a, particles.isPlaying));
        Hit(player, spike);
        // A second hit with one heart left is a death. Both hearts come back, and the player
        // returns to the start at (0, 0) with z -1, since no checkpoint was touched.
        Assert.Equal((true, true), Hearts);
        Assert.Equal(new Vector3(0, 0, -1), player.transform.position);
    }

    [Fact]
    public void SecondSpikeTriggerWithinTwoSecondsTakesNoLife()
    {
        var spike = GameObject.Find("Spikes");
        Touch(player, spike);
        Run(1.5f);
        // This touch comes 1.5 s after the first, within two seconds, and takes nothing. The
        // third, at 2.5 s, finds one heart left and kills.
        Touch(player, spike);
        Assert.Equal((true, false), Hearts);
        Run(1);
        Touch(player, spike);
        Assert.Equal(new Vector3(0, 0, -1), player.transform.position);
    }

    [Fact]
    public void FallRespawnsAtCheckpointWithWitchAndPlatformReset()
    {
        var platform = hero.targetPlatform;
        platform.GetComponent<platformMove>().moving = true;
        platform.transform.position = new Vector3(890, 40, 0);
        // y -30 is below the level, so the next frame counts a fall.
        player.transform.position = new Vector3(50, -30, 0);
        hero.witch.transform.position = new Vector3(30, -30, 0);
        Run(Frame);
        // The fall also returns the witch to its laid-out (-20, 0) and the platform to its
        // laid-out spot, stopped.
        Assert.Equal(new Vector3(0, 0, -1), player.transform.position);
        Assert.Equal(new Vector3(-20, 0, 0), hero.witch.transform.position);
        Assert.Equal(new Vector3(880.2f, 32.1029f, 0), platform.transform.position);
        Assert.False(platform.GetComponent<platformMove>().moving);
    }

    [Fact]
    public void CheckpointBecomesRespawnPoint()
    {
        var flag = GameObject.Find("Checkpoint");
        // The touch happens at (98, 3), not on the flag at (100, 0). This shows the respawn point
        // is the player's position at the touch, with z -1.
        player.transform.position = new Vector3(98, 3, 0);
        Touch(player, flag);
        Assert.Same(flag.GetComponent<Checkpoint>().activated, flag.GetComponent<SpriteRenderer>().sprite);
        // The flag's collider goes off, so it reacts only once.
        Assert.False(flag.GetComponent<BoxCollider2D>().enabled);
        player.transform.position = new Vector3(120, -30, 0);
        Run(Frame);
        Assert.Equal(new Vector3(98, 3, -1), player.transform.position);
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
            // Each pickup shows its message and leaves the scene at once.
            Touch(player, GameObject.Find(pickup));
            Assert.Equal(message, text.text);
            Assert.Null(GameObject.Find(pickup));
        }
        // With all three taken, the witch's speed 8 is halved to 4, charSpeed goes from 10 to 14,
        // and the run animation's multiplier is doubled.
        Assert.Equal((4f, 14f, 2f), (hero.targetScript.speed, hero.charSpeed, anim.GetFloat("playerSpeedMult")));
        Assert.True(hero.TextGroup.activeSelf);
        Assert.True(hero.arrowGroup.activeSelf);
        // After 10.1 s the speed effects and the message are over, but the path arrows still show.
        // Five seconds more, 15.1 s in all, hides them.
        Run(10.1f);
        Assert.Equal((8f, 10f, 1f), (hero.targetScript.speed, hero.charSpeed, anim.GetFloat("playerSpeedMult")));
        Assert.False(hero.TextGroup.activeSelf);
        Assert.True(hero.arrowGroup.activeSelf);
        Run(5);
        Assert.False(hero.arrowGroup.activeSelf);
    }

    [Fact]
    public void PauseMenuStopsAndResumes()
    {
        Touch(player, GameObject.Find("SpeedUp"));
        // Escape pauses: time stops, the cursor shows, the pause menu opens and the player's
        // script turns off. resumeTime undoes all four.
        Tap("escape");
        Assert.Equal((0f, true, true, false), (Time.timeScale, Cursor.visible, hero.PauseMenu.activeSelf, hero.enabled));
        player.SendMessage("resumeTime");
        Assert.Equal((1f, false, false, true), (Time.timeScale, Cursor.visible, hero.PauseMenu.activeSelf, hero.enabled));
        // The speed boost still wears off 10 s later, so its timer survives the pause.
        Run(10.1f);
        Assert.Equal(10f, hero.charSpeed);
        // With time stopped by hand, p sets timeScale back to 1.
        Time.timeScale = 0;
        Tap("p");
        Assert.Equal(1f, Time.timeScale);
        player.SendMessage("quit");
        Assert.True(Engine.quitAsked);
        Tap("escape");
        // restartGame goes back to the start menu with time running, even from the pause.
        player.SendMessage("restartGame");
        Assert.Equal(("startMenu", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
    }

    [Fact]
    public void WitchStartsAfterWaitThenChases()
    {
        var chase = hero.witch.GetComponent<WitchMovement>();
        var sound = hero.witch.GetComponent<AudioSource>();
        // With the constructor's frame, 2.9 s lands just under the wait of 3 and 3.1 s just over
        // it. The chase and the cackle come on together.
        Run(2.9f);
        Assert.Equal((false, false), (chase.enabled, sound.isPlaying));
        Run(0.2f);
        Assert.Equal((true, true), (chase.enabled, sound.isPlaying));
        // The player stays at x 0, so the chase closes speed units a second: a gap g becomes g - 8
        // after one second.
        float gap = Vector2.Distance(hero.witch.transform.position, player.transform.position);
        Run(1);
        Assert.Equal(gap - chase.speed, Vector2.Distance(hero.witch.transform.position, player.transform.position), 3);
        // Stopping time pauses the cackle within a frame, and running time again resumes it.
        Time.timeScale = 0;
        Run(Frame);
        Assert.False(sound.isPlaying);
        Time.timeScale = 1;
        Run(Frame);
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void WitchIsPutBackOverdistanceBehind()
    {
        // At 100 units behind the player at x 0, the witch is too far back. One frame puts it 50
        // behind at y 0.
        hero.witch.transform.position = new Vector3(-100, 5, 0);
        Run(Frame);
        Assert.Equal(new Vector3(-50, 0, 0), hero.witch.transform.position);
    }

    [Fact]
    public void TriggerStartsPlatformThatCarriesPlayer()
    {
        var platform = hero.targetPlatform;
        var chase = hero.witch.GetComponent<WitchMovement>();
        // The chase is forced on so that the trigger's stopping it can be seen.
        chase.enabled = true;
        Touch(player, GameObject.Find("PlatformTrigger"));
        Assert.Equal((true, false), (platform.GetComponent<platformMove>().moving, chase.enabled));
        // The player rides the platform it hit. At 0.1 per frame, 60 frames carry the platform
        // from 880.2 to 886.2 and the player from 0 to 6.
        Hit(player, platform);
        Run(1);
        Assert.Equal(886.2f, platform.transform.position.x, 2);
        Assert.Equal(6f, player.transform.position.x, 2);
        // WitchTrigger starts the chase again.
        Touch(player, GameObject.Find("WitchTrigger"));
        Assert.True(chase.enabled);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void PlatformTurnsAtItsEndAndItsStart(bool upDown)
    {
        // A bare lift starts at the origin and moves 0.5 per frame toward end 1 on the chosen
        // axis.
        var lift = new GameObject("Lift").AddComponent<platformMove>();
        (lift.upDown, lift.moveDirection, lift.platformSpeed, lift.endX, lift.endY) = (upDown, true, 0.5f, 1, 1);
        var path = new float[6];
        for (int frame = 0; frame < path.Length; frame++)
        {
            Run(Frame);
            path[frame] = upDown ? lift.transform.position.y : lift.transform.position.x;
        }
        // On x or y alike, it reaches 1 in two frames, turns, goes back to its start at 0, and
        // turns again.
        Assert.Equal(new[] { 0.5f, 1, 0.5f, 0, 0.5f, 1 }, path);
    }

    [Fact]
    public void CameraFollowsPlayer()
    {
        player.transform.position = new Vector3(3, 4, 0);
        // After five seconds the camera sits on the player to two decimals and keeps its z of -10.
        Run(5);
        var camera = Camera.main.transform.position;
        Assert.Equal((3f, 4f, -10f), ((float)Math.Round(camera.x, 2), (float)Math.Round(camera.y, 2), (float)Math.Round(camera.z, 2)));
    }

    [Fact]
    public void ZoomZoneZoomsForThePlayerThenGoes()
    {
        var zone = GameObject.Find("ZoomZone");
        // The witch's touch leaves the size at 10. Only the player's touch zooms in, to about 6.4
        // within a second, and removes the zone.
        Touch(hero.witch, zone);
        Run(1);
        Assert.Equal(10, Camera.main.orthographicSize);
        Touch(player, zone);
        Run(1);
        Assert.InRange(Camera.main.orthographicSize, 6.4f, 6.5f);
        Assert.Null(GameObject.Find("ZoomZone"));
    }

    [Fact]
    public void ParallaxOffsetIsCameraOverAmounts()
    {
        player.transform.position = new Vector3(50, 20, 0);
        Run(Frame);
        var background = GameObject.Find("Background");
        var amounts = background.GetComponent<Parallax>();
        var camera = Camera.main.transform.position;
        // The offset is read under the _MainTex name and compared exactly, field by field.
        var expected = new Vector2(camera.x / amounts.offsetXAmount, camera.y / amounts.offsetYAmount);
        Assert.Equal(expected, background.GetComponent<Renderer>().material.GetTextureOffset("_MainTex"));
    }

    [Fact]
    public void CannibalIsReleasedRunsLeftAndStopsOnSpikes()
    {
        var cannibal = GameObject.Find("Cannibal");
        var follower = GameObject.Find("CannibalSprite");
        // The trigger turns the cannibal's script on and removes itself.
        Touch(player, GameObject.Find("CannibalTrigger"));
        Assert.Null(GameObject.Find("CannibalTrigger"));
        Run(Frame);
        // After one frame the cannibal is pushed left, and its sprite follower stands on it,
        // facing left.
        Assert.True(cannibal.GetComponent<Rigidbody2D>().totalForce.x < 0);
        Assert.Equal(cannibal.transform.position, follower.transform.position);
        Assert.True(follower.GetComponent<SpriteRenderer>().flipX);
        // Spikes stop it: particles start, gravity goes to 0, and its collider and animator go
        // off. A later hit with the player removes it.
        Hit(cannibal, GameObject.Find("Spikes"));
        Assert.True(cannibal.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal((0f, false, false), (cannibal.GetComponent<Rigidbody2D>().gravityScale, cannibal.GetComponent<BoxCollider2D>().enabled, cannibal.GetComponent<Animator>().enabled));
        Hit(cannibal, player);
        Assert.Null(GameObject.Find("Cannibal"));
    }

    [Fact]
    public void CannibalIgnoresOtherContactsAndFallsAway()
    {
        var cannibal = GameObject.Find("Cannibal");
        cannibal.GetComponent<canibals>().enabled = true;
        Run(Frame);
        // A contact with the witch changes nothing.
        Hit(cannibal, hero.witch);
        Assert.Equal((false, true), (cannibal.GetComponent<ParticleSystem>().isPlaying, cannibal.GetComponent<BoxCollider2D>().enabled));
        Assert.NotNull(GameObject.Find("Cannibal"));
        // Below the level at y -30, one frame removes it.
        cannibal.transform.position = new Vector3(200, -30, 0);
        Run(Frame);
        Assert.Null(GameObject.Find("Cannibal"));
    }

    [Fact]
    public void HazardsSpinAndStartTheirCycle()
    {
        var spike = GameObject.Find("Spikes");
        float angle = spike.transform.eulerAngles.x;
        Run(3 * Frame);
        // Three frames turn the spikes 15 degrees about x, 5 a frame.
        Assert.Equal(angle + 15, spike.transform.eulerAngles.x);
        // The animator's cycleOff is set to the startFrame laid out, 0.5.
        Assert.Equal(spike.GetComponent<movingSpikes>().startFrame, spike.GetComponent<Animator>().GetFloat("cycleOff"));
    }

    [Theory]
    [InlineData("SlowWitch", 0.0002f)]
    [InlineData("SpeedUp", 0.2f)]
    public void PickupsBobWherePlaced(string pickup, float reach)
    {
        var item = GameObject.Find(pickup).transform;
        float start = item.position.y, low = start, high = start;
        // 240 frames are four seconds of bobbing. Each pickup must move, but by no more than its
        // reach.
        for (int frame = 0; frame < 240; frame++)
        {
            Run(Frame);
            (low, high) = (Math.Min(low, item.position.y), Math.Max(high, item.position.y));
        }
        Assert.True(high > low);
        Assert.InRange(high - low, 0, reach);
    }

    [Fact]
    public void EndStopsTimeAndShowsNarrative()
    {
        Touch(player, GameObject.Find("End"));
        // Reaching the end stops time, shows the cursor, and shows the narrative that was hidden
        // at layout.
        Assert.Equal((0f, true, true), (Time.timeScale, Cursor.visible, GameObject.Find("EndNarrative").activeSelf));
    }

    [Fact]
    public void DebugPrintsEachContactAndDrawsItsNormal()
    {
        var console = Console.Out;
        var output = new StringWriter();
        // Console output is captured between the two SetOut calls, and the debug lines are read
        // from it.
        Console.SetOut(output);
        var crate = new GameObject("Crate").AddComponent<Collider>();
        var floor = new GameObject("Floor").AddComponent<Collider>();
        // This is one contact of Crate's collider on Floor's, at (1, 0, 0) with a normal straight
        // up.
        GameObject.Find("Debug").SendMessage("OnCollisionStay", new Collision(new ContactPoint(crate, floor, new Vector3(1, 0, 0), new Vector3(0, 1, 0))));
        Console.SetOut(console);
        Assert.Contains("Crate hit Floor", output.ToString());
        // Vector3 prints with two decimals, and the ray starts at the contact point and runs along
        // the normal.
        Assert.Contains("DrawRay (1.00, 0.00, 0.00) (0.00, 1.00, 0.00)", output.ToString());
    }
}
