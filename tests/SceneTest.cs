using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The tests share PlayerPrefs and the scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty PlayerPrefs and an empty scene, and builds its scene in code as example/ does.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Engine.NewScene();
    }

    protected static T Add<T>(GameObject gameObject) where T : Component => (T)gameObject.AddComponent(typeof(T));

    protected static T Add<T>(string name) where T : Component => Add<T>(new GameObject(name));

    protected static AudioClip Clip(float length) => new AudioClip { length = length };

    protected static void Wait(float seconds, float frame = 0.5f)
    {
        for (float waited = 0; waited < seconds; waited += frame)
            Engine.Frame(frame);
    }

    /// <summary>
    /// What the sound button and the hangar buttons share: hover turns the button green and plays its click
    /// source, leaving turns it white, a click turns it red and plays its select source.
    /// </summary>
    protected static void HoverLeaveAndClick(GameObject button)
    {
        Material material = ((Renderer)button.GetComponent(typeof(Renderer))).material;
        AudioSource[] clickAndSelect = Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(s => s.gameObject == button).ToArray();
        Engine.Send(button, "OnMouseEnter");
        Assert.Equal(Color.green, material.color);
        Assert.True(clickAndSelect[0].isPlaying);
        Engine.Send(button, "OnMouseExit");
        Assert.Equal(Color.white, material.color);
        Engine.Send(button, "OnMouseDown");
        Assert.Equal(Color.red, material.color);
        Assert.True(clickAndSelect[1].isPlaying);
    }

    protected static string[] Names(System.Type type) => Object.FindObjectsOfType(type).Select(o => o.name).ToArray();

    protected static double Yaw(Transform transform) => 2 * System.Math.Atan2(transform.rotation.y, transform.rotation.w) * 180 / System.Math.PI;

    protected static int Projectiles(GameObject launcher) => Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>()
        .Count(t => t.name == "projectile" && t.position.Equals(launcher.transform.position));
}

public class PlayerPrefxTests : SceneTest
{
    [Fact]
    public void BoolIsTheDefaultUntilSetThenReadsBack()
    {
        Assert.True(PlayerPrefx.GetBool("flag", true));
        Assert.False(PlayerPrefx.GetBool("flag", false));
        PlayerPrefx.SetBool("flag", false);
        Assert.False(PlayerPrefx.GetBool("flag", true));
        PlayerPrefx.SetBool("flag", true);
        Assert.True(PlayerPrefx.GetBool("flag", false));
    }

    [Fact]
    public void ArrayReadsBackAsStoredElseTheGivenSizeOfTheDefault()
    {
        Assert.Equal(new[] { true, true, true }, PlayerPrefx.GetBoolArray("list", true, 3));
        PlayerPrefx.SetBoolArray("list", new[] { false, true });
        Assert.Equal(new[] { false, true }, PlayerPrefx.GetBoolArray("list", true, 3));
    }
}
