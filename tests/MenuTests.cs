/*
 * Runs xUnit tests against the main menu through helpers imported statically from Game. Each test
 * opens a scene, drives it with scripted Do strings ("click", "set", "key"), advances time with
 * Host.Wait, and then checks PlayerPrefs, the scene name, UI text and animator triggers.
 * PlayerPrefs values written between Open calls are expected to survive when keepSaved is true.
 * Host.quit is static, so the last test sets it back to false.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    /// <summary>
    /// The panel is looked up again on every read through the MainMenu found in the current scene,
    /// so it only works after Open has loaded MainMenu.
    /// </summary>
    static VehicleSelectionPanelData Panel { get { return Find<MainMenu>().vehicleSelect._vehicleSPD; } }

    static float[] Performance()
    {
        // Skips the slider container's first child and returns the Slider values of the remaining
        // children in order. The tests expect exactly four values.
        return Panel.performanceSlider.transform.Cast<Transform>().Skip(1).Select(t => t.GetComponent<Slider>().value).ToArray();
    }

    [Fact]
    public void Splash_loads_the_main_menu_after_one_and_a_half_seconds()
    {
        Open("Splash");
        // The two waits bracket the 1.5 second mark: the scene is still Splash at 1.4 seconds and
        // MainMenu at 1.6 seconds.
        Host.Wait(1.4f);
        Assert.Equal("Splash", Scene);
        Host.Wait(0.2f);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void First_start_saves_the_defaults_and_a_second_start_keeps_what_was_saved()
    {
        // On a first start the defaults are GameMode 2 (shown as MEDIUM), car4 set to 1, zero
        // coins, the car menu without the bike menu, and a camera minDistance of 7.
        Open("MainMenu");
        Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
        Assert.Equal(1, PlayerPrefs.GetInt("car4"));
        Assert.Equal("MEDIUM", Text("ModeName"));
        Assert.Equal("0", Panel.TotalCoin.text);
        Assert.NotNull(Obj("Car01Menu"));
        Assert.Null(Obj("BikeMenu"));
        Assert.Equal(new[] { 5f, 4f, 6f, 3f }, Performance());
        Assert.Equal(7f, Obj("Main Camera").GetComponent<ARPGFollowCameraController>().minDistance);

        PlayerPrefs.SetInt("GameMode", 3);
        PlayerPrefs.SetInt("Coin", 40);
        Open("MainMenu", keepSaved: true);
        Assert.Equal("HARD", Text("ModeName"));
        Assert.Equal(Color.red.ToString(), Obj("ModeName").GetComponent<Text>().color.ToString());
        Assert.Equal("40", Panel.TotalCoin.text);
    }

    [Fact]
    public void Browsing_shows_each_vehicle_alone_and_stops_at_the_game_s_first_and_last()
    {
        Open("MainMenu");
        // The second click is expected to change nothing, so Vehicle1 is the only active child and
        // is treated as this game's last vehicle.
        Do("click MoveCamera 1", "click MoveCamera 1");
        Assert.Equal(new[] { "Vehicle1" }, Obj("Vehicles").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
        Assert.Equal(new[] { 7f, 8f, 7f, 5f }, Performance());
        Assert.Equal("COST : 0", Panel.Cost.text);
        // Vehicle1 is shown locked with the buy button even though its cost reads 0.
        Assert.True(Panel.lockIcon[0].enabled && Panel.buy.gameObject.activeSelf);
        Do("click MoveCamera -1", "click MoveCamera -1");
        Assert.NotNull(Obj("Vehicle0"));
        Assert.Null(Obj("Vehicle1"));
        Assert.False(Panel.buy.gameObject.activeSelf);
    }

    [Fact]
    public void Buying_takes_the_price_and_too_few_coins_change_nothing()
    {
        Open("MainMenu");
        PlayerPrefs.SetInt("Coin", 20000);
        // GameList is set before StartLoadingData so that the Bus01 vehicles are loaded. Going
        // from 20000 to 5000 coins means the second bus costs 15000.
        Do("set MainMenu gameSelect.GameList Bus01", "click StartLoadingData", "click MoveCamera 1", "click UnLockPlayer");
        Assert.Equal(5000, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("car5"));
        Assert.Equal("5000", Panel.TotalCoin.text);
        Assert.False(Panel.buy.gameObject.activeSelf);

        PlayerPrefs.SetInt("Coin", 100);
        // With only 100 coins the insufficient panel opens, and neither Coin nor car7 changes.
        Do("set MainMenu gameSelect.GameList Bike01", "click StartLoadingData", "click MoveCamera 1", "click UnLockPlayer");
        Assert.True(Panel.insufficient.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(0, PlayerPrefs.GetInt("car7"));
    }

    [Fact]
    public void Difficulty_shows_the_mode_and_saves_it()
    {
        Open("MainMenu");
        // A slider value of 1 gives EASY and saves mode 1. ChangeMode saves its argument directly.
        Do("set Slider value 1", "click changeDifficulty");
        Assert.Equal("EASY", Text("ModeTitle"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
        Do("click ChangeMode 3");
        Assert.Equal(3, PlayerPrefs.GetInt("GameMode"));
    }

    [Fact]
    public void Panels_change_only_from_the_right_state()
    {
        Open("MainMenu");
        MainMenu menu = Find<MainMenu>();
        // The second StartGame is expected to add no trigger, so HomePanel has exactly two. The
        // camera also moves from 7 to 4.
        Do("click StartGame", "click StartGame");
        Assert.Equal(new[] { "alpha", "Fade" }, Obj("HomePanel").GetComponent<Animator>().triggers);
        Assert.Equal(4f, Obj("Main Camera").GetComponent<ARPGFollowCameraController>().minDistance);
        // The level panel is the third PanelState entry. The repeated click leaves LevelPanel with
        // a single trigger, and the chosen vehicle index 1 is saved as "car".
        Do("click MoveCamera 1", "click UnLockPlayer", "click VehiclePanelToLevelSelection", "click VehiclePanelToLevelSelection");
        Assert.Equal(new[] { false, false, true }, menu.PanelState.PanelState);
        Assert.Equal(1, PlayerPrefs.GetInt("car"));
        Assert.Single(Obj("LevelPanel").GetComponent<Animator>().triggers);
        // Each of these steps returns one panel back toward the home panel. Escape on the home
        // panel fades in the exit panel.
        Do("click LevelSelectionToVehiclePanel", "click ReturnFromVehiclePanel", "click ReturnFromVehiclePanel", "key Escape");
        Assert.Equal(new[] { true, false, false }, menu.PanelState.PanelState);
        Assert.Equal(4, Obj("VehiclePanel").GetComponent<Animator>().triggers.Count);
        Assert.Equal(new[] { "Fade" }, Obj("ExitPanel").GetComponent<Animator>().triggers);

        // With AutoSelection, StartGame loads Level_0 directly and skips the level panel.
        Do("set MainMenu levelSelect.LevelSelectionType AutoSelection", "click StartGame");
        Assert.Equal("Level_0", Scene);
    }

    [Fact]
    public void Level_buttons_show_number_best_time_and_lock_and_page_or_slide()
    {
        Open("MainMenu");
        // LevelUnlocked0 set to 1 unlocks button 2, and LevelBestTime01 supplies its best time of
        // 42. Button 3 stays locked, and no button 6 is on the first page.
        PlayerPrefs.SetInt("LevelUnlocked0", 1);
        PlayerPrefs.SetInt("LevelBestTime01", 42);
        Do("click StartGame", "click VehiclePanelToLevelSelection");
        Assert.Equal("2", Obj("2_Bttn").transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("BEST TIME : 42", Obj("2_Bttn").transform.GetChild(2).GetComponent<Text>().text);
        Assert.True(Obj("2_Bttn").transform.GetChild(3).GetComponent<Button>().interactable);
        Assert.False(Obj("3_Bttn").transform.GetChild(3).GetComponent<Button>().interactable);
        Assert.Null(Obj("6_Bttn"));
        Do("click MoveLevelPanel 1", "click MoveLevelPanel 1");
        Assert.Null(Obj("1_Bttn"));
        Assert.NotNull(Obj("10_Bttn"));

        Open("MainMenu");
        // Limousine01 slides the level set instead of paging. After 4 seconds, Set1 has an
        // anchored x between -400 and -395.
        Do("set MainMenu gameSelect.GameList Limousine01", "click StartLoadingData", "click StartGame",
            "click VehiclePanelToLevelSelection", "click MoveLevelPanel 1");
        Host.Wait(4);
        Assert.InRange(Obj("Set1").GetComponent<RectTransform>().anchoredPosition.x, -400f, -395f);
    }

    [Fact]
    public void A_level_button_saves_the_level_and_loads_its_set_but_a_locked_one_does_nothing()
    {
        Open("MainMenu");
        // Level 2 is locked, so after one second the scene is still MainMenu.
        Do("click StartGame", "click VehiclePanelToLevelSelection", "click levelLoad 2");
        Host.Wait(1);
        Assert.Equal("MainMenu", Scene);
        // Button 1 saves the zero-based level 0 as CurrentLevel0, and Level_0 is loaded half a
        // second later.
        Do("click levelLoad 1");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel0"));
        Host.Wait(0.5f);
        Assert.Equal("Level_0", Scene);
    }

    [Fact]
    public void Reset_deletes_saved_data_and_starts_again()
    {
        Open("MainMenu");
        PlayerPrefs.SetInt("Coin", 900);
        Do("click ResetGame");
        // After 0.3 seconds the coins are back to 0 and _isLoginOnce is stored as the string
        // "True".
        Host.Wait(0.3f);
        Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("True", PlayerPrefs.GetString("_isLoginOnce"));
        Assert.Equal("0", Panel.TotalCoin.text);
    }

    [Fact]
    public void Quit_ends_the_program()
    {
        Open("MainMenu");
        Do("click Quit_app");
        Assert.True(Host.quit);
        // Host.quit is static, so it is reset here to keep it from leaking into other tests.
        Host.quit = false;
    }
}
