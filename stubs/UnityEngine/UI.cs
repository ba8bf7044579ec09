// Stand-in for Unity's UI components, not Unity itself: they hold what the scripts set.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";

        public override string ToString() => $"Text \"{text.Replace("\n", "\\n").Replace("\t", "\\t")}\"";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;

        public override string ToString() => $"Image enabled {enabled} sprite {sprite?.name}";
    }
}
