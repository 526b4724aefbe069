// Stand-in for the UI extension TextPic: a Text whose <a href=NAME> links, when clicked, invoke
// onHrefClick(NAME).
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    public class TextPic : Text
    {
        public UnityEvent<string> onHrefClick = new UnityEvent<string>();

        /// <summary>Clicks the link NAME; a name that is not in the text does nothing.</summary>
        public void ClickHref(string name)
        {
            if (text.Contains("<a href=" + name + ">")) onHrefClick.Invoke(name);
        }
    }
}
