// Start program: plays the engine's part for the game's scripts on the engine stand-in in
// stubs/UnityEngine. It builds each build scene's objects, runs frames and turns typed commands,
// one a line on standard input, into input.
using System;
using System.Collections.Generic;
using AbstractTwo;
using UnityEngine;

public static class Program
{
    private static readonly string[] s_cameraNames = "Main Second Third Fourth Fifth Sixth Seventh Eighth Ninth Tenth Eleventh Twelfth Thirteenth Fourteenth Fifteenth Sixteenth Seventeenth Eighteenth".Split(' ');
    //First level of each ship scene, and one past the last
    private static readonly int[] s_firstLevels = { 1, 7, 13, 18, 19 };
    private static readonly Type[] s_shipScripts = { typeof(Ship_Move_Scene1_Script), typeof(Ship_Move_Scene2_Script), typeof(Ship_Move_Scene3_Script), typeof(Ship_Move_Scene4_Script) };

    public static void Main()
    {
        Application.sceneBuilder = BuildScene;
        Application.LoadLevel(0);

        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    } //Main

    private static GameObject Make(string name, GameObject parent, params Type[] componentTypes)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
            obj.transform.parent = parent.transform;
        foreach (Type componentType in componentTypes)
            obj.AddComponent(componentType);
        return obj;
    } //Make

    /// <summary>
    /// Builds the objects of a build scene with the names, tags and fields the scripts expect.
    /// </summary>
    public static void BuildScene(int index)
    {
        if (index == 0)
        {
            GameObject play = Make("Play", null, typeof(Renderer), typeof(playMediaScript));
            RandomAudio_Script menuAudio = Make("MenuAudio", null, typeof(AudioSource), typeof(RandomAudio_Script)).GetComponent<RandomAudio_Script>();
            menuAudio.m_menuItem = play;
            menuAudio.m_audioSource = menuAudio.audio;
            foreach (string clipName in new[] { "chime1", "chime2", "chime3" })
                menuAudio.m_audioClips.Add(new AudioClip { name = clipName });
        }
        else if (index == 5)
        {
            Results_Script results = Make("Results", null, typeof(Results_Script)).GetComponent<Results_Script>();
            results.m_variationsText = Make("VariationsText", null, typeof(TextMesh));
            results.m_timeText = Make("TimeText", null, typeof(TextMesh));
        }
        else
        {
            for (int level = s_firstLevels[index - 1]; level < s_firstLevels[index]; level++)
            {
                GameObject parent = Make("Level_" + level, null);
                Make(s_cameraNames[level - 1] + " Camera", parent, typeof(Camera)).camera.enabled = level == s_firstLevels[index - 1];
                GameObject finish = Make("Finish" + level, parent, typeof(Collider));
                finish.tag = "Finish";
                finish.GetComponent<Collider>().isTrigger = true;
                Make("Wall" + level, parent, typeof(Collider));
                Make("variationLevel" + level, null, typeof(Renderer));
                if (index == 3 && level >= 15)
                    Make("Anim" + level, parent, typeof(Animation), typeof(Animation_Script));
            }
            Make("ship_cockpit", null, typeof(Renderer));
            Make("ShipParticles", null, typeof(Renderer));
            Make("LevelNumber", null, typeof(Renderer)).tag = "LevelNumber";

            Ship_Base_Script ship = Make("Ship", null, typeof(Renderer), typeof(Collider), s_shipScripts[index - 1]).GetComponent<Ship_Base_Script>();
            ship.m_reSpawnAudioObject = Make("RespawnAudio", null, typeof(AudioSource));
            ship.m_birthAudioObject = Make("BirthAudio", null, typeof(AudioSource));
            //Plays from the scene's start, silent until the ship sets its volume
            ship.m_transitionLevelAudio = Make("TransitionAudio", null, typeof(AudioSource));
            ship.m_transitionLevelAudio.audio.volume = 0.0f;
            ship.m_transitionLevelAudio.audio.Play();

            if (index == 1)
            {
                Trigger_Anim_Script trigger = Make("AnimTrigger", null, typeof(Collider), typeof(AudioSource), typeof(Trigger_Anim_Script)).GetComponent<Trigger_Anim_Script>();
                trigger.GetComponent<Collider>().isTrigger = true;
                trigger.MeshObject = Make("AnimMesh", null, typeof(Animation));
                trigger.AnimationName = "Open";
            }
            else if (index == 4)
                Make("ABST_No2_lvl18_mesh", null, typeof(Animation), typeof(Level_18_Anim_Script));
        }
    } //BuildScene

    private static GameObject Find(string name)
    {
        GameObject obj = GameObject.Find(name);
        if (obj == null)
            throw new ArgumentException("no object named " + name);
        return obj;
    } //Find

    /// <summary>
    /// Carries out one command; a wrong one says so and nothing else happens.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : string.Empty;
        try
        {
            switch (words[0])
            {
                case "":
                    break;
                case "load":
                    int scene = int.Parse(argument);
                    if (scene < 0 || scene > 5)
                        throw new ArgumentException("no build scene " + scene);
                    Application.LoadLevel(scene);
                    break;
                case "run":
                    for (int frame = (int)Math.Round(float.Parse(argument) / 0.02f); frame > 0; frame--)
                        Application.RunFrame(0.02f);
                    break;
                case "press":
                case "release":
                    Input.SetKey(argument, words[0] == "press");
                    break;
                case "mouse":
                    string[] mouse = argument.Split(' ', 2);
                    if (mouse.Length < 2 || Array.IndexOf(new[] { "enter", "exit", "up" }, mouse[0]) < 0)
                        throw new ArgumentException("mouse takes enter, exit or up and a name");
                    Find(mouse[1]).SendMessage("OnMouse" + char.ToUpper(mouse[0][0]) + mouse[0].Substring(1));
                    break;
                case "hit":
                    Hit(Find(argument));
                    break;
                case "show":
                    Show(Find(argument));
                    break;
                case "status":
                    Status();
                    break;
                default:
                    throw new ArgumentException("unknown command: " + words[0]);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
    } //Run

    //A trigger gets OnTriggerEnter on both sides, a solid object OnCollisionEnter on the ship
    private static void Hit(GameObject other)
    {
        GameObject ship = Find("Ship");
        Collider collider = other.GetComponent<Collider>();
        if (collider == null)
            throw new ArgumentException(other.name + " has no collider");

        if (collider.isTrigger)
        {
            other.SendMessage("OnTriggerEnter", ship.GetComponent<Collider>());
            ship.SendMessage("OnTriggerEnter", collider);
        }
        else
            ship.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
    } //Hit

    private static void Show(GameObject obj)
    {
        List<string> parts = new List<string> { "position " + obj.transform.position, "angle " + obj.transform.rotation.eulerAngles.z };
        if (obj.renderer != null)
            parts.Add("renderer " + (obj.renderer.enabled ? "on" : "off") + " " + obj.renderer.material.color);
        if (obj.GetComponent<TextMesh>() != null)
            parts.Add("text \"" + obj.GetComponent<TextMesh>().text + "\"");
        if (obj.audio != null)
            parts.Add("sound " + (obj.audio.isPlaying ? "playing" : "stopped") + " volume " + obj.audio.volume.ToString("F2") + (obj.audio.lastClip != null ? " last clip " + obj.audio.lastClip.name : ""));
        if (obj.animation != null)
            parts.Add("animation " + obj.animation.lastPlayed);
        if (obj.camera != null)
            parts.Add("camera " + (obj.camera.enabled ? "on" : "off"));
        Console.WriteLine(obj.name + ": " + string.Join(", ", parts));
    } //Show

    private static void Status()
    {
        Console.WriteLine("scene " + Application.loadedLevel + ", level " + GameData.m_currentLevel + ", next " + GameData.m_nextLevel + ", last " + GameData.m_lastLevel
            + ", total attempts " + GameData.m_totalVariations + ", total time " + GameData.m_totalTime.ToString("F2") + " s");
        GameObject ship = GameObject.Find("Ship");
        if (ship != null)
        {
            Ship_Base_Script script = ship.GetComponent<Ship_Base_Script>();
            Console.WriteLine("ship: speed " + script.m_speed.ToString("F2") + ", " + (script.IsShipMoving() ? "moving" : "idle") + ", attempts in level " + script.GetCurrentLevelVariations());
        }
    } //Status
} //Program
