/*
 * Plays each job of the game from start to finish. Every test restarts a scene through Game.Start,
 * then feeds it touches, clicks, keys, hits and time steps through Game.Do. It then reads the car,
 * the ileriGit statics, PlayerPrefs, the draw log and the console output. The Gas and Back
 * constants are the two pedal touches the tests share, and clicks at fixed screen points pick menu
 * buttons.
 */
using System;
using UnityEngine;
using Xunit;

// One test for each job of the game, played through the example's scenes and commands.
public class JobTests
{
    /// <summary>
    /// Finger 1 at (1177, 108) holds the gas and finger 2 at (1024, 108) holds the back pedal; each
    /// stays down until a matching lift command, so later steps can press one while the other is
    /// held.
    /// </summary>
    const string Gas = "touch 1 1177 108", Back = "touch 2 1024 108";

    [Fact]
    public void MainMenuOpensAStoreQuitsAndPlays()
    {
        var output = Game.Start(0);
        // Clicks at y 432 and y 612 hit the store and quit buttons, and a frame follows each click
        // so the menu acts on it before the next one.
        Game.Do("frames 1", "click 620 432", "frames 1", "click 620 612", "frames 1");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", output.ToString());
        Assert.True(Engine.quit);
        Game.Start(0);
        // The click at y 252 is the play button; three frames pass before loadedLevel is read.
        Game.Do("frames 1", "click 620 252", "frames 3");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LoadingIndicatorShowsOnlyWhileALevelLoads()
    {
        Game.Start(0);
        Game.Do("frames 1");
        // -1 is Unity's value for never letting the screen sleep, and the menu sets it on its
        // first frame.
        Assert.Equal(-1, Screen.sleepTimeout);
        Assert.False(Game.Drawn("texture loading"));
        Game.Do("click 620 252", "frames 2");
        // The indicator must be drawn at (540, 180) with width 200 only once play has been
        // clicked.
        Assert.Contains(Engine.drawn, d => d.what == "texture loading" && d.rect.x == 540 && d.rect.y == 180 && d.rect.width == 200);
    }

    [Fact]
    public void PedalsFollowTheFingers()
    {
        Game.Start(1);
        Game.Do(Gas, "frames 1");
        Assert.Equal((1, 1), (ileriGit.deger, ileriGit.arabaNereyeGidiyor));
        Game.Do(Back, "frames 1");
        Assert.Equal((-1, -1), (ileriGit.geriDeger, ileriGit.arabaNereyeGidiyor));
        Game.Do("lift 1", "lift 2", "frames 1");
        // After both lifts, deger and geriDeger return to 0, while arabaNereyeGidiyor keeps -1,
        // the direction of the last pedal pressed.
        Assert.Equal((0, 0, -1), (ileriGit.deger, ileriGit.geriDeger, ileriGit.arabaNereyeGidiyor));
    }

    [Fact]
    public void GasSpeedsUpBackBrakesThenReversesAfterAStop()
    {
        Game.Start(1);
        CarControl car = Game.Script<CarControl>("Car");
        Game.Do(Gas, "seconds 3");
        // At CarControl's acceleration of 6 m/s², three seconds of full gas give about 6 × 3 = 18
        // m/s, well above 10.
        Assert.True(car.rigidbody.velocity.z > 10);
        Game.Do("lift 1", Back, "seconds 3");
        // Braking at 12 m/s² removes 18 m/s in about 1.5 s, and CarControl sets speed to exactly 0
        // once it is within one step's stop, so the car rests instead of reversing while the pedal
        // is held.
        Assert.Equal(0, car.rigidbody.velocity.z);
        // Lifting and pressing the back pedal again from a standstill engages reverse; the tilt
        // and Space then set the steering and the handbrake read on the next frame.
        Game.Do("lift 2", "frames 1", Back, "seconds 1", "tilt 0.5", "key Space", "frames 1");
        // One second of reverse at 6 m/s² gives about -6 m/s, below -3.
        Assert.True(car.rigidbody.velocity.z < -3);
        Assert.Equal((0.5f, 1f), (car.steerInput, car.handbrakeInput));
    }

    [Fact]
    public void HudShowsSpeedInKmhAndScore()
    {
        Game.Start(1);
        Game.Do(Gas, "seconds 2");
        // The expected reading is the forward speed in m/s times 3.6, rounded to a whole number:
        // about 12 m/s after two seconds reads as 43.
        string kmh = (Game.Script<CarControl>("Car").rigidbody.velocity.z * 3.6f).ToString("0.");
        Assert.True(Game.Drawn("label SPEED", "label KMH", "label SCORE", "label " + kmh, "label 0"));
        // Turning CarMain.guiEnabled off must stop the HUD labels from being drawn on the next
        // frame.
        Game.Do("set MAIN.CarMain.guiEnabled false", "frames 1");
        Assert.False(Game.Drawn("label SPEED"));
    }

    [Fact]
    public void ScoreGrowsEachSecondBySpeedTimesPointZeroThree()
    {
        Game.Start(1);
        CarMain main = Game.Script<CarMain>("MAIN");
        // Ten seconds of gas bring the car to topSpeed 50, which it reaches after 50 / 6 ≈ 8.3 s,
        // so its speed is constant while the score is sampled.
        Game.Do(Gas, "seconds 10");
        var steps = new System.Collections.Generic.List<float>();
        for (int i = 0; i < 250; i++)
        {
            float before = main.para;
            Game.Do("frames 1");
            // Only frames where para changed are kept, so steps holds one entry per score tick.
            if (main.para != before)
                steps.Add(main.para - before);
        }
        Assert.InRange(steps.Count, 4, 5);
        // Each tick must add 50 × 0.03 = 1.5 to three decimal places, and 4 or 5 ticks must fall
        // within the 250 frames.
        Assert.All(steps, step => Assert.Equal(50 * 0.03, step, 3));
    }

    [Fact]
    public void DrivingKeysWorkTheCarTheCamerasAndTheLevel()
    {
        var output = Game.Start(1);
        CarMain main = Game.Script<CarMain>("MAIN");
        CarControl car = Game.Script<CarControl>("Car");
        CarSettings settings = Game.Script<CarSettings>("Car");
        CameraControl camera = Game.Script<CameraControl>("Main Camera");
        // T sets slow motion at a time scale of 0.25 and a second T restores 1; E gives the Load
        // object an upward velocity of 6.
        Game.Do("frames 1", "key T", "frames 1");
        Assert.Equal(0.25f, Time.timeScale);
        Game.Do("key T", "frames 1", "key E", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(6f, GameObject.Find("Load").rigidbody.velocity.y);
        car.transform.localEulerAngles = new Vector3(20, 30, 10);
        // Return must zero the car's pitch and roll but keep its heading of 30 degrees, and it
        // must place the car at height 1.6.
        Game.Do("key Return", "frames 1");
        Assert.Equal((0f, 30f, 0f, 1.6f), (car.transform.localEulerAngles.x, (float)Math.Round(car.transform.localEulerAngles.y, 3),
            car.transform.localEulerAngles.z, car.transform.position.y));
        // Shift and R must leave the car rising faster than 3 m/s; PageDown then moves the
        // selection to the second car.
        Game.Do("key LeftShift R", "frames 1", "key PageDown", "frames 1");
        Assert.True(car.rigidbody.velocity.y > 3);
        Assert.Same(main.Cars[1], main.getSelectedCar());
        Game.Do("key PageUp Alpha1 Alpha2 Alpha3 Alpha4 Alpha5 I", "frames 1");
        Assert.Same(car, main.getSelectedCar());
        Assert.Equal((true, true, true, 1, 1, true), (settings.abs, settings.tc, settings.esp, settings.tractionAxle, settings.stabilizerMode, settings.externalInput));
        // The camera, map, mirror, pack, telemetry, shadow and image-effect keys are pressed
        // together; F6 then picks view 5 directly, and one of the keys must print Debug.Break.
        Game.Do("key C M N V B H F12 P", "frames 1", "key F6", "frames 1");
        Assert.Equal(5, camera.view);
        Assert.Equal((true, true, 1, true, false), (camera.map, camera.showMirrors, Game.Script<CarCameras>("Car").pack, Game.Script<CarTelemetry>("MAIN").Enabled, main.showHelp));
        Assert.Equal((LightShadows.Soft, true), (GameObject.Find("Light").GetComponent(typeof(Light)) is Light l ? l.shadows : 0, camera.enableImageEffects));
        Assert.Contains("Debug.Break", output.ToString());
        // F1 returns to view 0, and Shift and B turns on the telemetry curves.
        Game.Do("key F1", "frames 1", "key LeftShift B", "frames 1");
        Assert.Equal((0, true), (camera.view, Game.Script<CarTelemetry>("MAIN").Curves));
        // R reloads the level being played, not the main menu.
        Game.Do("seconds 1", "key R", "frames 3");
        Assert.Equal(1, Application.loadedLevel);
        // A time since load under 0.1 s shows that the level was loaded afresh after the second of
        // play.
        Assert.True(Time.timeSinceLevelLoad < 0.1f);
    }

    [Fact]
    public void ParkedCarCompletesTheLevelAndNextLevelSavesIt()
    {
        Game.Start(1);
        // Setting carParked by hand ends the level without driving, and the finish menu then
        // offers next level, restart and main menu.
        Game.Do("frames 1", "set MAIN.CarMain.carParked true", "frames 1");
        Assert.True(Game.Drawn("button nextLevel", "button restart", "button mainMenu"));
        // The click at (640, 300) hits the top button, here next level, which must store 100 under
        // level1 and load scene 2.
        Game.Do("click 640 300", "frames 3");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(100, PlayerPrefs.GetInt("level1"));
    }

    [Fact]
    public void EscapePausesAndTheMenuResumesRestartsOrLeaves()
    {
        Game.Start(1);
        Game.Do("frames 1", "key Escape", "frames 1");
        // Pausing must nearly stop time, lock the cursor and pause audio together.
        Assert.True(Time.timeScale < 0.001f && Screen.lockCursor && AudioListener.pause);
        Assert.True(Game.Drawn("button resume", "button restart", "button mainMenu"));
        Game.Do("key Escape", "frames 1");
        Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));
        // The same button positions serve the pause menu: y 300 resumes, y 420 restarts the level
        // and y 540 leaves for the menu, which must also undo the pause.
        Game.Do("key Escape", "frames 1", "click 640 300", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Game.Do("seconds 1", "key Escape", "frames 1", "click 640 420", "frames 3");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Time.timeSinceLevelLoad < 0.1f);
        Game.Do("key Escape", "frames 1", "click 640 540", "frames 3");
        Assert.Equal((0, 1f, false), (Application.loadedLevel, Time.timeScale, AudioListener.pause));
    }

