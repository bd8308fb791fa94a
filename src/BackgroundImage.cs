/*
 * Holds a normal image path plus hover and checked paths that are derived from it by changing the
 * file suffix.
 */
namespace Founder.Year_2018_Rep.Configuration
{
    internal class BackgroundImage
    {
        public BackgroundImage(string path)
        {
            NormalState = path;
            // Replace changes every ".png" in the path, so "a/btn.png" gives "a/btn_h.png", while
            // a path without ".png" leaves all three states equal.
            HoverState = path.Replace(".png", "_h.png");
            CheckedState = path.Replace(".png", "_c.png");
        }
        public string NormalState
        {
            get;
            set;
        }
        public string HoverState
        {
            get;
            set;
        }
        public string CheckedState
        {
            get;
            set;
        }
    }
}
