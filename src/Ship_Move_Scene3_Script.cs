/*
 * Sets up the third scene's ship and starts level animations. Start fills the level map for
 * Level13 to Level18 in no fixed order, since lookups are by key. It sets Level13 as current and
 * Level17 as last, and starts the ship Moving. NextLevel runs the base handling first, then for
 * Level15, Level16 and Level17 it starts one animation in that level's scene object.
 */
using UnityEngine;
using AbstractTwo;

// This is the object class script for the ship that moves forward through the levels of the third scene

public sealed class Ship_Move_Scene3_Script : Ship_Base_Script
 {

    /// <summary>
    /// Each case builds the object name the same way: Level15.ToString() is "Level15",
    /// GetNumberInTextAsString gives "15", and the result is "Level_15". The loop starts the first
    /// child carrying an Animation_Script and then breaks, so later children with the script are
    /// not started. Any other level matches no case and gets only the base behaviour.
    /// </summary>
    override public void NextLevel(GameData.Levels key)
    {
        base.NextLevel(key);
        
        /* ------------------Call animations when ship hits specific levels----------------------------*/
        string levelName;
        GameObject parent ;

        switch (key)
        {
            case GameData.Levels.Level15:
                //Start level 15 animations
                levelName = "Level_" + GetNumberInTextAsString(key.ToString());
                parent = GameObject.Find(levelName);

                for (int i = 0; i < parent.transform.GetChildCount(); i++)
                {
                    Transform child = parent.transform.GetChild(i);
                    Animation_Script anim = child.gameObject.GetComponent<Animation_Script>();

                    if (anim == null)
                        continue;
                    
                    anim.StartLevelAnim();
                    // This break leaves the loop after the first animated child; the case's own
                    // break follows.
                    break;
                }

                break;

            case GameData.Levels.Level16:
                //Start level 16 animations
                levelName = "Level_" + GetNumberInTextAsString(key.ToString());
                parent = GameObject.Find(levelName);

                for (int i = 0; i < parent.transform.GetChildCount(); i++)
                {
                    Transform child = parent.transform.GetChild(i);
                    Animation_Script anim = child.gameObject.GetComponent<Animation_Script>();

                    if (anim == null)
                        continue;

                    anim.StartLevelAnim();

                    break;
                }

                break;

            case GameData.Levels.Level17:
                //Start level 17 animations
                levelName = "Level_" + GetNumberInTextAsString(key.ToString());
                parent = GameObject.Find(levelName);

                for (int i = 0; i < parent.transform.GetChildCount(); i++)
                {
                    Transform child = parent.transform.GetChild(i);
                    Animation_Script anim = child.gameObject.GetComponent<Animation_Script>();

                    if (anim == null)
                        continue;

                    anim.StartLevelAnim();
                    break;
                }

                break;
        }
    } 

    override public void Start()
    {
        m_levelDataMap["Level13"] = new LevelData(0.0f, "Thirteenth Camera", "black",
            new Vector3(-14.0f, -29.0f, -1.0f),
            Color.black,
            Color.black);

        m_levelDataMap["Level16"] = new LevelData(0.0f, "Sixteenth Camera", "blue_Light_lvl10",  //"blue_Light_lvl10" is the name of the vfx particle
            new Vector3(68.20f, -31.5f, -1.0f),
            new Color(0.09f, 0.13f, 0.13f),
            Color.blue);

        m_levelDataMap["Level15"] = new LevelData(0.0f, "Fifteenth Camera", "red",
             new Vector3(38.0f, -30.0f, -1.0f),
             new Color(0.75f, 0.11f, 0.28f),
             Color.yellow);

        m_levelDataMap["Level14"] = new LevelData(0.0f, "Fourteenth Camera", "red",
            new Vector3(17.30f, -28.9f, -1.0f),
            Color.red,
            Color.red);

        m_levelDataMap["Level17"] = new LevelData(0.0f, "Seventeenth Camera", "red",
            new Vector3(113.0f, -27.0f, -1.0f),
            new Color(0.76f, 0.26f, 0.02f),
            new Color(0.76f, 0.26f, 0.02f));

        m_levelDataMap["Level18"] = new LevelData(10.0f, "Eighteenth Camera", "vfx_level18_shipParticle.psd", // this is the vfxparticle name for level 18
            new Vector3(200.0f, -27.0f, -6.0f),
            new Color(0.0f, 0.0f, 0.0f),
            Color.black);

        // With m_decreaseSpeedOnDeaths false, ResetPosition never consults this threshold of 5.
        m_noofDeathsToDecreaseSpeed = 5;
        m_decreaseSpeedOnDeaths = false;
        GameData.UpdateCurrentLevel(GameData.Levels.Level13);
        GameData.m_lastLevel = GameData.Levels.Level17;

        // The ship is Moving from the start. Level13's delay is 0.0, so UpdateShip's delay branch
        // never runs for that level and no reveal step occurs there.
        m_shipState = State.Moving;
        Initialise();

    } //Start

    override public void Update()
    {
        UpdateShip();
    } //Update

}//Ship_Move_Scene3_Script
