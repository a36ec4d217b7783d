using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly Scene s;

    public GameTests()
    {
        Engine.Reset();
        s = new Scene();
        Engine.Frame();
    }

    Animator RobotAnim => s.Robot.GetComponent<Animator>();
    static Vector3 Force(GameObject o) => o.GetComponent<Rigidbody>().force;

    /// <summary>
    /// This is not a test itself; two defeat tests call it. wait 2.9 plays 145 frames and wait 0.1
    /// plays five more, so the screen should appear only once 3 s have passed, with time then
    /// frozen.
    /// </summary>
    void DefeatScreenShowsThreeSecondsLater()
    {
        s.Do("wait 2.9");
        Assert.False(s.YouLose.activeSelf);
        s.Do("wait 0.1");
        Assert.True(s.YouLose.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void JoystickSetsSpeedAndPushesRobotWhereverItStands()
    {
        s.Robot.transform.position = new Vector3(5, 0, 5);
        s.Do("axis 0 0");
        Assert.Equal(Vector3.zero, Force(s.Robot));
        s.Do("axis 0 1");
        Assert.Equal(1f, RobotAnim.parameters["Speed"]);
        Assert.Equal(1f, RobotAnim.parameters["SpeedN"]);
        Assert.Equal(0.06f, Force(s.Robot).z, 4);
    }

    [Fact]
    public void KeysTransformAndJump()
    {
        s.Do("key x");
        Assert.Equal("Transform", RobotAnim.state);
        s.Do("key space");
        Assert.Equal(true, RobotAnim.parameters["Jump"]);
        Assert.Equal(new Vector3(0, 1500, 0), Force(s.Robot));
        s.Do("key c");
        Assert.Equal(new Vector3(0, 3000, 0), Force(s.Robot));
        // Frame skips FixedUpdate at time scale 0, so this jump is expected to come through
        // Update.
        Time.timeScale = 0f;
        s.Do("key space");
        Assert.Equal(new Vector3(0, 4500, 0), Force(s.Robot));
    }

    [Fact]
    public void SwordIsDrawnAndStowedOnTimeAndButtonsPlayTheirAnimations()
    {
        s.Do("sword");
        Assert.False(s.OldSword.activeSelf);
        // After 17 frames the sword should still be hidden, and it should appear within the next 3
        // frames; 77 and then 3 frames later it should be put away and the old sword shown.
        s.Do("wait 0.34");
        Assert.False(s.Sword.activeSelf);
        s.Do("wait 0.06");
        Assert.True(s.Sword.activeSelf);
        s.Do("wait 1.54");
        Assert.False(s.OldSword.activeSelf);
        s.Do("wait 0.06");
        Assert.True(s.OldSword.activeSelf);
        Assert.False(s.Sword.activeSelf);
        foreach (var (command, state) in new[] { ("dance", "Dance"), ("kick", "Kick"), ("punch", "Punch") })
        {
            s.Do(command);
            Assert.Equal(state, RobotAnim.state);
        }
    }

    [Fact]
    public void RobotHitsHurtUntilDeathThenTimeStops()
    {
        s.Do("robot Water");
        Assert.Equal(1f, s.Character.currentHealth);
        s.Do("robot EPunch");
        Assert.Equal("HitReaction", RobotAnim.state);
        Assert.True(s.Robot.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0.9f, s.Character.currentHealth, 3);
        Assert.Equal(0.9f, s.RobotBar.fillAmount, 3);
        // Hits 2 to 9 make nine hits in all, so at 0.1 each the bar is expected at 0.1.
        for (int hit = 2; hit <= 9; hit++) s.Do("robot EPunch");
        Assert.Equal("HitReaction", RobotAnim.state);
        Assert.Equal(0.1f, s.RobotBar.fillAmount, 3);
        Assert.True(s.Controls.activeSelf);
        s.Do("robot Bullet");
        Assert.Equal("Death", RobotAnim.state);
        Assert.False(s.Controls.activeSelf);
        DefeatScreenShowsThreeSecondsLater();
    }

    [Fact]
    public void OnlyAFootInTheKickLaunchesTheBall()
    {
        s.Do("foot");
        Assert.Equal(Vector3.zero, Force(s.Ball));
        s.Do("kick");
        s.Do("foot");
        Assert.Equal(new Vector3(0, 2000, 1000), Force(s.Ball));
        // This is sent straight to the ball without Do, so no frame plays, and a Hand is expected
        // to move nothing.
        s.Ball.SendMessage("OnTriggerEnter", new GameObject("Hand") { tag = "Hand" }.AddComponent<Collider>());
        s.Do("punch");
        s.Do("foot");
        Assert.Equal(new Vector3(0, 2000, 1000), Force(s.Ball));
    }

    [Fact]
    public void EachCameraClickSwapsTheShownCamera()
    {
        Assert.True(s.CarCamera.activeSelf);
        s.Do("camera");
        Assert.True(s.MainCamera.activeSelf);
        Assert.False(s.CarCamera.activeSelf);
        s.Do("camera");
        Assert.False(s.MainCamera.activeSelf);
        Assert.True(s.CarCamera.activeSelf);
    }

    [Fact]
    public void TipShowsFromFiveToEightSeconds()
    {
        // The setup frame leaves the clock at 0.02, so the four checks fall at 4.98, 5.02, 7.98
        // and 8.02 s.
        s.Do("wait 4.96");
        Assert.False(s.CameraTip.activeSelf);
        s.Do("wait 0.04");
        Assert.True(s.CameraTip.activeSelf);
        s.Do("wait 2.96");
        Assert.True(s.CameraTip.activeSelf);
        s.Do("wait 0.04");
        Assert.False(s.CameraTip.activeSelf);
    }

    [Fact]
    public void CarHitsLaunchAndHurtUntilDefeat()
    {
        s.Do("car EFoot");
        Assert.Equal(new Vector3(0, 200000, 100000), Force(s.Car));
        Assert.Equal(0.98f, s.CarBar.fillAmount, 4);
        s.Do("car Bullet");
        Assert.Equal(new Vector3(0, 200000, 100000), Force(s.Car));
        Assert.Equal(0.96f, s.CarBar.fillAmount, 4);
        while (s.CarBar.fillAmount > 0) s.Do("car Bullet");
        Assert.True(s.Car.GetComponent<AudioSource>().isPlaying);
        Assert.True(s.Car.GetComponent<ParticleSystem>().isPlaying);
        Assert.False(s.Controls.activeSelf);
        DefeatScreenShowsThreeSecondsLater();
    }

    [Fact]
    public void CarScriptDamageFillsTheBarAndDefeatsAtHundred()
    {
        s.Do("cardamage 25");
        Assert.Equal(0.75f, s.CarBar.fillAmount);
        Assert.False(s.Car.GetComponent<ParticleSystem>().isPlaying);
        // 25 plus 75 reaches 100, and the defeat screen is expected at once, without the 3 s wait
        // of the other defeat tests.
        s.Do("cardamage 75");
        Assert.True(s.Car.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(s.YouLose.activeSelf);
    }

    [Fact]
    public void CarsSpawnEveryThreeSecondsAtASpawnPoint()
    {
        // Starting from 0.02 after setup, 2.94 s brings the clock to 2.96 with no car yet, and
        // 0.04 more brings it to 3.00, where exactly one car is expected; 3 s more should bring a
        // second.
        s.Do("wait 2.94");
        Assert.Empty(s.SpawnedCars);
        s.Do("wait 0.04");
        Assert.Contains(s.SpawnedCars.Single().transform.position, s.Spawner.spawnPoints.Select(p => p.position));
        s.Do("wait 3");
        Assert.Equal(2, s.SpawnedCars.Length);
    }
}
