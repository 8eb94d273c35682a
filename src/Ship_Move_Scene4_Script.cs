/*
 * Sets up the final scene. Start stores only Level18, places the ship at its start and makes
 * Level18 current, next and last in GameData. It then hides the ship, cockpit and particles and
 * starts the level 18 mesh animation. Update hands each frame to UpdateShip.
 */
using UnityEngine;
using AbstractTwo;

// This is the object class script for the ship in the final level scene

public sealed class Ship_Move_Scene4_Script : Ship_Base_Script
{

    /// <summary>
    /// Adds nothing to the base handling.
    /// </summary>
    override public void NextLevel(GameData.Levels key)
    {
        base.NextLevel(key);
    } //NextLevel

    override public void Start()
    {
        m_levelDataMap["Level18"] = new LevelData(7.0f, 
            "Eighteenth Camera", "black",
            new Vector3(200.0f, -27.0f, -6.0f),
            new Color(0.0f, 0.0f, 0.0f),
            Color.black);


        this.transform.position = m_levelDataMap["Level18"].m_shipPosition;
        GameData.m_currentLevel = GameData.Levels.Level18;
        GameData.m_nextLevel = GameData.m_currentLevel;
        GameData.m_lastLevel = GameData.m_currentLevel;
        m_decreaseSpeedOnDeaths = false;
        // The ship stays hidden until Level18's 7.0 second delay passes in UpdateShip, which then
        // re-enables these three renderers.
        bool shipVisibilityEnable = false;

        //Hide ship to begin with
        GameObject shipCockpit = GameObject.Find("ship_cockpit");
        GameObject shipParticles = GameObject.Find("ShipParticles");
        this.gameObject.renderer.enabled = shipVisibilityEnable;
        shipCockpit.renderer.enabled = shipVisibilityEnable;
        shipParticles.renderer.enabled = shipVisibilityEnable;

        Initialise();

        //Start level 18 animation
        GameObject atLvl18MeshObj = GameObject.Find("ABST_No2_lvl18_mesh");
        Level_18_Anim_Script atLvl18AnimScript = atLvl18MeshObj.GetComponent<Level_18_Anim_Script>();
        atLvl18AnimScript.StartAnimatedState();
    } //Start

    override public void Update()
    {
        UpdateShip();
    } //Update
} //Ship_Move_Scene4_Script
