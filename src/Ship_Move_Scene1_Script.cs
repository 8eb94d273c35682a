using UnityEngine;
using AbstractTwo;

// This is the object class script for the ship that moves forward through the levels of the first scene

public sealed class Ship_Move_Scene1_Script: Ship_Base_Script
{
	
    override public void Start()
    {
        //*Main camera*/
        m_levelDataMap["Level1"] = new LevelData(15.0f, "Main Camera", "blue_Light_lvl10",
            new Vector3(-8.0f, -0.5f, -1.5f),
            new Color(0.0f, 0.45f, 0.45f, 1.0f),
            new Color(0.0f, 0.45f, 0.45f, 1.0f));

        /*Second level*/
        m_levelDataMap["Level2"] = new LevelData(0.0f, "Second Camera", "yellow",
            new Vector3(18.5f, -0.5f, -1.5f),
            new Color(0.0f, 0.45f, 0.45f, 1.0f),
            new Color(0.0f, 0.45f, 0.45f, 1.0f));

        /*Third level*/
        m_levelDataMap["Level3"] = new LevelData(0.0f, "Third Camera", "black",
            new Vector3(37.3f, -1.48f, -1.5f),
            new Color(0.04f, 0.1f, 0.25f, 0.5f),
            new Color(0.04f, 0.1f, 0.25f, 1.0f));

        /*Fourth level*/
        m_levelDataMap["Level4"] = new LevelData(0.0f, "Fourth Camera", "orange",
            new Vector3(59.48f, -0.66f, -1.5f),
            new Color(1.0f, 0.5f, 0.0f, 1.0f),
            Color.black);

        /*Fifth level*/
        m_levelDataMap["Level5"] = new LevelData(0.0f, "Fifth Camera", "orangeDark",
            new Vector3(78.30f, -1.63f, -1.40f),
            Color.black,
            Color.yellow);

        /*Sixth Level*/
        m_levelDataMap["Level6"] = new LevelData(1.2f, "Sixth Camera", string.Empty,    // no vfx particle so no name is assigned
            new Vector3(98.34728f, -1.256178f, -1.5f),
            Color.cyan,
            Color.cyan);

        // The transition sound plays only while the current level equals this one.
        GameData.m_transitionLevel = GameData.Levels.Level1;
        m_decreaseSpeedOnDeaths = false;
        // Has no effect while m_decreaseSpeedOnDeaths is false.
        m_noofDeathsToDecreaseSpeed = 3;
        GameData.UpdateCurrentLevel(GameData.Levels.Level1);
        GameData.m_lastLevel = GameData.Levels.Level6;

        //Disable ship mesh until delay has expired
        this.gameObject.renderer.enabled = false;
        GameObject.Find("ship_cockpit").renderer.enabled = false;
        GameObject.Find("ShipParticles").renderer.enabled = false;

        // Called after the map and GameData levels are set, so it sees this scene's values.
        Initialise();

        //Disable score and level number
        SetGuiTextVisibility(false);
    }

    override public void Update()
    {
        UpdateShip();
    } 

} //Ship_Move_Scene1_Script
