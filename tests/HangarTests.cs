/*
 * Tests the hangar's workshopKontrol through its buttons and RightClick, checking the seven shown
 * text slots, goldCount and the ownership list stored under buySelectHelicopter. The constructor
 * builds one scene with 500 gold and three helicopters priced 0, 300 and 800. Each test then adds
 * the buttons it needs and calls Engine.Play, which Awakes and Starts them all. Button wires a
 * workshopRightLeftControl to the hangar, with a Renderer added ahead of it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HangarTests : SceneTest
{
    readonly workshopKontrol hangar;

    public HangarTests()
    {
        PlayerPrefs.SetInt("goldCount", 500);
        hangar = Add<workshopKontrol>("hangar");
        hangar._camera = Add<Camera>("hangar camera");
        hangar.menuCamera = Add<Camera>("menu camera");
        hangar.menuCamera.active = false;
        hangar.helicopter = new[] { new GameObject("a"), new GameObject("b"), new GameObject("c") };
        hangar.helicopterName = new[] { "A", "B", "C" };
        // One array serves all three fields, so health, armor and speed always show the same
        // number.
        hangar.helicopterHealth = hangar.helicopterArmor = hangar.helicopterSpeed = new[] { "1", "2", "3" };
        hangar.helicopterPrice = new[] { "0", "300", "800" };
        hangar.helicopterDesc = Enumerable.Range(0, 9).Select(slot => Add<TextMesh>("slot " + slot)).ToArray();
        hangar.helicopterDesc[7].active = hangar.helicopterDesc[8].active = false;
        hangar.sethelicopterStartPoint = new GameObject("start point");
    }

    GameObject Button(bool isRight, bool isBuySelect)
    {
        GameObject button = new GameObject("button");
        Add<Renderer>(button);
        workshopRightLeftControl control = Add<workshopRightLeftControl>(button);
        control.menuObject = hangar.gameObject;
        control.isRight = isRight;
        control.isBuySelect = isBuySelect;
        control.clickSoundClip = Clip(0.2f);
        control.selectSoundClip = Clip(0.5f);
        return button;
    }

    string[] Shown() => hangar.helicopterDesc.Take(7).Select(slot => slot.text).ToArray();

    /// <summary>
    /// With a default size of 0, an unset key reads as an empty array and fails the Equal checks
    /// instead of passing as all false.
    /// </summary>
    bool[] Owned() => PlayerPrefx.GetBoolArray("buySelectHelicopter", false, 0);

    [Fact]
    public void HangarSellsAHelicopterForGoldThenSelectsIt()
    {
        GameObject buy = Button(false, true);
        Engine.Play();
        Assert.Equal(new[] { "A", "1", "1", "0", "1", "1/3", "SELECT" }, Shown());
        hangar.RightClick();
        Assert.Equal(new[] { "B", "2", "2", "300", "2", "2/3", "BUY" }, Shown());
        // Showing B leaves exactly one clone in the scene, of b.
        Assert.Equal(new[] { "b(Clone)" }, Names(typeof(Transform)).Where(name => name.EndsWith("(Clone)")));
        Engine.Send(buy, "OnMouseDown");
        // 500 gold less B's price of 300.
        Assert.Equal(200, PlayerPrefs.GetInt("goldCount"));
        Assert.Equal(new[] { true, true, false }, Owned());
        Assert.True(hangar.helicopterDesc[8].active);
        Wait(2);
        Assert.False(hangar.helicopterDesc[8].active);
        Assert.Equal("SELECT", hangar.helicopterDesc[6].text);
        Engine.Send(buy, "OnMouseDown");
        Assert.Equal(2, PlayerPrefs.GetInt("selectedHelicopterCount"));
        Assert.True(hangar._camera.active);
        Wait(1);
        Assert.False(hangar._camera.active);
        Assert.True(hangar.menuCamera.active);
    }

    [Fact]
    public void ShortOfGoldKeepsGoldAndOwnershipAndShowsTheMessageForTwoSeconds()
    {
        GameObject buy = Button(false, true);
        Engine.Play();
        hangar.RightClick();
        // Two right clicks reach C at 800, more than the 500 gold.
        hangar.RightClick();
        Engine.Send(buy, "OnMouseDown");
        Assert.True(hangar.helicopterDesc[7].active);
        Assert.Equal(500, PlayerPrefs.GetInt("goldCount"));
        Assert.Equal(new[] { true, false, false }, Owned());
        Assert.Equal("BUY", hangar.helicopterDesc[6].text);
        Wait(2);
        Assert.False(hangar.helicopterDesc[7].active);
        Assert.Equal(0, PlayerPrefs.GetInt("selectedHelicopterCount"));
    }

    [Fact]
    public void StoredOwnershipListOfAnotherLengthIsRewrittenWithTheFirstOwned()
    {
        // A stored list of two entries for three helicopters; Start is expected to replace it, so
        // even B, stored as owned, shows BUY.
        PlayerPrefx.SetBoolArray("buySelectHelicopter", new[] { false, true });
        Engine.Play();
        Assert.Equal(new[] { true, false, false }, Owned());
        hangar.RightClick();
        Assert.Equal("BUY", hangar.helicopterDesc[6].text);
        hangar.RightClick();
        Assert.Equal("BUY", hangar.helicopterDesc[6].text);
    }

    [Fact]
    public void HangarButtonsHighlightPlayTheirSoundsAndForwardRightAndLeft()
    {
        GameObject right = Button(true, false), left = Button(false, false);
        Engine.Play();
        HoverLeaveAndClick(right);
        // The right button's click is forwarded to the hangar and moves the page from 1/3 to 2/3.
        Assert.Equal("2/3", hangar.helicopterDesc[5].text);
        Engine.Send(left, "OnMouseDown");
        Assert.Equal("1/3", hangar.helicopterDesc[5].text);
    }
}