    [Fact]
    public void GameOverKeepsTheBestScore()
    {
        Game.Start(1);
        PlayerPrefs.SetInt("Para1", 5);
        // The score is set to 42, above the stored best of 5, and the game-over and pause flags
        // are raised by hand.
        Game.Do("frames 1", "set MAIN.CarMain.para 42", "set MAIN.pauseMenu.oyunBittiMi true", "set MAIN.pauseMenu.paused true", "frames 1");
        Assert.True(Game.Drawn("button gameOver", "button restart", "button mainMenu"));
        // The best score is not shown on the first frame of game over; it appears only after the
        // 2.1 seconds below.
        Assert.False(Game.Drawn("label Best score : 42"));
        Game.Do("seconds 2.1", "key Escape", "frames 1");
        // Escape during game over must not resume, so the time scale stays near zero.
        Assert.True(Time.timeScale < 0.001f);
        // The game over is counted once under reklamSayisi, and the larger score 42 replaces 5
        // under Para1.
        Assert.Equal((1, 42), (PlayerPrefs.GetInt("reklamSayisi"), PlayerPrefs.GetInt("Para1")));
        Assert.True(Game.Drawn("label Best score : 42", "button gameOver"));
        Assert.NotNull(GameObject.Find("BestScore"));
        Assert.Null(GameObject.Find("Money"));
    }

