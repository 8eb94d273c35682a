using System;
using System.IO;
using System.Reflection;
using AbstractTwo;
using UnityEngine;
using Xunit;

//The engine stand-in and GameData are static, so tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test drives the scripts through the start program's scenes and commands, and sets the
/// GameData state it reads.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        // xUnit builds a new instance for every test, so each test gets the scene builder before
        // its first "load" command.
        Application.sceneBuilder = Program.BuildScene;
    } //GameTests

    /// <summary>
    /// This looks the ship up on every use, because each "load" replaces the scene's objects and a
    /// held reference would point at the old ship.
    /// </summary>
    private static Ship_Base_Script Ship { get { return GameObject.Find("Ship").GetComponent<Ship_Base_Script>(); } }

    private static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
    } //Run

    /// <summary>
    /// Console output is redirected into a fresh writer, so the string returned holds only what the
    /// action wrote.
    /// </summary>
    private static string Log(Action action)
    {
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        action();
        return log.ToString();
    } //Log

    private static void SetField(object target, string name, object value)
    {
        // The field is looked up on Ship_Base_Script, so the target must be a ship script and the
        // name a private instance field.
        typeof(Ship_Base_Script).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    } //SetField

    private static void AssertShipAt(float x, float y)
    {
        Assert.Equal(x, Ship.transform.position.x, 2);
        Assert.Equal(y, Ship.transform.position.y, 2);
    } //AssertShipAt

    [Fact]
    public void MenuItemHighlightsAndClickLoadsSceneOne()
    {
        Run("load 0", "mouse enter Play");
        Assert.Equal(Color.green, GameObject.Find("Play").renderer.material.color);
        Run("mouse exit Play");
        Assert.Equal(Color.white, GameObject.Find("Play").renderer.material.color);
        Run("mouse up Play");
        Assert.Equal(1, Application.loadedLevel);
    } //MenuItemHighlightsAndClickLoadsSceneOne

    [Fact]
    public void EachHighlightPlaysTheNextClipAndWraps()
    {
        Run("load 0");
        foreach (string clipName in new[] { "chime1", "chime2", "chime3", "chime1" })
        {
            Run("mouse enter Play");
            Assert.Equal(clipName, GameObject.Find("MenuAudio").audio.lastClip.name);
        }
    } //EachHighlightPlaysTheNextClipAndWraps

    [Fact]
    public void EmptyClipListOrNoSourcePlaysNothing()
    {
        Run("load 0");
        RandomAudio_Script menuAudio = GameObject.Find("MenuAudio").GetComponent<RandomAudio_Script>();
        menuAudio.m_audioClips.Clear();
        // An empty clip list must be skipped quietly; any logged "error" fails the test.
        Assert.DoesNotContain("error", Log(() => Run("mouse enter Play")));
        Assert.Null(menuAudio.audio.lastClip);

        Run("load 0");
        // The reload built a new MenuAudio, so the script is found again before the source is
        // cleared.
        menuAudio = GameObject.Find("MenuAudio").GetComponent<RandomAudio_Script>();
        menuAudio.m_audioSource = null;
        Assert.DoesNotContain("error", Log(() => Run("mouse enter Play")));
        Assert.Null(menuAudio.audio.lastClip);
    } //EmptyClipListOrNoSourcePlaysNothing

    [Fact]
    public void SceneOneWaitsHiddenThenShowsAndZeroesTheRunsAttempts()
    {
        //An Idle ship neither turns nor moves
        GameData.m_totalVariations = 5;
        // Scene one keeps the ship hidden for its first 15 s, so 14.9 s is still inside the wait.
        Run("load 1", "press up", "run 14.9");
        foreach (string name in new[] { "Ship", "ship_cockpit", "ShipParticles", "variationLevel1", "LevelNumber" })
            Assert.False(GameObject.Find(name).renderer.enabled);
        Assert.False(Ship.IsShipMoving());
        AssertShipAt(-8.0f, -0.5f);
        Assert.Equal(0.0f, Ship.transform.rotation.eulerAngles.z);

        Run("run 0.2");
        foreach (string name in new[] { "Ship", "ship_cockpit", "ShipParticles", "variationLevel1", "LevelNumber" })
            Assert.True(GameObject.Find(name).renderer.enabled);
        Assert.True(Ship.IsShipMoving());
        Assert.True(Ship.transform.position.y > -0.5f);
        Assert.True(GameObject.Find("BirthAudio").audio.isPlaying);
        // The run's attempts were 5 before loading, and showing the ship resets them to 0.
        Assert.Equal(0, GameData.m_totalVariations);
    } //SceneOneWaitsHiddenThenShowsAndZeroesTheRunsAttempts

    [Fact]
    public void ShipMovesAtItsSpeedAndTurnsFromEachFacing()
    {
        //Front moves +y, Up +x, Down -y, at 2 units a second
        Run("load 3", "run 1");
        // The ship starts at (-14, -29), and 1 s facing Front at 2 units a second moves y from -29
        // to -27.
        AssertShipAt(-14.0f, -27.0f);
        Run("press up", "run 1");
        AssertShipAt(-12.0f, -27.0f);
        Run("release up", "run 0.5", "press down", "run 1");
        // Moving 0.5 s Front adds 1 to y and then 1 s Down takes 2 away, so -27 + 1 - 2 = -28.
        AssertShipAt(-12.0f, -28.0f);

        //Down to Up, Up to Down, Down to Front
        (string command, float angle)[] steps = { ("press up", 90), ("press down", -90), ("release down", 0) };
        foreach ((string command, float angle) in steps)
        {
            // A 0.02 s step lets the turn apply before the angle is read.
            Run(command, "run 0.02");
            Assert.Equal(angle, Ship.transform.rotation.eulerAngles.z);
        }
    } //ShipMovesAtItsSpeedAndTurnsFromEachFacing

    [Fact]
    public void EndOfDelayTurnsTheShipBackToFront()
    {
        // Scene two flies at once, so the turn starts at load and still holds at 1.9 s, short of
        // the 2 s delay.
        Run("load 2", "press up", "run 1.9");
        Assert.Equal(90.0f, Ship.transform.rotation.eulerAngles.z);
        Run("run 0.2");
        Assert.Equal(0.0f, Ship.transform.rotation.eulerAngles.z);
    } //EndOfDelayTurnsTheShipBackToFront

    [Fact]
    public void TransitionVolumeGrowsWithDistanceInTheTransitionLevel()
    {
        Run("load 2", "run 2.1", "press up", "run 1");
        // Level 7 of scene two is the transition level, where the volume grows with the distance
        // flown.
        Assert.Equal(0.19f, GameObject.Find("TransitionAudio").audio.volume, 2);

        // Level 1 is not the transition level, so the same flight leaves the volume at 0.
        Run("load 1", "run 15.1", "press up", "run 1");
        Assert.Equal(0.0f, GameObject.Find("TransitionAudio").audio.volume);
    } //TransitionVolumeGrowsWithDistanceInTheTransitionLevel

    [Fact]
    public void TransitionVolumeClampsAtOneAndStopsInAnotherLevel()
    {
        Run("load 2", "run 2.1", "press up", "run 6");
        AudioSource transition = GameObject.Find("TransitionAudio").audio;
        Assert.Equal(1.0f, transition.volume);
        Assert.True(transition.isPlaying);

        // Finishing level 7 leaves the transition level, and the sound stops on the next step.
        Run("hit Finish7", "run 0.02");
        Assert.False(transition.isPlaying);
    } //TransitionVolumeClampsAtOneAndStopsInAnotherLevel

    [Fact]
    public void CrashSendsTheShipToTheLevelStartAndCountsAnAttempt()
    {
        Run("load 3", "run 1", "hit Wall13");
        AssertShipAt(-14.0f, -29.0f);
        Assert.True(GameObject.Find("RespawnAudio").audio.isPlaying);
        Assert.Equal(1, Ship.GetCurrentLevelVariations());

        //Level14 starts between Level13 and Level15
        Run("hit Finish13", "hit Wall14");
        // This point lies between the starts of Level13 and Level15.
        AssertShipAt(17.3f, -28.9f);
    } //CrashSendsTheShipToTheLevelStartAndCountsAnAttempt

    [Fact]
    public void ResetWithUnknownKeyIsLoggedAndCountsNothing()
    {
        Run("load 3");
        Assert.Contains("invalid level data for key Level99", Log(() => Ship.ResetPosition("Level99")));
        Assert.Equal(0, Ship.GetCurrentLevelVariations());
    } //ResetWithUnknownKeyIsLoggedAndCountsNothing

    [Fact]
    public void SpeedDropsFromTheSetResetOnButNotBelowOne()
    {
        Run("load 3");
        SetField(Ship, "m_decreaseSpeedOnDeaths", true);
        SetField(Ship, "m_noofDeathsToDecreaseSpeed", 2);
        Run("hit Wall13");
        Assert.Equal(2.0f, Ship.m_speed);
        Run("hit Wall13");
        // With a death count of 2, every second crash takes 0.1 off the speed: 2.0 to 1.9 after
        // two crashes.
        Assert.Equal(1.9f, Ship.m_speed, 4);
        for (int i = 0; i < 20; i++)
            Run("hit Wall13");
        // Twenty-two crashes would give 2.0 - 11 × 0.1 = 0.9, but the speed stays at 1.0.
        Assert.Equal(1.0f, Ship.m_speed, 4);
    } //SpeedDropsFromTheSetResetOnButNotBelowOne

    [Fact]
    public void FinishMovesOnALevelAndKeepsOnlyTheLevelsCamera()
    {
        Run("load 1", "run 15.1");
        GameData.m_totalTime = 0;
        Run("hit Wall1", "run 1", "hit Finish1");
        Assert.Equal(1, GameData.m_totalVariations);
        // The total was zeroed after the 15.1 s wait, yet 15.1 + 1 = 16.1 is expected, so the time
        // added on finish counts from the level's start, wait included.
        Assert.Equal(16.1f, GameData.m_totalTime, 1);
        Assert.Equal(GameData.Levels.Level2, GameData.m_currentLevel);
        Assert.Equal(0, Ship.GetCurrentLevelVariations());
        Assert.False(GameObject.Find("Main Camera").camera.enabled);
        Assert.True(GameObject.Find("Second Camera").camera.enabled);

        // The other children of Level_1 are removed only after a step, so the counts are read
        // after it.
        Run("run 0.02");
        Transform level1 = GameObject.Find("Level_1").transform;
        Assert.Equal(1, level1.GetChildCount());
        Assert.Equal("Main Camera", level1.GetChild(0).gameObject.name);
        Assert.Equal(3, GameObject.Find("Level_2").transform.GetChildCount());
    } //FinishMovesOnALevelAndKeepsOnlyTheLevelsCamera

    [Fact]
    public void LastLevelOfASceneLoadsTheNextScene()
    {
        Run("load 4", "run 7.1", "hit Wall18");
        GameData.m_totalVariations = 3;
        Run("hit Finish18");
        Assert.Equal(5, Application.loadedLevel);
        // The crash at Level18 adds one attempt to the 3 already set when the level is finished.
        Assert.Equal(4, GameData.m_totalVariations);
    } //LastLevelOfASceneLoadsTheNextScene

    [Fact]
    public void SceneThreeStartsTheAnimationOfLevels15To17()
    {
        Run("load 3", "hit Finish13");
        // Finishing Level13 does not start the animation of Level15; finishing Level14 does.
        Assert.Null(GameObject.Find("Anim15").animation.lastPlayed);
        Run("hit Finish14");
        Assert.Equal("default", GameObject.Find("Anim15").animation.lastPlayed);
        Assert.Null(GameObject.Find("Anim16").animation.lastPlayed);
        Run("hit Finish15", "hit Finish16");
        Assert.Equal("default", GameObject.Find("Anim17").animation.lastPlayed);
    } //SceneThreeStartsTheAnimationOfLevels15To17

    [Theory]
    [InlineData(2, GameData.Levels.Level7, GameData.Levels.Level12, -9.0f, -14.0f)]
    [InlineData(3, GameData.Levels.Level13, GameData.Levels.Level17, -14.0f, -29.0f)]
    public void ScenesTwoAndThreeFlyAtOnce(int scene, GameData.Levels first, GameData.Levels last, float x, float y)
    {
        Run("load " + scene);
        Assert.Equal(first, GameData.m_currentLevel);
        Assert.Equal(last, GameData.m_lastLevel);
        AssertShipAt(x, y);
        Assert.True(Ship.IsShipMoving());
    } //ScenesTwoAndThreeFlyAtOnce

    [Fact]
    public void SceneFourShowsTheShipAfterTheMeshAnimationAndKeepsTheRunsAttempts()
    {
        GameData.m_totalVariations = 5;
        Run("load 4");
        // Scene four plays the mesh animation at load and shows the ship only after 7 s.
        Assert.Equal("default", GameObject.Find("ABST_No2_lvl18_mesh").animation.lastPlayed);
        Run("run 6.9");
        Assert.False(Ship.renderer.enabled);
        Assert.False(Ship.IsShipMoving());
        Run("run 0.2");
        Assert.True(Ship.renderer.enabled);
        Assert.True(Ship.IsShipMoving());
        // Unlike scene one, scene four keeps the attempts carried over from earlier scenes.
        Assert.Equal(5, GameData.m_totalVariations);
        Assert.False(GameObject.Find("BirthAudio").audio.isPlaying);
    } //SceneFourShowsTheShipAfterTheMeshAnimationAndKeepsTheRunsAttempts

    [Fact]
    public void ResultsShowAttemptsAndTimeInMinutesAndSeconds()
    {
        GameData.m_totalVariations = 7;
        GameData.m_totalTime = 135.7f;
        Run("load 5");
        Assert.Equal("7", GameObject.Find("VariationsText").GetComponent<TextMesh>().text);
        // 135.7 s is 2 minutes and 15.7 s, and the seconds are shown as 15.
        Assert.Equal("2 mins 15 secs", GameObject.Find("TimeText").GetComponent<TextMesh>().text);
    } //ResultsShowAttemptsAndTimeInMinutesAndSeconds

    [Fact]
    public void TriggerPlaysItsSoundAnimatesTheMeshAndMovesOn()
    {
        Run("load 1", "hit AnimTrigger");
        Assert.Equal("Open", GameObject.Find("AnimMesh").animation.lastPlayed);
        Assert.True(GameObject.Find("AnimTrigger").audio.isPlaying);
        // The trigger is moved to z 50 after it fires.
        Assert.Equal(50.0f, GameObject.Find("AnimTrigger").transform.position.z);
    } //TriggerPlaysItsSoundAnimatesTheMeshAndMovesOn

    [Fact]
    public void TriggerWithoutMeshOrAnimationNameIsLogged()
    {
        Run("load 1");
        Trigger_Anim_Script trigger = GameObject.Find("AnimTrigger").GetComponent<Trigger_Anim_Script>();
        trigger.AnimationName = "";
        Assert.Contains("Invalid animation name", Log(() => Run("hit AnimTrigger")));
        trigger.MeshObject = null;
        Assert.Contains("Failed to find Mesh Object", Log(() => Run("hit AnimTrigger")));
        Assert.Null(GameObject.Find("AnimMesh").animation.lastPlayed);
    } //TriggerWithoutMeshOrAnimationNameIsLogged

    [Fact]
    public void LevelDataIsFoundByNameOrLevelAndUnknownNamesAreLogged()
    {
        Run("load 2");
        Assert.Equal("Ninth Camera", Ship.GetLevelData("Level9").m_cameraName);
        Assert.Equal("Ninth Camera", Ship.GetLevelData(GameData.Levels.Level9).m_cameraName);
        LevelData missing = null;
        Assert.Contains("failed to get level data for: Level1", Log(() => missing = Ship.GetLevelData(GameData.Levels.Level1)));
        Assert.Null(missing);
    } //LevelDataIsFoundByNameOrLevelAndUnknownNamesAreLogged

    [Fact]
    public void WholeRunFromMenuToResultsCarriesTheTotals()
    {
        GameData.m_totalTime = 0;
        Run("load 0", "mouse up Play", "run 15.1", "hit Wall1", "hit Finish1", "hit Finish2", "hit Finish3", "hit Finish4", "hit Finish5", "hit Finish6");
        Assert.Equal(2, Application.loadedLevel);
        for (int level = 7; level <= 17; level++)
            Run("hit Finish" + level);
        Assert.Equal(4, Application.loadedLevel);
        Run("run 65", "hit Wall18", "hit Finish18");
        // The two attempts are the crashes at Wall1 and Wall18.
        Assert.Equal("2", GameObject.Find("VariationsText").GetComponent<TextMesh>().text);
        //15.1 s in Level1 and 65 s in Level18
        Assert.Equal("1 mins 20 secs", GameObject.Find("TimeText").GetComponent<TextMesh>().text);
    } //WholeRunFromMenuToResultsCarriesTheTotals
} //GameTests
