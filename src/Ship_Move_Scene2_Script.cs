/*
 * Sets up this scene's ship. Start fills the level map for Level7 to Level12, makes Level7 both
 * the current and the transition level, marks Level12 as last and starts the ship Moving. Update
 * hands each frame to UpdateShip.
 */
using UnityEngine;
using AbstractTwo;

// This is the object class script for the ship that moves forward through the levels of the second scene

public class Ship_Move_Scene2_Script : Ship_Base_Script{
 
    override public void Start()
    {

        // Colour components are given out of 255 and scaled to the 0 to 1 range.
        m_levelDataMap["Level7"] = new LevelData(2.0f, "Seventh Camera", "white",
            new Vector3(-9.0f, -14.0f, -1.0f),
            new Color(191.0f / 255.0f, 87.0f / 255.0f, 1.0f / 255.0f),
            new Color(191.0f / 255.0f, 87.0f / 255.0f, 1.0f / 255.0f));

        m_levelDataMap["Level8"] = new LevelData(0.0f, "Eighth Camera", "red",
            new Vector3(16.5f, -17.5f, -1.0f),
            new Color(0.0f, 0.1f, 0.3f),
            Color.blue);

        m_levelDataMap["Level9"] = new LevelData(0.0f, "Ninth Camera", "red",
            new Vector3(37.65f, -13.9f, -1.0f),
            new Color(0.65f, 0.1f, 0.1f),
            Color.blue);

        m_levelDataMap["Level10"] = new LevelData(3.0f, "Tenth Camera", "red",
            new Vector3(58.75f, -12.2f, -1.0f),
            new Color(0.65f, 0.1f, 0.1f),
            Color.yellow); 

        m_levelDataMap["Level11"] = new LevelData(0.0f, "Eleventh Camera", "black",
            new Vector3(78.0f, -13.6f, -1.0f),
            Color.black,
            Color.black);

        m_levelDataMap["Level12"] = new LevelData(0.0f, "Twelfth Camera", "blue_Light",
            new Vector3(98.50f, -16.5f, -1.0f),
            new Color(0.07f, 0.64f, 0.5f),
            new Color(0.0f, 0.0f, 0.0f));

        // Turns distance into transition volume: Level7 starts at x -9.0, so volume reaches 1 near
        // x 1.5, about 10.5 units on.
        m_transitionDelta = 0.095f;
        GameData.m_transitionLevel = GameData.Levels.Level7;
        m_noofDeathsToDecreaseSpeed = 5;
        m_decreaseSpeedOnDeaths = false;
        GameData.UpdateCurrentLevel(GameData.Levels.Level7);

        GameData.m_lastLevel = GameData.Levels.Level12;
        // Because it is already Moving, the ship travels during Level7's 2.0 delay. The delay
        // branch still fires once to reveal the ship and reset its facing.
        m_shipState = State.Moving;
      
        Initialise();

    } //Start

    override public void Update()
    {
        UpdateShip();
    } //Update
}//Ship_Move_Scene2_Script