    [Fact]
    public void CountdownShowsTheTimeLeftHoldsWhilePausedAndEndsTheGame()
    {
        var output = Game.Start(1);
        sayac timer = Game.Script<sayac>("Timer");
        pauseMenu pause = Game.Script<pauseMenu>("MAIN");
        // With Baslangic set to 65, 3.5 seconds leave 61.5, shown as minutes and whole seconds
        // without padding: 1:1.
        Game.Do("frames 1", "set Timer.sayac.Baslangic 65", "seconds 3.5");
        Assert.Equal("1:1", timer.Yazdir.text);
        Game.Do("set MAIN.pauseMenu.paused true", "seconds 2");
        Assert.Equal("1:1", timer.Yazdir.text);
        // Sixty more seconds pass the end, so the text stops at 0:0, sayacbitti is printed and the
        // timer raises game over and pause together.
        Game.Do("set MAIN.pauseMenu.paused false", "seconds 60");
        Assert.Equal("0:0", timer.Yazdir.text);
        Assert.Contains("sayacbitti", output.ToString());
        Assert.True(timer.zamanBittiMi && pause.oyunBittiMi && pause.paused);
        Assert.True(Game.Drawn("button gameOver"));
    }

    [Fact]
    public void SteeringWheelTurnsWithTheFingerAndReturns()
    {
        Game.Start(1);
        direksiyon wheel = Game.Script<direksiyon>("Wheel");
        // Finger 3 touches at the screen centre, far from the wheel's centre at (112.5, 112.5), so
        // dragging it leaves the angle at 0.
        Game.Do("frames 1", "touch 3 640 360", "frames 1", "touch 3 700 300", "frames 1", "lift 3", "frames 1");
        Assert.Equal(0, wheel.EgimiAl());
        // Finger 1 moves from (112.5, 200) to (200, 112.5), a quarter turn about the centre that
        // reads as -90, while the wheel texture is drawn turned by +90.
        Game.Do("touch 1 112.5 200", "frames 1", "touch 1 200 112.5", "frames 1");
        Assert.Equal(-90, wheel.EgimiAl(), 3);
        Assert.Contains(Engine.drawn, d => d.what == "texture wheel" && Math.Abs(d.angle - 90) < 0.01);
        // The asserted values fit a return of 8 degrees a frame that begins one frame after the
        // lift: five returning frames give 5 × 8 = 40, taking -90 to -50.
        Game.Do("lift 1", "frames 6");
        Assert.Equal(-50, wheel.EgimiAl(), 3);
    }

