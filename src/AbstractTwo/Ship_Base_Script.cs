/*
 * Drives a ship through a sequence of levels whose start positions, delays and colours each scene
 * subclass puts in m_levelDataMap, keyed by names such as "Level7". The subclasses call UpdateShip
 * every frame. It looks up GameData's current level and waits out that level's delay before
 * revealing the ship and setting it moving. It then applies arrow-key rotation and moves the ship
 * at m_speed per second. ResetPosition returns the ship to a level's stored start and counts
 * deaths there.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace AbstractTwo
{
  public partial class Ship_Base_Script : MonoBehaviour
    {
        protected const float           m_minSpeed = 1.0f;
        /* < summary >
        *  This is the initial speed when the game starts. This value can be adjusted by the designer 
        *  with the inspector
        * < / summary > */
       public float                    m_initialSpeed = 2.0f;
       
       /* < summary >
       *  This is the variable speed when the game is running. This value can be adjusted by the designer 
       *  with the inspector
       * < / summary > */
       public float                    m_speed = 2.0f;

       public GameObject               m_reSpawnAudioObject;
       public GameObject               m_birthAudioObject;
       public GameObject               m_transitionLevelAudio;

       protected static int            m_noofDeaths;
       /// <summary>
       /// Deaths in the current level, counted by ResetPosition and returned by
       /// GetCurrentLevelVariations.
       /// </summary>
       protected int                   m_noofDeathsInLevel;
       /// <summary>
       /// Death count at which ResetPosition starts lowering speed, used only when
       /// m_decreaseSpeedOnDeaths is true.
       /// </summary>
       protected int                   m_noofDeathsToDecreaseSpeed = 1000;
       protected bool                  m_decreaseSpeedOnDeaths = false;

       /// <summary>
       /// Starts as Moving, which is the enum's zero member; UpdateShip skips all movement while
       /// the state is Idle.
       /// </summary>
       protected State                 m_shipState;
       protected Orientations          m_facing = Orientations.Front;
       /// <summary>
       /// Keys match GameData.Levels member names, so GetLevelData can look levels up with
       /// ToString(). LevelData is a reference type: UpdateShip writes m_delay through the indexer
       /// and the change persists.
       /// </summary>
       protected Dictionary<string,LevelData> m_levelDataMap = new Dictionary<string, LevelData>();
       protected float                m_startLevelTime;
       protected float                m_transitionDelta;

       private List<string>           m_levelsToDelete = new List<string>();

       protected enum State
       {
         Moving,
         Idle,
       } //State

       protected enum Orientations
       {
           Up,
           Down,
           Front,
       } //Orientations

        public bool IsShipMoving()
       {
          return m_shipState == State.Moving;
       } //IsShipMoving

       public int GetCurrentLevelVariations()
       {
           return m_noofDeathsInLevel;   
       } //GetCurrentLevelVariations


       /// <summary>
       /// Logs and returns null for an unknown name, so callers check for null.
       /// </summary>
       public LevelData GetLevelData(String levelName)
       {
           if (m_levelDataMap.ContainsKey(levelName) == false)
           {
               print("ERROR [Ship_Base_Script::GetLevelData] failed to get level data for: " + levelName);
               return null;
           }

           return m_levelDataMap[levelName];       
       } //GetLevelData

       public LevelData GetLevelData(GameData.Levels level)
       {
           String levelName = level.ToString();

           return GetLevelData(levelName);
       } //GetLevelData


       /// <summary>
       /// The respawn sound plays before the lookup, so it is heard even for an unknown key.
       /// Exceptions in the block are logged, not thrown.
       /// </summary>
       public void ResetPosition(string key)
       {
           try {

               if(m_reSpawnAudioObject != null)
               {
                   m_reSpawnAudioObject.audio.Play();
               }
               
               LevelData level =  GetLevelData(key);

               if (level == null)
               {
                   print("::ResetPosition invalid level data for key " + key);
                   return;
               }

               this.transform.position = level.m_shipPosition;
               // The count rises before the speed check. With a threshold of 3, the third death in
               // a level is the first to cut m_speed by 0.1, and each later death does too while
               // speed is above m_minSpeed.
               m_noofDeathsInLevel++;
 
               //For scenes with no end result
               if (m_decreaseSpeedOnDeaths)
                   if (m_noofDeathsInLevel >= m_noofDeathsToDecreaseSpeed)
                       if (m_speed > m_minSpeed)
                           m_speed -= 0.1f;
           }
           catch{
               print("ERROR: Fail to find initial level position for level with camera: " + key + " at Ship_Move_Script::ResetPosition");
           }
           return;
       } //ResetPosition

        virtual public void Start()
       {}

       virtual public void Update()
       { }

       /// <summary>
       /// Drops the first five characters: "Level15" gives "15", and text of five characters or
       /// fewer gives an empty string.
       /// </summary>
       protected string GetNumberInTextAsString(string text)
       {
           int deltaChar = 0;
           string returnString = string.Empty;

           //Get the number from the string
           //e.g. Level15 where 15 is the number - char position 6 onwards
           foreach (char c in text)
           {
               if (deltaChar > 4)
                   returnString += c;

               deltaChar++;
           }

           return returnString;
       } //GetNumberInTextAsString

       protected void UpdateShipRotation()
       {
           UpdateShipRotation(false);
       } //UpdateShipRotation

       /// <summary>
       /// m_facing tracks the rotation so each branch knows which turn to apply. From Front,
       /// pressing up turns +90 degrees about z and pressing down turns -90. From Up or Down,
       /// releasing that key snaps back to identity, and pressing the opposite key turns 180
       /// degrees. forceUpdate from Up or Down returns to Front.
       /// </summary>
       protected void UpdateShipRotation(bool forceUpdate)
       { 
            float rotationAngle = 90.0f;
            if (m_facing == Orientations.Front)
            {
                if (Input.GetKeyDown("up") == true || forceUpdate == true)
                {
                    m_facing = Orientations.Up;
                    this.transform.Rotate(0.0f, 0.0f, rotationAngle);
                }
                else if (Input.GetKeyDown("down") == true || forceUpdate == true)
                {
                    m_facing = Orientations.Down;
                    this.transform.Rotate(0.0f, 0.0f, -rotationAngle);
                }
            }
            else if (m_facing == Orientations.Down)
            {
                if (forceUpdate == true || Input.GetKeyUp("down") == true)
                {
                    m_facing = Orientations.Front;
                    this.transform.rotation = Quaternion.identity;
                }
                else if (Input.GetKeyDown("up") == true)
                {
                    m_facing = Orientations.Up;
                    this.transform.Rotate(0.0f, 0.0f, rotationAngle * 2);
                }
            }
            else if (m_facing == Orientations.Up)
            {
                if (forceUpdate == true || Input.GetKeyUp("up") == true)
                {
                    m_facing = Orientations.Front;
                    this.transform.rotation = Quaternion.identity;
                }
                else if (Input.GetKeyDown("down") == true)
                {
                    m_facing = Orientations.Down;
                    this.transform.Rotate(0.0f, 0.0f, -(rotationAngle * 2));
                }
            }
       } //UpdateShipRotation

       protected void UpdateShip()
       {
           String currentLevelName = GameData.GetCurrentLevelName();
           LevelData currentLevelData = GetLevelData(currentLevelName);

           if (currentLevelData == null)
               return;

           float delay = currentLevelData.m_delay;

           //Delay before ship move off
           if (delay > 0)
           {
               // Example: with a delay of 2.0 and m_startLevelTime at 10.0, this fires on the
               // first frame at or after time 12.0.
               float delta = Time.time - m_startLevelTime;
               if (delay <= delta)
               {
                   // Forced rotation puts the ship back to Front whatever keys were held during
                   // the delay.
                   if (m_facing != Orientations.Front)
                       UpdateShipRotation(true);

                   m_shipState = State.Moving;

                   //Show ship, cockpit and particle graphics
                   this.gameObject.renderer.enabled = true;
                   GameObject.Find("ship_cockpit").renderer.enabled = true;
                   GameObject.Find("ShipParticles").renderer.enabled = true;

                   //Set delay to zero so this section won't get called again
                   m_levelDataMap[currentLevelName].m_delay = 0;

                   //Enable score and level number
                   SetGuiTextVisibility(true);

                   if (GameData.m_currentLevel == GameData.Levels.Level1)
                   {
                       GameData.m_totalVariations = 0;
                       if (m_birthAudioObject != null)
                           m_birthAudioObject.audio.Play();
                   }
               }
           }

           // Only Idle stops here; a ship already Moving travels even while its level's delay is
           // counting down.
           if (m_shipState == State.Idle)
               return;

           //Allow user to rotate for side to side movement
           //Check can move in Y position [side to side]
           UpdateShipRotation();

           // m_speed is distance per second: at 2.0 and 0.02 s per frame the ship moves 0.04
           // units.
           float deltaSpeed = Time.deltaTime * m_speed;

           // Translate uses local space by default, so these axes combine with the rotation set
           // above. Only the Up facing updates transition audio.
           if (m_facing == Orientations.Front)
               this.transform.Translate(0.0f, deltaSpeed, 0.0f);
           else if (m_facing == Orientations.Down)
               this.transform.Translate(0.0f, -deltaSpeed, 0.0f);
           else
           {
               this.transform.Translate(deltaSpeed, 0.0f, 0.0f);
               //Update transition level audio
               UpdateTransitionLevelAudio();
           }
       } //UpdateShip

       /// <summary>
       /// The variation text is found by the name "variation" plus the level name; it and the
       /// object tagged LevelNumber are each skipped when missing.
       /// </summary>
       protected void SetGuiTextVisibility(bool visible)
       {
           //Set variation text GUI visibility
           String gameObjectName = "variation" + GameData.GetCurrentLevelName();
           GameObject obj = GameObject.Find(gameObjectName);

           if (obj != null)
               obj.renderer.enabled = visible;

           //Set level number text visibility
           GameObject levelNoObj = GameObject.FindWithTag("LevelNumber");
           if (levelNoObj != null)
               levelNoObj.renderer.enabled = visible;
       } //SetGuiTextVisibility

       virtual protected void UpdateTransitionLevelAudio()
       {
            if (m_transitionLevelAudio == null || m_transitionLevelAudio.audio == null)
                return;

            //Turn off transition level sound at the end of the level
            if (GameData.m_currentLevel != GameData.m_transitionLevel)
            {
                if (m_transitionLevelAudio.audio.isPlaying)
                    m_transitionLevelAudio.audio.Stop();
                return;
            }

            float levelStartx = m_levelDataMap[GameData.GetCurrentLevelName()].m_shipPosition.x;
            float shipx = this.transform.position.x;
            // Example: with m_transitionDelta 0.095, a ship 5 units past the start gives volume
            // 0.475. Past about 10.5 units the product exceeds 1 and is clamped. Negative values
            // are not clamped here.
            float deltaPosition = (shipx - levelStartx) * m_transitionDelta;

            //Clamp to 1 to ensure max vol is achieved
            if (deltaPosition > 1)
                deltaPosition = 1;

            m_transitionLevelAudio.audio.volume = deltaPosition;
       } //UpdateTransitionLevelAudio

        private void Awake()
       {
           Application.targetFrameRate = 300;
       } //Awake
        
        /// <summary>
        /// Handles only the first queued level per call. It maps a name such as "Level15" to the
        /// object "Level_15" and destroys that object's children, except any child with a camera.
        /// </summary>
        private void DestroyChildAndSiblings()
       {
           try {

               if (m_levelsToDelete.Count == 0)
                   return;

               String levelName = "Level_" + GetNumberInTextAsString(m_levelsToDelete[0]);
               GameObject parent = GameObject.Find(levelName);
 
               // Unity defers Destroy to the end of the frame, so child count and indices stay
               // stable during the loop.
               for (int i = 0; i < parent.transform.GetChildCount(); i++)
               {
                   Transform child = parent.transform.GetChild(i);

                   //We dont want to delete the camera yet as this is on the player
                   if (child.gameObject.camera != null)
                       continue;
 
                   UnityEngine.Object.Destroy(child.gameObject);
               }

               //Remove level from list as it has just been deleted
               m_levelsToDelete.RemoveAt(0);
           } 
           catch(Exception e){
               // An exception, such as one from a missing parent, skips RemoveAt, so the entry
               // stays at the front for the next call.
               print("ERROR: " + e.Message);
           }
       } //DestroyChildAndSiblings
    } //Ship_Base_Script
} //AbstractTwo
