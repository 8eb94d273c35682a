namespace AbstractTwo
{
    /// <summary>
    /// Game state shared by every scene; being static it lasts across scene loads.
    /// </summary>
    public static class GameData
    {
        public enum Levels
        {
            Level1, Level2, Level3, Level4, Level5, Level6,
            Level7, Level8, Level9, Level10, Level11, Level12,
            Level13, Level14, Level15, Level16, Level17, Level18,
        } //Levels

        public static Levels    m_currentLevel;
        public static Levels    m_nextLevel;
        public static Levels    m_lastLevel;
        public static Levels    m_transitionLevel;
        //The run's attempts and its time in seconds
        public static int       m_totalVariations;
        public static float     m_totalTime;

        public static string GetCurrentLevelName()
        {
            return m_currentLevel.ToString();
        } //GetCurrentLevelName

        public static void UpdateCurrentLevel(Levels level)
        {
            m_currentLevel = level;
            m_nextLevel = level + 1;
        } //UpdateCurrentLevel
    } //GameData
} //AbstractTwo
