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

    protected static AudioSource[] Sources(GameObject gameObject) => Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(s => s.gameObject == gameObject).ToArray();

    protected static Color Colour(GameObject gameObject) => ((Renderer)gameObject.GetComponent(typeof(Renderer))).material.color;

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