    [Fact]
    public void SpawnerCopiesATrafficCarAheadEveryOneAndAHalfSeconds()
    {
        Game.Start(1);
        // 1.6 seconds allow one spawn at 1.5 s, and the copy must land within x 105 to 126 and z
        // 160 to 351.
        Game.Do("seconds 1.6");
        GameObject spawned = Assert.Single(Engine.objects, g => g.name.EndsWith("(Clone)"));
        Assert.InRange(spawned.transform.position.x, 105, 126);
        Assert.InRange(spawned.transform.position.z, 160, 351);
        // An x component of -√0.5 ≈ -0.707 in the rotation quaternion matches a -90 degree turn
        // about x.
        Assert.Equal(-Math.Sqrt(0.5), spawned.transform.rotation.x, 3);
        Game.Do("seconds 1.5");
        Assert.Equal(2, Engine.objects.FindAll(g => g.name.EndsWith("(Clone)")).Count);
    }

    [Fact]
    public void RecyclerMovesTrafficLeftBehindFarAhead()
    {
        Game.Start(1);
        Transform behind = GameObject.Find("Traffic1").transform, near = GameObject.Find("Traffic2").transform;
        // Traffic1 at z -9 is past the cut-off and must be moved 500 to 850 ahead within x 105 to
        // 126; Traffic2 at z -7 stays, and its range leaves room for one frame of its own driving.
        behind.position = new Vector3(117, 0, -9);
        near.position = new Vector3(110, 0, -7);
        Game.Do("frames 1");
        Assert.InRange(behind.position.z, 500, 850);
        Assert.InRange(behind.position.x, 105, 126);
        Assert.InRange(near.position.z, -7, -6.8f);
    }

