using System.Collections.Generic;

namespace SpExec.Functionality.Main.ToolbarXml
{
    /// <summary>
    /// A group of the toolbar's layout: its functions in the order shown, each shown or hidden.
    /// </summary>
    public partial class Group
    {
        public Group(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public List<GroupItem> Items { get; } = new List<GroupItem>();
    }

    /// <summary>One function of a group and whether the user has it shown.</summary>
    public partial class GroupItem
    {
        public GroupItem(MainFunctionality functionality, bool visible)
        {
            Functionality = functionality;
            Visible = visible;
        }

        public MainFunctionality Functionality { get; }

        public bool Visible { get; set; }
    }
}
