/*
 * Checks the rules the jobs rest on by calling CarMain.SendInput directly. The pedals are set
 * through the ileriGit statics and the speed is set on the car's rigidbody. Other tests drive
 * scenes for car selection, game-over counting, the last scene's next-level button, the wheel's
 * limits and the bonus conditions. Each test restarts the world through Game.Start.
 */
using System;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests
{
    /// <summary>
    /// Packs the gear, motor and brake inputs so each SendInput outcome is checked in one
    /// assertion.
    /// </summary>
    static (int, float, float) Inputs(CarControl car) => (car.gearInput, car.motorInput, car.brakeInput);

    [Fact]
    public void GearChangesFollowTheStopRuleOrTheSpeedAndPedals()
    {
        Game.Start(1);
        Game.Do("frames 1");
        CarControl car = Game.Script<CarControl>("Car");
        // With reverseRequiresStop: moving forwards, the back pedal brakes and ends the release.
        car.gearInput = 1;
        car.rigidbody.velocity = new Vector3(0, 0, 10);
        ileriGit.geriDeger = -1;
        // SendInput reads the pedals from ileriGit, so geriDeger -1 means a held back pedal; its
        // bool result tells whether the release has been reached.
        Assert.False(CarMain.SendInput(car, true, true));
        Assert.Equal((1, 0f, 1f), Inputs(car));
        // Stopped with the pedal still down, the gear stays.
        car.rigidbody.velocity = Vector3.zero;
        Assert.False(CarMain.SendInput(car, true, false));
        Assert.Equal((1, 0f, 1f), Inputs(car));
        // Both pedals up: neutral and released; then the back pedal drives in reverse.
        ileriGit.geriDeger = 0;
        Assert.True(CarMain.SendInput(car, true, false));
        Assert.Equal(0, car.gearInput);
        ileriGit.geriDeger = -1;
        Assert.True(CarMain.SendInput(car, true, true));
        // Once released, the same held back pedal gives gear -1 with full motor and no brake.
        Assert.Equal((-1, 1f, 0f), Inputs(car));

        // Without it: forwards the back pedal brakes; stopped it reverses; the gas alone goes forwards.
        car.rigidbody.velocity = new Vector3(0, 0, 10);
        Assert.False(CarMain.SendInput(car, false, true));
        Assert.Equal((1, 0f, 1f), Inputs(car));
        car.rigidbody.velocity = Vector3.zero;
        // Stopped with the back pedal still down, this mode reverses at once without needing a
        // release.
        CarMain.SendInput(car, false, false);
        Assert.Equal((-1, 1f, 0f), Inputs(car));
        ileriGit.geriDeger = 0;
        ileriGit.deger = 1;
        CarMain.SendInput(car, false, false);
        Assert.Equal((1, 1f, 0f), Inputs(car));
        ileriGit.deger = 0;
        CarMain.SendInput(car, false, false);
        Assert.Equal(0, car.gearInput);
    }

    [Fact]
    public void CarSelectionStartsAtTheLastCarWhenPastTheEndAndWraps()
    {
        Game.Start(1);
        CarMain main = Game.Script<CarMain>("MAIN");
        // startupCar 5 is past the end of the two cars, so the last one, Cars[1], is picked;
        // PageDown wraps to Cars[0] and leaves the car left behind braking fully.
        Game.Do("set MAIN.CarMain.startupCar 5", "frames 1");
        Assert.Same(main.Cars[1], main.getSelectedCar());
        Game.Do("key PageDown", "frames 1");
        Assert.Same(main.Cars[0], main.getSelectedCar());
        Assert.Equal(1f, main.Cars[1].brakeInput);
        Game.Do("key PageUp", "frames 1");
        Assert.Same(main.Cars[1], main.getSelectedCar());
    }

    [Fact]
    public void GameOverKeepsTheLargerScoreAndCountsEachGameOnce()
    {
        Game.Start(1);
        PlayerPrefs.SetInt("Para1", 50);
        string[] gameOver = { "frames 1", "set MAIN.CarMain.para 42", "set MAIN.pauseMenu.oyunBittiMi true", "set MAIN.pauseMenu.paused true", "seconds 3" };
        Game.Do(gameOver);
        // The stored best of 50 beats the score of 42, so it stays and is shown.
        Assert.Equal((1, 50), (PlayerPrefs.GetInt("reklamSayisi"), PlayerPrefs.GetInt("Para1")));
        Assert.True(Game.Drawn("label Best score : 50"));
        // Restarting through the y 420 button and ending again must add a second count to
        // reklamSayisi.
        Game.Do("click 640 420", "frames 3");
        Game.Do(gameOver);
        Assert.Equal(2, PlayerPrefs.GetInt("reklamSayisi"));
    }

    [Fact]
    public void NextLevelFromTheLastSceneGoesToTheMenuWithoutSaving()
    {
        Game.Start(2);
        // From scene 2, the next-level button leads to the menu, scene 0, and PlayerPrefs must
        // stay empty.
        Game.Do("frames 1", "set MAIN.CarMain.carParked true", "frames 1", "click 640 300", "frames 3");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Empty(PlayerPrefs.values);
    }

    [Fact]
    public void WheelStopsAtFiveHundredDegreesEachWayAndReturnsToZero()
    {
        Game.Start(1);
        direksiyon wheel = Game.Script<direksiyon>("Wheel");
        // Two turns of the finger about the wheel's centre (112.5, 112.5), clockwise (-1) or not (1).
        void Turn(int direction)
        {
            Game.Do("touch 1 112.5 192.5", "frames 1");
            for (int step = 1; step <= 24; step++)
            {
                // After a first step of 15 degrees, each step turns the finger 30 degrees on a
                // circle of radius 80, for about 705 degrees in all, well past the 500 limit.
                double angle = direction * (15 - step * 30) * Math.PI / 180;
                Game.Do(FormattableString.Invariant($"touch 1 {112.5 + 80 * Math.Sin(angle):0.###} {112.5 + 80 * Math.Cos(angle):0.###}"), "frames 1");
            }
            Game.Do("lift 1", "frames 1");
        }
        Turn(-1);
        Assert.Equal(-500, wheel.EgimiAl());
        // Returning 500 degrees at 8 a frame takes 62.5 frames, so 63 frames bring the wheel back
        // to 0.
        Game.Do("frames 63");
        Assert.Equal(0, wheel.EgimiAl());
        Turn(1);
        Assert.Equal(500, wheel.EgimiAl());
    }

    [Fact]
    public void NoBonusWhenTooSlowOrTooFarAsideButTheCarGoesAllTheSame()
    {
        Game.Start(1);
        CarMain main = Game.Script<CarMain>("MAIN");
        // The first hit comes at a standstill, too slow for a bonus, and the second, after five
        // seconds of gas, still pays none; para under 10 rules out a 300 bonus, and Money's alpha
        // of 0 shows that no bonus was displayed.
        Game.Do("frames 1", "hit Wall Traffic1", "touch 1 1177 108", "seconds 5", "hit Wall Traffic2", "frames 1");
        Assert.True(main.para < 10);
        Assert.Null(GameObject.Find("Traffic1"));
        Assert.Null(GameObject.Find("Traffic2"));
        Assert.Equal(0f, Game.Script<GUITexture>("Money").color.a);
    }
}
