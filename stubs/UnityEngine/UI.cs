// Stand-in for Unity's engine: the UI widgets the scripts use, and the SceneManagement and
// SocialPlatforms namespaces they import (nothing in them is called).
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}
