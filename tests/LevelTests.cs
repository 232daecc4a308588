/*
 * Drives the level scene through the Play helper. Each test starts a level, moves the player car
 * to set coordinates or lets time pass, then checks which objects are shown, what labels read and
 * what StaticVariables hold. From reaches a level through the menu's level selection, so values
 * set on the menu carry into the level; the other tests use Play.Level. The coordinates given to
 * Play.Drive are the fixed places of checkpoints, slots, coins and obstacles that the asserts rely
 * on, so moving those objects in the scene breaks these tests. Waits such as 0.5, 2.2 or 50
 * seconds are matched to the delays and timers the asserts expect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The level scene ("FinalSet_Levels"), reached from the menu as a player does: jobs 12 to 24 of issue 5
/// and the timer formats of issue 2.</summary>
public class LevelTests
{
    /// <summary>Level n chosen from the menu after the menu moves in before (a settings button, say).</summary>
    static void From(Action before, int n)
    {
        // Help is marked done so its panel does not open on level 1, and the unlocked count is set
        // to n so the selection is allowed. before runs after both assignments, so it can override
        // either one; the results test uses this to set its own unlocked count.
        Play.Menu();
        StaticVariables._iHelpDone = 1;
        StaticVariables._iUnlockedLevels = n;
        before();
        Play.Do("call LevelSelectionHandler SelectLevel " + n);
        Play.Wait(0.5f);
    }

    /// <summary>
    /// Sends a button name to the in-game UI handler, as a tap on that button would.
    /// </summary>
    static void Ui(string button) { Play.Do("call InGameUIHandler OnBtnClick " + button); }
    /// <summary>
    /// Reads an Image's fillAmount, from 0 to 1. The tests use it for the parking bar and the fuel
    /// gauge.
    /// </summary>
    static float Fill(string image) { return Play.Obj(image).GetComponent<Image>().fillAmount; }

    // ---- Job 12: level start

    [Fact]
    public void Level_start_shows_the_chosen_level_and_car_on_its_start_marker_and_the_AI_car_after_a_second()
    {
        Play.Menu();
        StaticVariables._iUnlockedLevels = 3;
        StaticVariables._iHelpDone = 1;
        StaticVariables._iSelectedCar = 2;
        Play.Do("call LevelSelectionHandler SelectLevel 3");
        while (EngineHost.ActiveScene != Scenes.Levels) EngineHost.Frame();
        Play.Do("move StartPoint3 4 0 6 90");
        Play.Wait(0.5f);

        Assert.True(Play.Shown("Level3"));
        Assert.False(Play.Shown("Level1"));
        // _iSelectedCar is used as a zero-based index into mlist_Cars: index 2 is active and index
        // 0 is not.
        Assert.True(GameManager._instance.mlist_Cars[2].activeSelf);
        Assert.False(GameManager._instance.mlist_Cars[0].activeSelf);
        Transform car = Play.Obj("PlayerCar").transform;
        Assert.Equal(new Vector3(4, 0, 6), car.position);
        Assert.Equal(90f, car.rotation.eulerAngles.y, 1);
        Assert.False(Play.Shown("AICar"));
        Play.Wait(0.6f);
        Assert.True(Play.Shown("AICar"));
    }

    /// <summary>
    /// With helpDone false, level 1 opens with the help panel shown. The help button hides it and
    /// stores _iHelpDone = 1, so a retry of the same level no longer shows it.
    /// </summary>
    [Fact]
    public void Level_one_shows_help_until_it_is_dismissed_and_not_again()
    {
        Play.Level(1, helpDone: false);
        Assert.True(Play.Shown("Help"));

        Ui("Btn_Help");
        Assert.False(Play.Shown("Help"));
        Assert.Equal(1, StaticVariables._iHelpDone);
        Ui("Btn_Retry");
        Play.Wait(0.5f);
        Assert.False(Play.Shown("Help"));
    }

    /// <summary>
    /// Each scheme is chosen only after a tilt race, which proves the layout is set anew on every
    /// level start. Buttons shows both button groups. Steering shows the wheel and turns on RCC
    /// wheel steering. Tilt turns on accelerometer steering and puts the brake at a different x.
    /// </summary>
    [Theory]
    [InlineData("buttons", true, false, -255)]
    [InlineData("steering", false, true, -255)]
    [InlineData("tilt", false, false, -900)]
    public void Level_controls_are_laid_out_by_the_scheme_chosen_in_settings(string scheme, bool buttons, bool wheel, float brakeX)
    {
        From(() => Play.Do("call ControllsHandler SelectedControlls tilt"), 2);   // a tilt race first
        Ui("Btn_Pause");
        // Pause and then home leave the level; the 2 s wait covers the load back to the menu.
        Ui("Btn_Home");
        Play.Wait(2);
        Play.Do("call ControllsHandler SelectedControlls " + scheme);
        Play.Do("call LevelSelectionHandler SelectLevel 2");
        Play.Wait(0.5f);

        Assert.Equal(buttons, Play.Shown("ButtonControlls1") && Play.Shown("ButtonControlls2"));
        Assert.Equal(wheel, Play.Shown("SteeringControlls"));
        Assert.Equal(wheel, RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.Equal(scheme == "tilt", RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Equal(brakeX, Play.Obj("Brake").GetComponent<RectTransform>().anchoredPosition.x);
    }

    // ---- Jobs 13 to 17: the level types

    [Fact]
    public void CheckPoint_level_takes_checkpoints_in_order_then_two_parkings_to_complete()
    {
        Play.Level(1);
        Assert.False(Play.Shown("ParkingPlace1"));
        Play.Drive(0, 30);
        Assert.False(Play.Shown("ParkingPlace1"));
        Play.Drive(0, 15);
        Assert.True(Play.Shown("CheckPoint1_2"));
        Play.Drive(0, 30);
        Assert.True(Play.Shown("ParkingPlace1"));

        // After this stay at the slot, the bar is expected to be only partly filled, so parking
        // fills it over time. After 2.2 s more, the first parking counts: marker 2 replaces marker
        // 1 and the second checkpoint round begins, without completing the level.
        Play.Drive(10, 40, 1);
        Assert.InRange(Fill("ParkingBar"), 0.1f, 0.7f);
        Play.Wait(2.2f);
        Assert.True(Play.Shown("ParkingInfo"));
        Assert.True(Play.Shown("SlotMarker2"));
        Assert.False(Play.Shown("SlotMarker1"));
        Assert.True(Play.Shown("CheckPoint2_1"));
        Assert.False(Play.Shown("LevelComplete"));

        Play.NoMusic();
        Play.Drive(0, 50);
        Play.Drive(-10, 40, 3);                                  // CheckPoint2_2 skipped
        Assert.False(Play.Shown("LevelComplete"));
        // The second slot completes the level only after the car has passed (0, 60).
        Play.Drive(0, 60);
        Play.Drive(-10, 40, 3);
        Assert.True(Play.Shown("LevelComplete"));
    }

    /// <summary>
    /// Parking at (10, 40) before the pickup never completes the level. (0, 30) drops the passenger
    /// only after the pickup at (0, 15) has hidden the waiting passenger. Parking then completes,
    /// and LevelTime shows minutes and seconds under one minute.
    /// </summary>
    [Fact]
    public void Passenger_level_needs_pickup_and_drop_before_parking_fills_the_bar()
    {
        Play.Level(2);
        Play.Drive(10, 40, 2.5f);
        Assert.False(Play.Shown("LevelComplete"));
        Play.Drive(0, 30);
        Assert.False(Play.Shown("PassengerDropped"));
        Play.Drive(10, 40, 2.5f);
        Assert.False(Play.Shown("LevelComplete"));

        Play.Drive(0, 15);
        Assert.False(Play.Shown("PassengerWaiting"));
        Play.Drive(0, 30);
        Assert.True(Play.Shown("PassengerDropped"));
        Play.Drive(10, 40, 2);
        Assert.True(Play.Shown("LevelComplete"));
        Play.Wait(1);
        Assert.Matches("^00:[0-5][0-9]$", Play.Text("LevelTime"));
    }

    /// <summary>
    /// Level 3 shows "0 / 3" after 2 s. Parking before collecting shows the missing-coins notice
    /// instead of completing. The coins at z 10, 20 and 30 bring the count to "3 / 3", and
    /// completion hides the collect-coins prompt.
    /// </summary>
    [Fact]
    public void Coin_level_asks_for_all_coins_before_parking()
    {
        Play.Level(3);
        Play.Wait(2);
        Assert.Equal("0 / 3", Play.Text("CoinsCount"));
        Play.Drive(10, 40, 2.5f);
        Assert.True(Play.Shown("CoinsNotCollecting"));
        Assert.False(Play.Shown("LevelComplete"));

        Play.Drive(0, 10);
        Play.Drive(0, 20);
        Play.Drive(0, 30);
        Assert.Equal("3 / 3", Play.Text("CoinsCount"));
        Play.Drive(10, 40, 2);
        Assert.True(Play.Shown("LevelComplete"));
        Assert.False(Play.Shown("CollectCoins"));
    }

    /// <summary>
    /// After 10 s of standing on level 4, the gauge is expected between 0.65 and 0.8, so fuel
    /// drains with time alone.
    /// </summary>
    [Fact]
    public void Fuel_level_drains_the_gauge_and_parking_in_time_completes()
    {
        Play.Level(4);
        Play.Wait(10);
        Assert.True(Play.Shown("FuelImage"));
        Assert.InRange(Fill("FuelImage"), 0.65f, 0.8f);

        Play.Drive(10, 40, 2);
        Assert.True(Play.Shown("LevelComplete"));
    }

    /// <summary>
    /// On level 5 the timer label stays empty while the message is up. 2.2 s later the message is
    /// gone, the panel shows and the label reads "00:49", so the countdown starts once the message
    /// ends.
    /// </summary>
    [Fact]
    public void Distance_level_shows_its_message_then_starts_the_timer_and_completes_by_parking()
    {
        Play.Level(5);
        Assert.True(Play.Shown("DistanceMessage"));
        Assert.False(Play.Shown("DistancePanel"));
        Assert.Equal("", Play.Text("Text_Timer"));

        Play.Wait(2.2f);
        Assert.False(Play.Shown("DistanceMessage"));
        Assert.True(Play.Shown("DistancePanel"));
        Assert.Equal("00:49", Play.Text("Text_Timer"));
        Play.Drive(10, 40, 2);
        Assert.True(Play.Shown("LevelComplete"));
        Play.Wait(1);
        Assert.Matches("^00:[0-5][0-9]$", Play.Text("LevelTime"));
    }

    // ---- Jobs 18 to 20: timer, collisions, revive

    [Fact]
    public void Timer_counts_down_on_the_label_and_timeout_opens_the_time_revive_screen()
    {
        Play.Level(2);
        Assert.Equal("00:50", Play.Text("Text_Timer"));
        Play.Wait(10);
        Assert.Equal("00:40", Play.Text("Text_Timer"));
        Assert.False(Play.Shown("Revive"));

        Play.Wait(40);
        Assert.True(Play.Shown("Revive"));
        Assert.True(Play.Shown("TimePanel"));
        Assert.False(Play.Shown("CollisionPanel"));
        Assert.False(Play.Shown("IngameCanvas"));
    }

    /// <summary>
    /// Each hit is a drive to (0, -6) and back to (0, 0), so every contact is a fresh one. Four
    /// hits show "4" without a revive screen; the fifth opens the collision panel.
    /// </summary>
    [Fact]
    public void Fifth_obstacle_hit_opens_the_collision_revive_screen()
    {
        Play.Level(1);
        for (int i = 1; i <= 4; i++) { Play.Drive(0, -6); Play.Drive(0, 0); }
        Assert.Equal("4", Play.Text("CollisionCount"));
        Assert.False(Play.Shown("Revive"));

        Play.Drive(0, -6);
        Assert.True(Play.Shown("Revive"));
        Assert.True(Play.Shown("CollisionPanel"));
        Assert.False(Play.Shown("TimePanel"));
    }

    /// <summary>
    /// Both (20, 0) and (-20, 0) end the level on the fail screen with the AI car hidden. The 1 s
    /// wait lets the AI car appear first.
    /// </summary>
    [Theory]
    [InlineData(20, 0)]
    [InlineData(-20, 0)]
    public void Hitting_the_gate_or_an_AI_car_fails_the_level(float x, float z)
    {
        Play.Level(1);
        Play.Wait(1);
        Play.Drive(x, z);
        Assert.True(Play.Shown("LevelFail"));
        Assert.False(Play.Shown("AICar"));
    }

    /// <summary>
    /// The gate Animator's Close parameter stays 0 at (20, -8) and becomes 1 once the car reaches
    /// (20, -20), while Open reads 0.
    /// </summary>
    [Fact]
    public void Leaving_the_gate_trigger_closes_the_gate()
    {
        Play.Level(1);
        Play.Drive(20, -8);
        Animator gate = Play.Obj("Gate").GetComponent<Animator>();
        Assert.Equal(0, gate.GetInteger("Close"));
        Play.Drive(20, -20);
        Assert.Equal(1, gate.GetInteger("Close"));
        Assert.Equal(0, gate.GetInteger("Open"));
    }

    /// <summary>
    /// Each failure is produced in its own way: five hits on level 1, 50 s on level 2's timer, and
    /// 41 s of fuel drain on level 4. Reward video 3 then hides the revive screen and shows the
    /// canvas and the AI car. It restores what was lost: the collision count goes to "0", the timer
    /// to "00:30" and fuel to just under full.
    /// </summary>
    [Theory]
    [InlineData(1, "Collision", "CollisionPanel")]
    [InlineData(2, "Time", "TimePanel")]
    [InlineData(4, "Fuel", "FuelPanel")]
    public void Revive_by_reward_video_resumes_play_restoring_what_the_failure_took(int level, string cause, string panel)
    {
        Play.Level(level);
        if (cause == "Collision") for (int i = 0; i < 5; i++) { Play.Drive(0, -6); Play.Drive(0, 0); }
        else Play.Wait(cause == "Time" ? 50 : 41);
        Assert.True(Play.Shown(panel));

        Play.Do("call BtnAct_AdsRelated BtnAct_RewardVideo 3");
        Play.Wait(0.5f);
        Assert.False(Play.Shown("Revive"));
        Assert.True(Play.Shown("IngameCanvas"));
        Assert.True(Play.Shown("AICar"));
        Assert.True(cause == "Collision" ? Play.Text("CollisionCount") == "0"
            : cause == "Time" ? Play.Text("Text_Timer") == "00:30"
            : Fill("FuelImage") > 0.95f && Fill("FuelImage") < 1);
    }

    // ---- Jobs 21 and 22: results

    [Theory]
    [InlineData(5, 5, 6)]
    [InlineData(5, 8, 8)]
    [InlineData(15, 15, 15)]
    public void Level_complete_pays_level_times_200_coins_and_2_gems_and_unlocks_the_next_level_once(int level, int unlocked, int unlockedAfter)
    {
        From(() => StaticVariables._iUnlockedLevels = unlocked, level);
        Play.Drive(10, 40, 2);
        Assert.True(Play.Shown("LevelComplete"));
        Play.Wait(1.5f);

        string coins = (level * 200).ToString();
        Assert.Equal(coins, Play.Text("LevelScore"));
        Assert.Equal(coins, Play.Text("TotalScore"));
        Assert.Equal("$ " + coins, Play.Text("CoinsLC"));
        Assert.Equal("$ 2", Play.Text("GemsLC"));
        Assert.Equal(level * 200, StaticVariables._iTotalCoins);
        Assert.Equal(2, StaticVariables._iTotalGems);
        Assert.Equal(unlockedAfter, StaticVariables._iUnlockedLevels);
        Play.Wait(StaticVariables._fLvlTime[level - 1]);
        Assert.False(Play.Shown("Revive"));
    }

    /// <summary>
    /// Each of three fails on level 1 pays 100 coins and 2 gems. Totals read 100, 200 and 300, and
    /// gems read "$ 2", "$ 4" and "$ 6". The unlock-all offer appears only on the third fail.
    /// </summary>
    [Fact]
    public void Level_fail_pays_100_coins_and_2_gems_and_every_third_shows_the_unlock_all_offer()
    {
        Play.Level(1);
        for (int fail = 1; fail <= 3; fail++)
        {
            if (fail > 1) { Ui("Btn_Retry"); Play.Wait(0.5f); }
            Play.Drive(20, 0, 0.1f);
            Play.Do("call InGameUIHandler Call_LF");            // a second contact: nothing more
            Play.Wait(1.5f);
            Assert.True(Play.Shown("LevelFail"));
            Assert.Equal("100", Play.Text("LevelScoreLF"));
            Assert.Equal((fail * 100).ToString(), Play.Text("TotalScoreLF"));
            Assert.Equal("$ " + fail * 2, Play.Text("GemsLF"));
            Assert.Equal(fail == 3, Play.Shown("UnlockAllLevelsOffer"));
        }
        // A full level time after the last fail still brings no revive screen.
        Play.Wait(StaticVariables._fLvlTime[0]);
        Assert.False(Play.Shown("Revive"));
        Assert.Equal(300, StaticVariables._iTotalCoins);

        // Closing the offer also resets _iLevelFaildCount to 0.
        Play.Do("call InGameUIHandler Closes_UnlockAllLevels");
        Assert.False(Play.Shown("UnlockAllLevelsOffer"));
        Assert.Equal(0, StaticVariables._iLevelFaildCount);
    }

    // ---- Jobs 23 and 24: buttons and speed

    [Fact]
    public void Pause_holds_the_timer_and_resume_runs_it_again()
    {
        Play.Level(1);
        Ui("Btn_Pause");
        Assert.True(Play.Shown("Pause"));
        Assert.False(Play.Shown("IngameCanvas"));
        string held = Play.Text("Text_Timer");
        Play.Wait(3);
        Assert.Equal(held, Play.Text("Text_Timer"));

        Ui("Btn_Resume");
        Assert.False(Play.Shown("Pause"));
        Assert.True(Play.Shown("IngameCanvas"));
        Play.Wait(3);
        Assert.NotEqual(held, Play.Text("Text_Timer"));
    }

    /// <summary>
    /// Retry, home and garage are pressed from the pause screen; Next is pressed from the
    /// completion screen after parking. Each ends in its scene and page with timeScale back at 1,
    /// so no way out of the level leaves time stopped. Next lands on the menu's garage page.
    /// </summary>
    [Theory]
    [InlineData("Btn_Retry", true, Scenes.Levels, "Level5")]
    [InlineData("Btn_Home", true, Scenes.Menu, "MenuPage")]
    [InlineData("Btn_Garage", true, Scenes.Menu, "GaragePage")]
    [InlineData("Btn_Next", false, Scenes.Menu, "GaragePage")]
    public void Level_buttons_lead_to_their_scene_and_page_with_time_running(string button, bool paused, string scene, string page)
    {
        Play.Level(5);
        if (paused) Ui("Btn_Pause");
        else Play.Drive(10, 40, 3);
        Ui(button);
        Play.Wait(2);
        Assert.Equal(scene, EngineHost.ActiveScene);
        Assert.True(Play.Shown(page));
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// The car is moved 0.5 units along z on each of ten frames, and the readout is expected to
    /// show "54". Standing still for 0.2 s brings it back to "0".
    /// </summary>
    [Fact]
    public void Speed_readout_follows_the_car()
    {
        Play.Level(1);
        for (int i = 1; i <= 10; i++) { Play.Do("move PlayerCar 0 0 " + i * 0.5f); EngineHost.Frame(); }
        Assert.Equal("54", Play.Text("Txt_Speed"));
        Play.Wait(0.2f);
        Assert.Equal("0", Play.Text("Txt_Speed"));
    }

    // ---- Issue 2: timer formats

    [Theory]
    [InlineData(TimerScript.TimeFormats.SS, 65.7f, "06")]
    [InlineData(TimerScript.TimeFormats.SS_MS, 65.7f, "06:67s")]
    [InlineData(TimerScript.TimeFormats.MM_SS, 65.7f, "01:06")]
    [InlineData(TimerScript.TimeFormats.MM_SS_MS, 65.7f, "01:06:67s")]
    [InlineData(TimerScript.TimeFormats.Auto, 65.7f, "01:06:67s")]
    [InlineData(TimerScript.TimeFormats.Auto, 5.7f, "06:67s")]
    public void Timer_label_follows_its_time_format(TimerScript.TimeFormats format, float seconds, string label)
    {
        Play.Level(1);
        TimerScript timer = Play.Obj("Timer").GetComponent<TimerScript>();
        timer.TimeFormat = format;
        timer.TimeInSec = seconds;
        EngineHost.Frame();
        Assert.Equal(label, Play.Text("Text_Timer"));
    }
}
