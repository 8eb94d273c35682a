using UnityEngine;

namespace AbstractTwo
{
    /// <summary>
    /// What a scene knows of one of its levels.
    /// </summary>
    public class LevelData
    {
        //Seconds the ship waits hidden before it moves off
        public float       m_delay;
        public string      m_cameraName;
        public string      m_vfxParticleName;
        public Vector3     m_shipPosition;
        public Color       m_firstColour;
        public Color       m_secondColour;

        public LevelData(float delay, string cameraName, string vfxParticleName, Vector3 shipPosition, Color firstColour, Color secondColour)
        {
            m_delay = delay;
            m_cameraName = cameraName;
            m_vfxParticleName = vfxParticleName;
            m_shipPosition = shipPosition;
            m_firstColour = firstColour;
            m_secondColour = secondColour;
        } //LevelData
    } //LevelData
} //AbstractTwo
