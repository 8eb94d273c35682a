using UnityEngine;

namespace AbstractTwo
{
    /// <summary>
    /// The ship's start in a scene, its change of level and its contacts.
    /// </summary>
    public partial class Ship_Base_Script : MonoBehaviour
    {
        /// <summary>
        /// Called at the end of each scene's Start, once the level map and GameData are set.
        /// </summary>
        protected void Initialise()
        {
            m_speed = m_initialSpeed;
            this.transform.position = GetLevelData(GameData.GetCurrentLevelName()).m_shipPosition;
            m_startLevelTime = Time.time;

            //A ship its scene hid waits until the delay block in UpdateShip shows it
            if (this.gameObject.renderer.enabled == false)
                m_shipState = State.Idle;
        } //Initialise

        /// <summary>
        /// Leaves the current level for key, or loads the next scene when the last level is left.
        /// </summary>
        virtual public void NextLevel(GameData.Levels key)
        {
            //Add the level's attempts and time to the run's totals
            GameData.m_totalVariations += m_noofDeathsInLevel;
            GameData.m_totalTime += Time.time - m_startLevelTime;
            m_noofDeathsInLevel = 0;
            m_startLevelTime = Time.time;

            if (GameData.m_currentLevel == GameData.m_lastLevel)
            {
                Application.LoadLevel(Application.loadedLevel + 1);
                return;
            }

            m_levelsToDelete.Add(GameData.GetCurrentLevelName());
            DestroyChildAndSiblings();

            //Switch from the level's camera to the next level's
            GameObject.Find(GetLevelData(GameData.m_currentLevel).m_cameraName).camera.enabled = false;
            GameObject.Find(GetLevelData(key).m_cameraName).camera.enabled = true;

            GameData.UpdateCurrentLevel(key);
        } //NextLevel

        private void OnTriggerEnter(Collider other)
        {
            //Reaching the end of a level
            if (other.tag == "Finish")
                NextLevel(GameData.m_nextLevel);
        } //OnTriggerEnter

        private void OnCollisionEnter(Collision collision)
        {
            ResetPosition(GameData.GetCurrentLevelName());
        } //OnCollisionEnter
    } //Ship_Base_Script
} //AbstractTwo
