/*
 * Converts the toolbar layout to and from a compact XML string. GetXml and GetGroups keep the
 * order of groups and items and the Visible flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SpExec.Functionality.Main.ToolbarXml
{
    /// <summary>
    /// The toolbar's layout as XML:
    /// &lt;Toolbar&gt;&lt;Group Name="..."&gt;&lt;Item Functionality="..." Visible="true" /&gt;&lt;/Group&gt;&lt;/Toolbar&gt;.
    /// Items naming no known function are left out.
    /// </summary>
    public partial class ToolbarXml
    {
        public string GetXml(IEnumerable<Group> groups)
        {
            // Enum values are written by name and bools as lowercase text. A null group name is
            // written as an empty Name and reads back as empty, not null.
            return new XElement("Toolbar", groups.Select(g => new XElement("Group", new XAttribute("Name", g.Name ?? ""),
                g.Items.Select(i => new XElement("Item", new XAttribute("Functionality", i.Functionality), new XAttribute("Visible", i.Visible))))))
                .ToString(SaveOptions.DisableFormatting);
        }

        public List<Group> GetGroups(string xml)
        {
            List<Group> groups = new List<Group>();

            // Malformed XML throws here. The root's own name is not checked; only its Group
            // children are read.
            foreach (XElement groupElement in XElement.Parse(xml).Elements("Group"))
            {
                Group group = new Group((string)groupElement.Attribute("Name"));

                foreach (XElement itemElement in groupElement.Elements("Item"))
                {
                    MainFunctionality functionality;

                    // Unknown names are skipped. A missing Visible counts as shown, while Visible
                    // text that is not a valid XML boolean throws on the cast.
                    if (Enum.TryParse((string)itemElement.Attribute("Functionality"), out functionality))
                    {
                        group.Items.Add(new GroupItem(functionality, (bool?)itemElement.Attribute("Visible") ?? true));
                    }
                }

                // A group is kept even when none of its items parsed.
                groups.Add(group);
            }

            return groups;
        }
    }
}
