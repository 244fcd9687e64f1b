// The two scenes the scripts name, laid out in code as the engine would load them, with
// placeholder sprites and clips and each script's public fields wired.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// SceneManager.LoadScene calls this after emptying Engine.objects, so each call builds the
    /// named scene from nothing. Any other name lays out nothing and leaves the scene empty.
    /// </summary>
    public static void Lay(string scene)
    {
        if (scene == "startMenu")
        {
            // The menu's four groups are plain objects, and the controller images and the
            // narrative start hidden. StartMenuButtons in JobTests checks which of them each
            // button shows and hides.
            var menu = Make("MainMenu").AddComponent<MainMenu>();
            menu.ButtonGroup = Make("ButtonGroup");
            menu.controllerImageGroup = Make("ControllerImageGroup", active: false);
            menu.book = Make("Book");
            menu.nar = Make("Narrative", active: false);
        }
        else if (scene == "mainLevel")
        {
            LayMainLevel();
        }
    }

    static void LayMainLevel()
    {
        // The tests and the player's scripts fetch the Player tag and these components from the
        // player. Thing adds the BoxCollider2D that contacts hand over.
        var player = Thing("Player", 0, 0, "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        player.AddComponent<ParticleSystem>();
        player.AddComponent<AudioSource>();
        // The feet are a separate child with an EdgeCollider2D. Setting the parent keeps its world
        // position at the origin, and from then on it moves with the player.
        var feet = Make("Target");
        feet.AddComponent<EdgeCollider2D>();
        feet.transform.parent = player.transform;
        var hero = player.AddComponent<NewBehaviourScript>();
        // Speeds are per second: JobTests expects one second of holding right to move the player
        // charSpeed units, 10 here.
        hero.jumpHeight = 15;
        hero.charSpeed = 10;
        hero.idle = Placeholder<Sprite>("idle");
        hero.run = Placeholder<Sprite>("run");
        hero.collectSound = Placeholder<AudioClip>("collect");
        hero.damageSound = Placeholder<AudioClip>("damage");
        hero.jumpSound = Placeholder<AudioClip>("jump");

        // The witch starts 20 units behind the player with its chase and its cackle off. JobTests
        // expects both to come on between 2.9 and 3.1 seconds in, which matches witchStart's
        // waitTime of 3, and expects a fall to put the witch back at (-20, 0).
        var witch = Thing("Witch", -20, 0);
        var chase = witch.AddComponent<WitchMovement>();
        chase.enabled = false;
        chase.target = player;
        chase.speed = 8;
        var witchSound = witch.AddComponent<AudioSource>();
        witchSound.enabled = false;
        witchSound.clip = Placeholder<AudioClip>("cackle");
        var witchStart = witch.AddComponent<witchScript>();
        witchStart.waitTime = 3;
        witchStart.Target = player;
        // hero.targetScript is the same WitchMovement as chase, so the player's script can reach
        // the witch's speed and enabled flag through it.
        hero.witch = witch;
        hero.targetScript = chase;

        // Camera.main looks for the MainCamera tag. A z of -10 puts the camera in front of the z 0
        // scene, and it keeps that z while following.
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 10;
        camera.AddComponent<SmoothCamera2D>().Target = player.transform;
        var background = Make("Background");
        background.AddComponent<SpriteRenderer>();
        // With both amounts at 100, the background's texture offset is the camera position divided
        // by 100. For example, a camera at (50, 20) gives (0.5, 0.2).
        var parallax = background.AddComponent<Parallax>();
        parallax.offsetXAmount = 100;
        parallax.offsetYAmount = 100;

        // The UI is plain objects in the level. The enabled flags of the two heart images count
        // the lives, the power-up text sits inside TextGroup, and the pause menu and path arrows
        // start hidden.
        hero.heart1 = Make("Heart1").AddComponent<Image>();
        hero.heart2 = Make("Heart2").AddComponent<Image>();
        hero.TextGroup = Make("TextGroup");
        hero.TextUI = Make("TextUI");
        hero.TextUI.AddComponent<Text>();
        hero.TextUI.transform.parent = hero.TextGroup.transform;
        hero.PauseMenu = Make("PauseMenu", active: false);
        hero.arrowGroup = Make("Arrows", active: false);

        // A fall resets the platform to exactly these coordinates. platformSpeed is per frame, so
        // 0.1 over 60 frames carries it from 880.2 to 886.2.
        var platform = Thing("MazePlatform", 880.2f, 32.1029f, "Platforms");
        var move = platform.AddComponent<platformMove>();
        move.moving = false;
        move.moveDirection = true;
        move.endX = 900;
        move.platformSpeed = 0.1f;
        hero.targetPlatform = platform;
        // PlatformTrigger stands just before the platform; touching it starts the platform and
        // stops the witch. WitchTrigger, past endX 900, starts the witch again.
        var platformStart = Thing("PlatformTrigger", 870, 32).AddComponent<collidePlatform>();
        platformStart.target = platform;
        platformStart.Witch = witch;
        platformStart.stopWitch = true;
        var witchRestart = Thing("WitchTrigger", 920, 32).AddComponent<collidePlatform>();
        witchRestart.Witch = witch;
        witchRestart.startWitch = true;

        // Touching the checkpoint makes the player's position at that moment the respawn point.
        var flag = Thing("Checkpoint", 100, 0, "Checkpoints");
        flag.AddComponent<SpriteRenderer>();
        var checkpoint = flag.AddComponent<Checkpoint>();
        checkpoint.unActivated = Placeholder<Sprite>("flagDown");
        checkpoint.activated = Placeholder<Sprite>("flagUp");

        // The spikes sit 40 units right of the start. They spin, and their animation cycle starts
        // at 0.5.
        var spike = Thing("Spikes", 40, 0, "Spikes");
        spike.AddComponent<Animator>();
        spike.AddComponent<spikes>().isSpinning = true;
        spike.AddComponent<movingSpikes>().startFrame = 0.5f;

        Thing("SlowWitch", 20, 2, "Powerup").AddComponent<Powerup>();
        // SpeedUp and ShowPath both stand at (30, 2) with the same hover, 10 high at speed 1.
        foreach (var (name, tag) in new[] { ("SpeedUp", "SpeedPowerUp"), ("ShowPath", "PathPowerUp") })
        {
            var hover = Thing(name, 30, 2, tag).AddComponent<powerUpHover>();
            hover.hoverHeight = 10;
            hover.speed = 1;
        }

        // The cannibal's script starts off; touching CannibalTrigger, 50 units before it, turns it
        // on.
        var cannibal = Thing("Cannibal", 200, 0);
        cannibal.AddComponent<Rigidbody2D>();
        cannibal.AddComponent<SpriteRenderer>();
        cannibal.AddComponent<Animator>();
        cannibal.AddComponent<ParticleSystem>();
        cannibal.AddComponent<canibals>().enabled = false;
        // The follower is made without a collider, so contacts never reach it. It is given both
        // the cannibal and the player.
        var follower = Make("CannibalSprite", 200, 0);
        follower.AddComponent<SpriteRenderer>();
        var follow = follower.AddComponent<followEnemy>();
        follow.enemy = cannibal;
        follow.target = player;
        Thing("CannibalTrigger", 150, 0).AddComponent<BoxTrigger>().target = cannibal;

        // With deleteAfter set, the zone is gone after the player's first touch.
        Thing("ZoomZone", 60, 0).AddComponent<CameraZoom>().deleteAfter = true;
        // The end narrative starts hidden; reaching End shows it and stops time.
        Thing("End", 1000, 0).AddComponent<endNarrative>().nar = Make("EndNarrative", active: false);
        Make("Debug").AddComponent<DEBUGscript>();
    }

    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
    {
        // Creating a GameObject adds it to Engine.objects at once, so Make has to run after
        // LoadScene has cleared that list.
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0);
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>An object that contacts can reach: it has a collider.</summary>
    static GameObject Thing(string name, float x, float y, string tag = "Untagged")
    {
        var gameObject = Make(name, x, y, tag);
        // Touch and Hit in JobTests hand over each side's first Collider2D, so an object built
        // with Make alone would pass null.
        gameObject.AddComponent<BoxCollider2D>();
        return gameObject;
    }

    static T Placeholder<T>(string name) where T : Object, new()
    {
        // A placeholder carries only a name, and tests compare these by reference, so each call
        // makes a distinct asset.
        return new T { name = name };
    }
}
