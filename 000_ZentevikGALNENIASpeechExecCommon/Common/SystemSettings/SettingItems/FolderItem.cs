using System;
using System.Xml.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;

namespace Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems
{
    /// <summary>
    /// One folder of the worklist's folder tree: its key, its job, its path and the name the tree
    /// shows; Visible says whether the tree shows it.
    /// </summary>
    public partial class FolderItem : SettingItemBase
    {
        public FolderItem(string id, FolderType folderType, string path, string displayName, bool visible,
            bool showSubfolderContentsInFileList, bool enabled) : base(id)
        {
            FolderType = folderType;
            Path = path;
            DisplayName = displayName;
            Visible = visible;
            ShowSubfolderContentsInFileList = showSubfolderContentsInFileList;
            Enabled = enabled;
        }

        public FolderType FolderType { get; set; }

        public string Path { get; set; }

        public string DisplayName { get; set; }

        public bool Visible { get; set; }

        /// <summary>The file list shows the dictations of the subfolders too.</summary>
        public bool ShowSubfolderContentsInFileList { get; set; }

        /// <summary>False for a folder that stays configured but is not in use.</summary>
        public bool Enabled { get; set; }

        /// <summary>The path is the element's text; the other fields are its attributes.</summary>
        public override string ValueText
        {
            get { return Path; }
            set { Path = value; }
        }

        public override XElement ToXml()
        {
            XElement element = base.ToXml();
            element.Add(new XAttribute("FolderType", FolderType), new XAttribute("DisplayName", DisplayName ?? ""),
                new XAttribute("Visible", Visible), new XAttribute("ShowSubfolderContentsInFileList", ShowSubfolderContentsInFileList),
                new XAttribute("Enabled", Enabled));
            return element;
        }

        internal static FolderItem FromXml(string id, XElement element)
        {
            return new FolderItem(id, (FolderType)Enum.Parse(typeof(FolderType), (string)element.Attribute("FolderType")), element.Value,
                (string)element.Attribute("DisplayName"), (bool)element.Attribute("Visible"),
                (bool)element.Attribute("ShowSubfolderContentsInFileList"), (bool)element.Attribute("Enabled"));
        }
    }
}
