using System.Collections.Generic;
using System.Xml.Linq;

namespace Elvelix.Mvc.ViewModels.Admin
{
    /// <summary>
    /// The current theme and the other themes found under ~/resources.
    /// </summary>
    public class ThemeManageViewModel : ViewModel
    {
        private readonly IList<ThemeInfo> themes = new List<ThemeInfo>();

        public ThemeInfo CurrentTheme { get; set; }

        public IList<ThemeInfo> Themes { get { return themes; } }
    }

    /// <summary>
    /// A theme folder, its preview image and what its config.xml says about it.
    /// </summary>
    public class ThemeInfo
    {
        public string Folder { get; set; }
        public string Preview { get; set; }
        public string Name { get; set; }
        public string Author { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Reads &lt;theme&gt;&lt;name/&gt;&lt;author/&gt;&lt;description/&gt;&lt;/theme&gt;.
        /// </summary>
        public void ReadConfig(string configXmlPath)
        {
            XElement theme = XElement.Load(configXmlPath);
            Name = (string)theme.Element("name");
            Author = (string)theme.Element("author");
            Description = (string)theme.Element("description");
        }
    }
}