    [Fact]
    public void TrafficCarDrivesAtFive()
    {
        Game.Start(1);
        Game.Do("seconds 1.6");
        Rigidbody spawned = Engine.objects.Find(g => g.name.EndsWith("(Clone)")).rigidbody;
        // Whatever velocity is set, the next frame must restore exactly (0, 0, 5).
        spawned.velocity = new Vector3(1, 2, 3);
        Game.Do("frames 1");
        Assert.Equal((0f, 0f, 5f), (spawned.velocity.x, spawned.velocity.y, spawned.velocity.z));
    }

    [Fact]
    public void BackWallFollowsTheCarWhileTheGasWasLastPressed()
    {
        Game.Start(1);
        Transform car = GameObject.Find("Car").transform, wall = GameObject.Find("Wall").transform;
        Game.Do(Gas, "seconds 2");
        // While the gas is the last pedal pressed, the wall keeps exactly 25 behind the car; after
        // the lift the wall stops keeping pace and the gap grows past 30.
        Assert.Equal(car.position.z - 25, wall.position.z, 3);
        Game.Do("lift 1", "seconds 1");
        Assert.True(wall.position.z < car.position.z - 30);
    }

    [Fact]
    public void CloseFastPassPaysABonusAndClearsTheTrafficCar()
    {
        Game.Start(1);
        CarMain main = Game.Script<CarMain>("MAIN");
        GUITexture money = Game.Script<GUITexture>("Money");
        // Five seconds of gas give about 30 m/s, fast enough for a pass bonus of 300.
        Game.Do(Gas, "seconds 5");
        float before = main.para;
        Game.Do("hit Wall Traffic1");
        Assert.Equal(300, main.para - before);
        // Two frames later the traffic car must be gone and Money must show at alpha 0.8, just
        // above the centre; after two seconds it is back at (0.5, 0.5, 0).
        Game.Do("frames 2");
        Assert.Null(GameObject.Find("Traffic1"));
        Assert.Equal(0.8f, money.color.a, 3);
        Assert.Equal(0.506f, money.transform.position.y, 3);
        Game.Do("seconds 2");
        Assert.Equal((0.5f, 0.5f, 0f), (money.transform.position.x, money.transform.position.y, money.transform.position.z));
    }

    [Fact]
    public void TrafficCarHitByThePlayerPrintsIt()
    {
        var output = Game.Start(1);
        // A hit from Car2 prints nothing; only a hit from the object named Car prints the message.
        Game.Do("frames 1", "hit Traffic1 Car2");
        Assert.DoesNotContain("collidersiz", output.ToString());
        Game.Do("hit Traffic1 Car");
        Assert.Contains("collidersiz carpisma calisti", output.ToString());
    }

    [Fact]
    public void BonusTextureFadesOutWhileRising()
    {
        Game.Start(1);
        GUITexture bonus = Game.Script<GUITexture>("Bonus");
        // After two frames Bonus shows at alpha 0.8 and height 0.7, and each later frame raises it
        // by 0.006; over two seconds it fades to near 0 and rises to about 0.94.
        Game.Do("frames 2");
        Assert.Equal((0.8f, 0.7f), (bonus.color.a, bonus.transform.position.y));
        Game.Do("frames 1");
        Assert.Equal(0.706f, bonus.transform.position.y, 4);
        Game.Do("seconds 2");
        Assert.InRange(bonus.color.a, 0, 0.021f);
        Assert.InRange(bonus.transform.position.y, 0.939f, 0.947f);
    }
}
