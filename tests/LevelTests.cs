/*
 * Drives Level_0, and once the main menu, through Host commands and checks the level's rules from
 * outside: the saved car and level chosen at load, camera switching and shake, star collection and
 * its rewards, lives lost to hits, instant fails, check points and retries, parking accuracy,
 * moving props, crowd sound and the menu's vehicle spacing. Every test begins with Level or Open,
 * which clear saved data unless told otherwise, reload the scene and run one frame, so no test
 * sees another's prefs or objects.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
    /// <summary>
    /// A panel counts as shown when GameObject.Find finds it, which needs it and all its parents
    /// active.
    /// </summary>
    static bool Shown(string panel) { return Obj(panel) != null; }

    [Fact]
    public void A_level_starts_with_the_saved_car_and_level_its_star_target_camera_and_health()
    {
        // Car 1 and level index 1 are saved; the car object keeps the index in its name while the
        // level object is named from one, so index 1 shows Level2.
        Level(car: 1, level: 1);
        Assert.NotNull(Obj("Car1"));
        Assert.Null(Obj("Car0"));
        Assert.NotNull(Obj("Level2"));
        Assert.Null(Obj("Level1"));
        Assert.Equal(3, PlayerFlow.manager.checkTargetAchived.TotalCollectionTarget);
        Assert.Equal("Car1", Obj("ARPGCamera").GetComponent<ARPGFollowCameraController>().target.name);
        Assert.Equal("LIFE : 3", Text("Health"));
        Assert.True(Find<GamePlay>().GameStart);
    }

    [Fact]
    public void Cameras_cycle_shake_and_follow_the_car()
    {
        Level();
        ARPGFollowCameraController arpg = Obj("ARPGCamera").GetComponent<ARPGFollowCameraController>();
        // Each C press moves to the next camera distance: the first gives 4, the second 7.
        Do("key C");
        Assert.Equal(4f, arpg.minDistance);
        Do("key C");
        Assert.Equal(7f, arpg.minDistance);

        // The set command picks the camera type before AssignCamTarget runs, so each click acts on
        // the type just set.
        Do("set CamHandler _cameraType SIMPLELOOKAT", "click AssignCamTarget", "click shakeCamera");
        CameraShake shake = Obj("LookAtCamera").GetComponent<CameraShake>();
        Assert.NotEqual(0f, shake.targetRotation.x);
        Host.Wait(0.3f);
        // The shake must tilt the rotation at once and settle back to identity within 0.3 s;
        // quaternions are compared as strings because the stub defines no ==.
        Assert.Equal(Quaternion.identity.ToString(), shake.targetRotation.ToString());

        Do("set CamHandler _cameraType BIKECAMERA", "click AssignCamTarget", "set CamHandler _cameraType UNITYCAMERA", "click AssignCamTarget", "move 0 0 20");
        Host.Wait(3);
        // Printed to two decimals, so a camera that ends near (0, 2, 14), two up and six short of
        // the move's z of 20, still passes, e.g. 13.996 prints as 14.
        Assert.Equal(new Vector3(0, 2, 14).ToString(), Obj("BikeCamera").transform.position.ToString());
        Assert.NotNull(Obj("AutoCam"));
    }

    [Fact]
    public void Each_star_counts_once_and_the_last_completes_the_level()
    {
        Level(level: 1);
        Do("enter Star1");
        Assert.Null(Obj("Star1"));
        // The star is removed and its effect spawned; a top-level Instantiate adds "(Clone)" to
        // the name.
        Assert.NotNull(Obj("StarFX(Clone)"));
        Do("enter Star2", "enter Star3");
        Assert.Equal(3, PlayerFlow.manager.checkTargetAchived.CurrentCollection);
        Assert.True(Shown("CompletePanel"));
        // Three stars meet the target of 3; the coin total is exactly 5000 because Level cleared
        // all saved data first.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelUnlocked0"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Coin"));

        // With a best time of 1 already saved, a second LevelComplete click must add no coins to
        // the 5000.
        PlayerPrefs.SetInt("LevelBestTime01", 1);
        Do("click LevelComplete");
        Assert.Equal(5000, PlayerPrefs.GetInt("Coin"));
        // A fresh Level clears the prefs again, so the saved 100 and an unlock count of 5 are set
        // after it; completing must overwrite the best time with 0 yet leave 5, not lower it to 2.
        Level(level: 1);
        PlayerPrefs.SetInt("LevelBestTime01", 100);
        PlayerPrefs.SetInt("LevelUnlocked0", 5);
        Do("click LevelComplete");
        Assert.Equal(0, PlayerPrefs.GetInt("LevelBestTime01"));
        Assert.Equal(5, PlayerPrefs.GetInt("LevelUnlocked0"));
    }

    [Fact]
    public void A_star_target_of_zero_never_completes()
    {
        Level();
        // With the target set to 0, even a collected star must not complete the level or stop
        // play.
        Do("click SetLevelTarget 0", "enter Star");
        Assert.False(Shown("CompletePanel"));
        Assert.True(Find<GamePlay>().GameStart);
    }

    [Fact]
    public void Hits_take_a_life_at_most_every_third_of_a_second_and_the_last_fails()
    {
        Level();
        // Two hits in the same instant cost one life, 3 to 2; each later hit comes 0.34 s on, just
        // over a third of a second, so 2 goes to 1 and then 1 to 0, and only that last one shows
        // FailedPanel.
        Do("hit Collision", "hit Collision");
        Assert.Equal("LIFE : 2", Text("Health"));
        Host.Wait(0.34f);
        Do("hit Collision");
        Host.Wait(0.34f);
        Assert.False(Shown("FailedPanel"));
        Do("hit Collision");
        Assert.True(Shown("FailedPanel"));
        Assert.False(Find<GamePlay>().GameStart);
        // The Collision tag needs no object.
        Level();
        // Calling PlayerCollision with the tag string alone must also take a life.
        Find<PlayerFlow>().PlayerCollision("Collision");
        Assert.Equal("LIFE : 2", Text("Health"));
    }

    [Fact]
    public void Stopper_and_Box003_stop_their_animation_and_fail_at_once()
    {
        Level();
        Do("hit Stopper");
        // The hit freezes the Stopper's own animation by setting its speed to 0.
        Assert.Equal(0f, Obj("Stopper").GetComponent<Animator>().speed);
        Assert.True(Shown("FailedPanel"));
        Level();
        Find<PlayerFlow>().PlayerCollision("Stopper");
        Assert.True(Shown("FailedPanel"));
        Level();
        Do("hit Box003");
        // Hitting Box003 freezes a different object, Barrier.
        Assert.Equal(0f, Obj("Barrier").GetComponent<Animator>().speed);
        Assert.True(Shown("FailedPanel"));
        // Once failed, LevelComplete must not bring up the complete panel.
        Do("click LevelComplete");
        Assert.False(Shown("CompletePanel"));
    }

    [Fact]
    public void The_end_offers_to_continue_at_the_last_check_point()
    {
        Level();
        // Reaching THE END after a check point shows EndPanel, not FailedPanel.
        Do("enter CheckPoints", "move 5 0 70 3", "enter THE END");
        Assert.True(Shown("EndPanel"));
        Assert.False(Shown("FailedPanel"));
        Do("click continueLevel");
        // Continue must put the car back at (0, 0, 40), the check point entered earlier, not at
        // the (5, 0, 70) it moved to, and zero its velocity.
        Assert.Equal(new Vector3(0, 0, 40).ToString(), Obj("Car0").transform.position.ToString());
        Assert.Equal(Vector3.zero.ToString(), Obj("Car0").GetComponent<Rigidbody>().velocity.ToString());
        Assert.False(Shown("EndPanel"));
        Assert.True(Find<GamePlay>().GameStart);
        Do("click retryLevel");
        Assert.True(Shown("EndPanel"));
        // Home must leave the level for MainMenu.
        Do("click home");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void Outside_testing_mode_the_retry_after_max_retry_fails_the_level()
    {
        Level();
        // With testing mode off, two retries followed by continues are allowed; the third retry
        // must fail the level instead of showing EndPanel.
        Do("set CarGameplay testingMode false", "enter CheckPoints", "click retryLevel", "click continueLevel", "click retryLevel", "click continueLevel", "click retryLevel");
        Assert.False(Shown("EndPanel"));
        Assert.True(Shown("FailedPanel"));
    }

    [Fact]
    public void Continue_without_a_check_point_restarts_the_level()
    {
        Level();
        GamePlay before = Find<GamePlay>();
        // No check point was entered, so continue reloads Level_0; a new GamePlay instance proves
        // the scene was rebuilt rather than kept.
        Do("click retryLevel", "click continueLevel");
        Assert.Equal("Level_0", Scene);
        Assert.NotSame(before, Find<GamePlay>());
    }

    [Fact]
    public void Parking_slow_and_close_completes_the_level_after_the_delay()
    {
        Level();
        Do("enter Parking");
        Assert.True(Shown("AccuracyPanel"));
        Do("move 0 0 40", "stay Parking");
        // At z 40 the accuracy reads 89 %, under the ninety needed to park.
        Assert.Equal("89 %", Text("Accuracy"));
        Do("move 0 0 49.5 2", "stay Parking", "move 0 0 49.5", "stay Parking");
        // The park must not complete after 2.9 s but must after 3.1 s, so the delay falls between
        // the two.
        Host.Wait(2.9f);
        Assert.False(Shown("CompletePanel"));
        Host.Wait(0.2f);
        Assert.True(Shown("CompletePanel"));
        Assert.False(Shown("AccuracyPanel"));
        // A car whose collider is on an untagged part of it.
        Level();
        // A child named Body with no tag is parented under Car0 and given the collider, so the
        // trigger has to reach the car through the collider's parents.
        GameObject body = new GameObject("Body");
        body.transform.parent = Obj("Car0").transform;
        Collider collider = body.AddComponent<Collider>();
        ParkingTrigger parking = Find<ParkingTrigger>();
        parking.OnTriggerEnter(collider);
        Assert.True(Shown("AccuracyPanel"));
        Do("move 0 0 49.5");
        parking.OnTriggerStay(collider);
        Host.Wait(3.1f);
        Assert.True(Shown("CompletePanel"));
    }

    [Fact]
    public void Parking_below_ninety_percent_or_too_fast_does_not_park()
    {
        Level();
        // One stay is at 44.5, too far to reach ninety percent; the last is at 49.9 but with the
        // move's fourth value at 1.5, and even four seconds, past the three-second delay, must not
        // complete.
        Do("enter Parking", "move 0 0 44.5", "stay Parking", "move 0 0 49.9 1.5", "stay Parking");
        Host.Wait(4);
        Assert.False(Shown("CompletePanel"));
        Do("exit Parking");
        Assert.False(Shown("AccuracyPanel"));
    }

    [Fact]
    public void Props_fall_swing_and_move()
    {
        Level();
        Do("enter Drum");
        Assert.Equal(20f, Obj("Drum").GetComponent<Rigidbody>().mass);
        // Entering the drum must make it heavy and drop its collider.
        Assert.Null(Obj("Drum").GetComponent<Collider>());

        Do("enter Container");
        Host.Wait(1);
        Assert.NotEqual(0f, Obj("Swing1").transform.rotation.z);
        Assert.NotEqual(0f, Obj("Swing2").transform.rotation.z);
        Assert.NotEqual(0f, Obj("Pendulam").transform.rotation.z);
        // Entering the container must start both swings and the pendulum turning and move the
        // obstacle below x 5 within a second.
        Assert.True(Obj("Obstacle").transform.position.x < 5);

        float roadX = Obj("MovingRoad").transform.position.x;
        Do("enter MovingRoad");
        Host.Wait(1);
        float carried = Obj("Car0").transform.position.x;
        // While on the road, the car's x, from its start at 0, must match how far the road moved,
        // to one decimal place.
        Assert.Equal(Obj("MovingRoad").transform.position.x - roadX, carried, 1);
        Do("exit MovingRoad");
        Host.Wait(1);
        // After leaving, the car must stay where the road left it.
        Assert.Equal(carried, Obj("Car0").transform.position.x, 1);
    }

    [Fact]
    public void Crowd_cheer_stops_looping_inside_and_plays_looping_outside()
    {
        Level();
        AudioSource cheer = Obj("CrowdCheer").GetComponent<AudioSource>();
        Do("enter CrowdSound");
        // Inside the area the cheer must neither loop nor play; leaving must start it looping.
        Assert.False(cheer.loop || cheer.isPlaying);
        Do("exit CrowdSound");
        Assert.True(cheer.loop && cheer.isPlaying);
    }

    [Fact]
    public void Trolley_gives_its_limit_and_bursts_smoke()
    {
        Level();
        Assert.Equal(3, Find<TrolleyContainer>().TrolleyLoadLimit());
        Do("click EmitSmoke");
        // The stub's particle count only grows, so 10 is the total emitted by the click.
        Assert.Equal(10, Obj("Smoke").GetComponent<ParticleSystem>().particleCount);
    }

    [Fact]
    public void Animation_event_logs_and_vehicle_distance_lines_up()
    {
        Level();
        // The stub's Debug.Log writes to Console, so the output is captured by swapping
        // Console.Out.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        Do("click animComplete");
        // Restored before the assert, so a failure cannot leave the console pointing at the
        // capture.
        Console.SetOut(console);
        Assert.Contains("Animation complete", log.ToString());

        Open("MainMenu");
        Do("set MainMenu vehicleSelect.vehicleDistance 10", "click updateVehicleDistance");
        // With a distance of 10, the positions are minus index times distance: Target3 at -30 and
        // Vehicle1 at -10.
        Assert.Equal(-30f, Obj("Target3").transform.position.x);
        Assert.Equal(-10f, Obj("Vehicle1").transform.position.x);
    }
}
