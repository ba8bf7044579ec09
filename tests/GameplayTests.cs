/*
 * Plays the gameplay scene level by level and checks its behaviour: each level's setup, how kills
 * and stops move objectives on to LevelComplete, failure by timer or by health, pause and resume,
 * driving inputs, traffic, zombie attacks and scenery motion. Each test picks a level with Level,
 * then drives it with RunOver kills, MoveBus placements and Run commands. Results are read from
 * scene objects, PlayerPrefs and the printed output that Run returns. The rate preference carries
 * over between Level calls within one test, and several assertions depend on that.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
    /// <summary>
    /// Message and Fuel read the objective text and the fuel bar's scale, which the objective tests
    /// compare after each stop.
    /// </summary>
    static string Message => Get<Text>("ObjectiveAchievedText").text;
    static Vector3 Fuel => Find("Fule_bar").transform.localScale;

    [Fact]
    public void EachLevelStartsWithItsTimerObjectiveBusPoseAndZombies()
    {
        // Per-level expectations for levels 1 to 10, indexed by n − 1: the starting timer text and
        // the number of active zombies.
        var timers = new[] { "01:29", "01:29", "02:59", "04:29", "04:29", "04:59", "04:59", "04:59", "04:59", "05:59" };
        var zombies = new[] { 10, 10, 10, 10, 14, 20, 21, 21, 18, 18 };
        for (int n = 1; n <= 10; n++)
        {
            Level(n);
            Assert.Equal(timers[n - 1], Get<Text>("TimeText").text);
            Assert.StartsWith("1:\tkill", Get<Text>("ObjectiveText").text);
            // Only the selected levelN root may be active, and the bus starts at x = 100 × n,
            // which is 300 for level 3.
            Assert.Equal(new[] { n }, Enumerable.Range(1, 10).Where(i => Find("level" + i).activeSelf));
            Assert.Equal(new Vector3(100 * n, 0, 0), Find("Bus").transform.position);
            Assert.Equal(zombies[n - 1], Engine.Objects.Count(o => o.name.StartsWith("Zombie") && o.activeSelf));
        }
    }

    [Fact]
    public void ObjectiveMessageShowsForFourSecondsAndLevelZeroIsStoredAsOne()
    {
        // Level 0 is stored as 1 and opens level1.
        Level(0);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.True(Find("level1").activeSelf);
        Assert.True(Find("ObjectiveMessage").activeSelf && !Find("Steering").activeSelf);
        // At 0.02 s a frame, 195 frames is 3.9 s, and the message is still up with steering
        // hidden. Ten more frames make 4.1 s, by which time the message has gone and steering
        // shows.
        Run("frames 195");
        Assert.False(Find("Steering").activeSelf);
        Run("frames 10");
        Assert.True(Find("Steering").activeSelf && !Find("ObjectiveMessage").activeSelf && !Find("UI_Control_Buttons").activeSelf);
    }

    [Fact]
    public void RunningZombiesOverCountsEachOnceAndCompletesLevelsOneAndTwo()
    {
        // Each pair is a level and the kills that complete it. Rate is not reset between the two
        // levels, so it reads 1 after level 1 and 2 after level 2.
        foreach (var (n, kills) in new[] { (1, 2), (2, 3) })
        {
            Level(n);
            RunOver(1);
            Assert.Equal("1", Get<Text>("DeadCount").text);
            Assert.True(Get<ZombiesDie>("Zombie0").zombiesDie && !Find("Zombie0").activeSelf);
            // Moving the bus away and back onto the dead Zombie0 must not count it again, so
            // TotalDead stays 1.
            MoveBus(0, 0, 0);
            MoveBus("Zombie0");
            Assert.Equal(1, DeadCount.TotalDead);
            // After kills − 2 more, the total is still one short and nothing loads. The final kill
            // prints the banner ad and loads LevelComplete.
            Assert.DoesNotContain("load", RunOver(kills - 2));
            Assert.Contains("ad: show banner\nload LevelComplete", RunOver(1));
            Assert.Equal(n, PlayerPrefs.GetInt("rate"));
        }
    }

    [Fact]
    public void KillCountOpensEachLevelsNextTargetAndATargetDoesNothingBefore()
    {
        // Kills that open each level's target for levels 3 to 10, indexed by n − 3. One kill short
        // of that, driving to the target loads nothing and the target stays hidden.
        var kills = new[] { 4, 6, 7, 9, 5, 6, 7, 5 };
        for (int n = 3; n <= 10; n++)
        {
            Level(n);
            RunOver(kills[n - 3] - 1);
            Assert.DoesNotContain("load", MoveBus("level" + n + "Target"));
            Assert.False(Find("level" + n + "Target").activeSelf || Find("ObjectiveAchieved").activeSelf);
            RunOver(1);
            Assert.True(Find("level" + n + "Target").activeSelf && Find("ObjectiveAchieved").activeSelf);
            Assert.StartsWith("Objective 1 Achieved", Message);
            // Reaching the first objective resets TotalDead to 0 for the next count.
            Assert.Equal(0, DeadCount.TotalDead);
        }
    }

    [Fact]
    public void ReachingTheTargetCompletesLevelsThreeToFiveAndEverySecondCompletionAsksForARating()
    {
        // Rate goes 1, 2, 1. The second completion loads LevelComplete with rate 2, which shows
        // the popup and resets rate to 0, as LevelEndTests checks, so the third completion leaves
        // 1.
        foreach (var (n, kills, popup) in new[] { (4, 6, false), (5, 7, true), (3, 4, false) })
        {
            Level(n);
            RunOver(kills);
            Assert.Contains("load LevelComplete", MoveBus("level" + n + "Target"));
            // One frame lets the pending LevelComplete scene load before RatePopup is read.
            Run("frames 1");
            Assert.Equal(popup, Find("RatePopup").activeSelf);
        }
        Assert.Equal(1, PlayerPrefs.GetInt("rate"));
    }

    [Fact]
    public void LevelSixRefuelsAtItsFirstStopAndCompletesAtTheFinalOne()
    {
        // Level 6's target is a refuel stop: the fuel bar refills to full scale, the fuel sound
        // plays, the final destination opens and the indicator hides.
        Level(6);
        RunOver(9);
        MoveBus("level6Target");
        Assert.Equal(Vector3.one, Fuel);
        Assert.True(Get<AudioSource>("FuelSound").isPlaying);
        Assert.True(Find("level6Final").activeSelf && !Find("Indicator").activeSelf);
        Assert.Equal("Objective 2 Achieved\nNow Reach To Destination", Message);
        Assert.Contains("load LevelComplete", MoveBus("level6Final"));
    }

    [Fact]
    public void LevelsEightAndSevenCompleteOnTheSecondCountOnlyAfterTheirStop()
    {
        Level(8);
        RunOver(6);
        MoveBus("level8Target");
        // At level 8's stop the fuel bar reads half scale rather than full, and four more kills
        // then complete the level.
        Assert.Equal(0.5f, Fuel.x);
        Assert.Equal("Objective 2 Achieved\nNow Kill More 4 Zombies", Message);
        Assert.Contains("load LevelComplete", RunOver(4));

        Level(7);
        RunOver(5);
        // Three kills before level 7's stop complete nothing. After the stop both counters are 0,
        // and three kills from there complete the level.
        Assert.DoesNotContain("load", RunOver(3));
        MoveBus("level7Target");
        Assert.Equal(Vector3.one, Fuel);
        Assert.Equal((0, 0), (DeadCount.TotalDead, GameController.ZombieKilled));
        Assert.Equal("Objective 2 Achieved\nNow Kill More 3 Zombies", Message);
        Assert.DoesNotContain("load", RunOver(2));
        Assert.Contains("load LevelComplete", RunOver(1));
    }

    [Fact]
    public void LevelNineRefuelsAndLevelTenOpensItsFinalDestinationAfterTheThirdObjective()
    {
        Level(9);
        RunOver(7);
        MoveBus("level9Target");
        Assert.Equal(Vector3.one, Fuel);
        Assert.Contains("load LevelComplete", RunOver(2));

        // Level 10 chains three objectives: 5 kills, then the stop, then 3 more kills, the third
        // of which opens level10Final.
        Level(10);
        RunOver(5);
        MoveBus("level10Target");
        Assert.Equal(Vector3.one, Fuel);
        Assert.Equal("Objective 2 Achieved\nNow Kill 3 More Zombies", Message);
        RunOver(2);
        Assert.False(Find("level10Final").activeSelf);
        RunOver(1);
        Assert.True(Find("level10Final").activeSelf);
        Assert.Equal("Objective 3 Achieved\nNow Reach To Destination", Message);
        Assert.Contains("load LevelComplete", MoveBus("level10Final"));
    }

    [Fact]
    public void PauseFreezesTheGameAndResumeUndoesIt()
    {
        Level(1);
        var timer = Get<TimeCounter>("TimeText");
        var time = timer.time;
        // Pausing sets timeScale to 0, so deltaTime is 0 and 300 frames leave the timer unchanged.
        // Resuming for 10 frames takes 0.2 s off it.
        Run("press GameController PauseManager", "frames 300");
        Assert.Equal((0f, time), (Time.timeScale, timer.time));
        Assert.True(Find("PauseDialog").activeSelf && Get<AudioSource>("PauseSound").isPlaying);
        Assert.False(Find("Steering").activeSelf || Get<AudioSource>("Main Camera").isPlaying);
        Assert.All(new[] { "UI_Buttons", "Minimap Camera", "Hud Camera", "BusSound" }, n => Assert.False(Find(n).activeSelf));

        Run("press GameController OnResume", "frames 10");
        Assert.True(timer.time < time);
        Assert.False(Find("PauseDialog").activeSelf || Get<AudioSource>("PauseSound").isPlaying);
        Assert.True(Get<AudioSource>("Main Camera").isPlaying);
        Assert.All(new[] { "UI_Buttons", "Minimap Camera", "Hud Camera", "BusSound" }, n => Assert.True(Find(n).activeSelf));
    }

    [Fact]
    public void WithSoundOffPauseKeepsTheMusicAndRestartAndHomeShowTheEndAd()
    {
        // SoundEnabled 1 is the muted state, as MenuTests shows. Pausing then leaves the camera
        // music and bus sound as they were and plays no pause sound.
        PlayerPrefs.SetInt("SoundEnabled", 1);
        Level(1);
        Run("press GameController PauseManager");
        Assert.True(Get<AudioSource>("Main Camera").isPlaying && Find("BusSound").activeSelf);
        Assert.False(Get<AudioSource>("PauseSound").isPlaying);
        // Restart and Home each show the end-of-gameplay interstitial before loading, and both put
        // timeScale back to 1 after the pause.
        Assert.Contains("ad: show interstitial-gameplay-end\nload Zombies Bus Attack", Run("press GameController OnRestart"));
        Assert.Equal(1, Time.timeScale);
        // One frame loads the restarted scene before the game is paused again.
        Run("frames 1", "press GameController PauseManager");
        Assert.Contains("ad: show interstitial-gameplay-end\nload MainMenu", Run("press GameController OnHome"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DrivingSetsTorqueSteeringAndBrakes()
    {
        Level(1);
        // Full throttle and full right give 100 motor torque on the rear wheels and a 25° steer on
        // the front ones, mirrored on the front-right mesh.
        Run("axis Vertical 1", "axis Horizontal 1", "frames 1");
        Assert.All(new[] { "WheelRL", "WheelRR" }, w => Assert.Equal(100, Get<WheelCollider>(w).motorTorque));
        Assert.All(new[] { "WheelFL", "WheelFR" }, w => Assert.Equal(25, Get<WheelCollider>(w).steerAngle));
        Assert.Equal(Quaternion.Euler(0, 25, 0), Find("WheelFRMesh").transform.localRotation);
        // After two frames of held space, front brakes are 50, rear brakes 100, rear drive is cut
        // to 0 and the centre of mass shifts forward to z = 1. Releasing space undoes all of it.
        Run("hold space", "frames 2");
        Assert.Equal((50f, 100f, 0f), (Get<WheelCollider>("WheelFL").brakeTorque, Get<WheelCollider>("WheelRR").brakeTorque, Get<WheelCollider>("WheelRR").motorTorque));
        Assert.Equal(new Vector3(0, -0.5f, 1), Find("Bus").rigidbody.centerOfMass);
        Run("release space", "frames 2");
        Assert.Equal((0f, 0f, 100f), (Get<WheelCollider>("WheelFL").brakeTorque, Get<WheelCollider>("WheelRR").brakeTorque, Get<WheelCollider>("WheelRR").motorTorque));
        Assert.Equal(new Vector3(0, -0.5f, 0), Find("Bus").rigidbody.centerOfMass);
    }

    [Fact]
    public void TrafficCarWaitsWhileABusIsAheadAndWhileAnythingStillIs()
    {
        Level(1);
        Run("frames 50");
        var car = Find("TrafficCar").transform;
        var z = car.position.z;
        // The bus is placed 12 units ahead of the car on z, which stops the car. Zombie0 then
        // stands 5 units ahead, so the car and its wheel animations stay stopped after the bus
        // leaves, until the zombie is moved off.
        MoveBus(-100, 0, z + 12);
        var stopped = car.position.z;
        Run($"move Zombie0 -100 0 {z + 5}", "frames 20");
        MoveBus(100, 0, 0);
        Run("frames 20");
        Assert.Equal(stopped, car.position.z);
        Assert.All(Enumerable.Range(1, 4), i => Assert.False(Get<Animation>("TrafficWheel" + i).isPlaying));
        Run("move Zombie0 0 0 -100", "frames 20");
        Assert.True(car.position.z > stopped);
        Assert.All(Enumerable.Range(1, 4), i => Assert.True(Get<Animation>("TrafficWheel" + i).isPlaying));
    }

    [Fact]
    public void ZombieJumpsOnABusBoxWithinSevenAndDrainsHealthToFailure()
    {
        Level(1);
        var bus = Find("Bus").transform;
        // At bus x = −12.5 Zombie0 stays free. At x = −9 it has jumped on: it becomes a child of
        // the bus and attacks, with its mover and the Bus1Right box switched off.
        MoveBus(-12.5f, 0, -97);
        Assert.Null(Find("Zombie0").transform.parent);
        MoveBus(-9, 0, -97);
        Assert.Equal(bus, Find("Zombie0").transform.parent);
        Assert.Equal(("attack1", true), (Get<Animation>("Zombie0").clip, Get<Animation>("Zombie0").isPlaying));
        Assert.False(Get<hoMove>("Zombie0").enabled || Get<BoxCollider>("Bus1Right").enabled);
        // Zombie1 jumps on at x = 29, and Zombie0, as a child of the bus, has moved along with it.
        MoveBus(29, 0, -97);
        Assert.Equal(bus, Find("Zombie1").transform.parent);
        Assert.Equal(new Vector3(33, 0, -100), Find("Zombie0").transform.position);

        var health = Find("Health_bar_red").transform;
        // With the health bar nearly empty, it holds 0.004 for 90 frames (1.8 s), and the level
        // fails within the next 20 frames (0.4 s).
        health.localScale = new Vector3(0.004f, 1, 1);
        Assert.DoesNotContain("load", Run("frames 90"));
        Assert.Equal(0.004f, health.localScale.x);
        Assert.Contains("load LevelFail", Run("frames 20"));

        Level(1);
        // After the level is reloaded, Zombie2 can also board at its own spot.
        MoveBus(44, 0, -92);
        Assert.Equal(Find("Bus").transform, Find("Zombie2").transform.parent);
    }

    [Fact]
    public void TimerCountsDownAndFailsTheLevelAtTheEnd()
    {
        PlayerPrefs.SetInt("rate", 1);
        Level(1);
        // With three seconds on the clock, 60 frames (1.2 s) leave 1.8 s, shown as 00:01. Another
        // 100 frames (2 s) run it out, fail the level and reset rate from 1 to 0.
        Get<TimeCounter>("TimeText").time = 3;
        Assert.DoesNotContain("load LevelFail", Run("frames 60"));
        Assert.Equal("00:01", Get<Text>("TimeText").text);
        Assert.Contains("load LevelFail", Run("frames 100"));
        Assert.Equal(0, PlayerPrefs.GetInt("rate"));
    }

    [Fact]
    public void SceneryTurnsSpinsAndOrbits()
    {
        Level(1);
        var windmill = Find("Windmill").transform;
        var icon = Find("FuelIcon").transform;
        var x = windmill.rotation.eulerAngles.x;
        Run("frames 50");
        // Fifty frames is one second: the windmill turns 10° about x and the fuel icon's z angle
        // reads 355 − 250 = 105°.
        Assert.Equal(x + 10, windmill.rotation.eulerAngles.x, 1);
        Assert.Equal(355 - 250, icon.rotation.eulerAngles.z, 1);
        Run("frames 1000");
        // After 1000 more frames the indicator stays level (x = 0), and its yaw points at the fuel
        // icon projected onto the ground plane.
        var indicator = Find("Indicator").transform;
        var toIcon = icon.position - indicator.position;
        Assert.Equal(0, indicator.rotation.eulerAngles.x, 1);
        Assert.Equal(Quaternion.LookRotation(new Vector3(toIcon.x, 0, toIcon.z)).eulerAngles.y, indicator.rotation.eulerAngles.y, 1);

        Start("MainMenu");
        var menuBus = Find("MenuBus").transform;
        var start = menuBus.position;
        // In 2 s the menu bus travels 5 to 10 units yet stays about 5 units from the stage.
        Run("frames 100");
        Assert.InRange((menuBus.position - start).magnitude, 5, 10);
        Assert.InRange((menuBus.position - Find("MenuStage").transform.position).magnitude, 4.9, 5.3);
    }

    [Fact]
    public void GameFailAndLevelCompleteLoadTheirScreens()
    {
        PlayerPrefs.SetInt("rate", 1);
        Level(1);
        // Calling the end methods directly, LevelComplete raises rate from 1 to 2 and GameFail
        // resets it to 0.
        Assert.Contains("ad: show banner\nload LevelComplete", Run("press GameController LevelComplete"));
        Assert.Equal(2, PlayerPrefs.GetInt("rate"));
        Assert.Contains("load LevelFail", Run("press GameController GameFail"));
        Assert.Equal(0, PlayerPrefs.GetInt("rate"));
    }
}
