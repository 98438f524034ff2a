using System.Drawing;

namespace IxvoTro
{
    // one item of an owner-drawn list: a picture, then the prefix, the title in bold and the suffix
    public class ImageEntry
    {
        public ImageEntry(string prefix, Image picture, string title, string suffix)
        {
            Prefix = prefix;
            Picture = picture;
            Title = title;
            Suffix = suffix;
        }

        public string Prefix { get; set; }
        public Image Picture { get; set; }
        public string Title { get; set; }
        public string Suffix { get; set; }

        public override string ToString()
        {
            return Prefix + Title + Suffix;
        }
    }
}
