// The start: loads the start menu, clicks Start, and plays a few seconds of the level at 60 frames
// a second with the player holding right and jumping twice.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Engine.layout = Scenes.Lay;
        SceneManager.LoadScene("startMenu");
        GameObject.Find("MainMenu").SendMessage("ChangeScene");
        var player = GameObject.Find("Player");
        var hero = player.GetComponent<NewBehaviourScript>();
        Engine.Press("right");
        for (int frame = 1; frame <= 300 && !Engine.quitAsked; frame++)
        {
            if (frame == 30 || frame == 45)
            {
                Engine.Press("up");
            }
            Engine.Frame(1f / 60);
            Engine.Release("up");
            if (frame % 60 == 0)
            {
                int hearts = (hero.heart1.enabled ? 1 : 0) + (hero.heart2.enabled ? 1 : 0);
                Console.WriteLine($"second {frame / 60}: player {player.transform.position}, hearts {hearts}, witch {hero.witch.transform.position}, camera {Camera.main.transform.position}");
            }
        }
    }
}
