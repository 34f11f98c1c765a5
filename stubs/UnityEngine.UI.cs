// Stand-in for Unity UI's Text (UnityEngine.UI), which no registry serves: it holds the string that a
// label shows; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
