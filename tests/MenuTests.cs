/*
 * Drives the menu scripts through the test engine and checks what they show and store: the sound
 * toggle, the swinging menu button, the level chooser and the level lock markers. Each test builds
 * its objects in code and calls Engine.Play so their start-up code runs. It then advances time
 * with Engine.Frame or Wait, or sends mouse messages and calls the chooser's click methods.
 * Finally it asserts on text, cameras, the lock overlay and PlayerPrefs keys.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void SoundButtonHighlightsAndFlipsTheSettingOnceTheSelectClipHasPlayed()
    {
        AudioSource music = Add<AudioSource>("music");
        AudioSource rotor = Add<AudioSource>("rotor");
        // The test expects this source, the one holding the clip named cobra, to stay muted at the
        // end even when music is unmuted again.
        rotor.clip = new AudioClip { name = "cobra" };
        GameObject button = new GameObject("sound button");
        Add<Renderer>(button);
        optionSoundSelection sound = Add<optionSoundSelection>(button);
        sound.soundChoseText = Add<TextMesh>("label");
        sound.clickSoundClip = Clip(0.2f);
        // The select clip lasts 1 s, and the label waits for it: after 0.5 s it still reads ON,
        // and after the full 1 s it reads OFF.
        sound.selectSoundClip = Clip(1);
        Engine.Play();
        Assert.Equal("ON", sound.soundChoseText.text);
        HoverLeaveAndClick(button);
        Engine.Frame(0.5f);
        Assert.Equal("ON", sound.soundChoseText.text);
        Engine.Frame(0.5f);
        Assert.Equal("OFF", sound.soundChoseText.text);
        Assert.True(music.mute);
        Assert.False(PlayerPrefx.GetBool("isSound", true));
        // A second click turns sound back on; Wait(1) covers the 1 s select clip before the
        // checks.
        Engine.Send(button, "OnMouseDown");
        Wait(1);
        Assert.Equal("ON", sound.soundChoseText.text);
        Assert.False(music.mute);
        Assert.True(rotor.mute);
        Assert.True(PlayerPrefx.GetBool("isSound", false));
    }

    [Fact]
    public void MenuButtonSwingsOneWayForTimeDelayThenBack()
    {
        Transform button = Add<rotateMenuButton>("play button").transform;
        Engine.Play();
        // Five 1 s frames should swing the button to 25 degrees of yaw, matched to three decimal
        // places; five more should bring it back to 0.
        Wait(5, 1);
        Assert.Equal(25, Yaw(button), 3);
        Wait(5, 1);
        Assert.Equal(0, Yaw(button), 3);
    }

    /// <summary>
    /// Sets every field before Engine.Play, so page one is already shown when the helper returns.
    /// Descriptions split on ';' into the two lines, and the per-level arrays are indexed by page
    /// minus one.
    /// </summary>
    static sceneChooseMenuList LevelMenu(string mode)
    {
        sceneChooseMenuList menu = Add<sceneChooseMenuList>(mode + " menu");
        menu.totalGameCount = 3;
        menu.SelectGameName = mode;
        menu.descItem = new[] { Add<TextMesh>("line 1"), Add<TextMesh>("line 2") };
        menu.desc = new[] { "a;b", "c", "d" };
        menu.gameImage = new GameObject("picture");
        Add<SpriteRenderer>(menu.gameImage);
        menu.gameImageMaterial = new[] { new Sprite(), new Sprite(), new Sprite() };
        menu._gameName = Add<TextMesh>("mode");
        menu.gameCount = Add<TextMesh>("page");
        menu.menuCamera = Add<Camera>("menu camera");
        // The menu camera starts inactive so the camera swap done by MenuClick can be seen.
        menu.menuCamera.active = false;
        menu.myCamera = Add<Camera>("level camera");
        menu.blockGameObject = new GameObject("lock overlay");
        menu.bolumZaman = new[] { 60, 90, 120 };
        menu.bolumTotalCheckCount = new[] { 2, 4, 6 };
        menu.itemSec = new[] { 3, 7, 1 };
        Engine.Play();
        return menu;
    }

    [Fact]
    public void LevelMenuShowsPagesSwitchesCamerasAndStartsTheChosenLevel()
    {
        sceneChooseMenuList menu = LevelMenu("War");
        SpriteRenderer picture = (SpriteRenderer)menu.gameImage.GetComponent(typeof(SpriteRenderer));
        Assert.Equal("War", menu._gameName.text);
        Assert.Equal("1/3", menu.gameCount.text);
        Assert.Equal(new[] { "a", "b" }, menu.descItem.Select(line => line.text));
        Assert.Same(menu.gameImageMaterial[0], picture.sprite);
        Assert.False(menu.blockGameObject.active);
        menu.RightClick();
        Assert.Equal("2/3", menu.gameCount.text);
        // Page two has one description line, so the unused second line is cleared to an empty
        // string.
        Assert.Equal(new[] { "c", "" }, menu.descItem.Select(line => line.text));
        Assert.Same(menu.gameImageMaterial[1], picture.sprite);
        // With fresh PlayerPrefs, level two is locked and its overlay shows.
        Assert.True(menu.blockGameObject.active);
        menu.MenuClick();
        Assert.False(menu.myCamera.active);
        Assert.True(menu.menuCamera.active);
        menu.StartClick();
        // On page two, index 1 is used: bolumZaman[1] = 90, bolumTotalCheckCount[1] = 4,
        // WarBolumSayisi = 1, and the name is "War_2".
        Assert.Equal(90, PlayerPrefs.GetInt("bolumSureSim"));
        Assert.Equal(4, PlayerPrefs.GetInt("bolumPassItem"));
        Assert.Equal(1, PlayerPrefs.GetInt("WarBolumSayisi"));
        Assert.Equal("War_2", PlayerPrefs.GetString("chooseLevelName"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("chooseLevelFO"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("chooseLevelFI"));
        Assert.Equal(1, PlayerPrefs.GetInt("chooseLevel"));
    }

    [Fact]
    public void PagingStaysWithinOneToTheLevelCount()
    {
        sceneChooseMenuList menu = LevelMenu("War");
        // Clicking left on page one stays on 1/3. Three clicks right from page one stop at 3/3.
        menu.LeftClick();
        Assert.Equal("1/3", menu.gameCount.text);
        for (int click = 0; click < 3; click++)
            menu.RightClick();
        Assert.Equal("3/3", menu.gameCount.text);
        Assert.Equal(new[] { "d", "" }, menu.descItem.Select(line => line.text));
    }

    [Theory]
    [InlineData(new[] { false, true, false }, new[] { true, true, false })]
    [InlineData(new[] { false, true }, new[] { true, false, false })]
    public void LockOverlayFollowsTheStoredLockListWithLevelOneAlwaysOpen(bool[] stored, bool[] open)
    {
        PlayerPrefx.SetBoolArray("WarblockedLevel", stored);
        sceneChooseMenuList menu = LevelMenu("War");
        // A default size of 0 makes this read exactly what the menu stored.
        Assert.Equal(open, PlayerPrefx.GetBoolArray("WarblockedLevel", false, 0));
        foreach (bool levelOpen in open)
        {
            Assert.Equal(!levelOpen, menu.blockGameObject.active);
            menu.RightClick();
        }
    }

    [Fact]
    public void StartSavesTheKeysOfEachMode()
    {
        sceneChooseMenuList simulate = LevelMenu("Simulate");
        simulate.StartClick();
        Assert.Equal(3, PlayerPrefs.GetInt("passItemCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("simulateBolumSayisi"));
        Assert.Equal("Simulate_1", PlayerPrefs.GetString("chooseLevelName"));
        simulate.RightClick();
        simulate.StartClick();
        // On page two the test expects passItemCount to read 0.
        Assert.Equal(0, PlayerPrefs.GetInt("passItemCount"));
        Assert.Equal(90, PlayerPrefs.GetInt("bolumSureSim"));
        PlayerPrefs.SetInt("passItemCount", 9);
        simulate.itemSec = new int[0];
        // With an empty itemSec, StartClick leaves the 9 set above untouched.
        simulate.StartClick();
        Assert.Equal(9, PlayerPrefs.GetInt("passItemCount"));

        sceneChooseMenuList battle = LevelMenu("Battle");
        battle.RightClick();
        battle.RightClick();
        battle.StartClick();
        // On Battle page three, both the War and Battle counts are set to 2, and bolumPassItem
        // takes bolumTotalCheckCount[2].
        Assert.Equal(2, PlayerPrefs.GetInt("WarBolumSayisi"));
        Assert.Equal(2, PlayerPrefs.GetInt("BattleBolumSayisi"));
        Assert.Equal(6, PlayerPrefs.GetInt("bolumPassItem"));
        Assert.Equal("Battle_1", PlayerPrefs.GetString("chooseLevelName"));
    }

    [Fact]
    public void LockMarkersOfTheConnectedLevelsOneAndFourAreRemoved()
    {
        for (int level = 1; level <= 5; level++)
            Add<unLockLevel>("level_lock_" + level);
        Engine.Play();
        // Only the markers for levels 1 and 4 are removed after Play.
        Assert.Equal(new[] { "level_lock_2", "level_lock_3", "level_lock_5" }, Names(typeof(unLockLevel)));
    }
}
