using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using SpExec.Common.Profiles.Delivery;

namespace SpExec.Common.Profiles
{
    /// <summary>
    /// The delivery profiles of one kind, looked up by ID. Kept as a plain XML file where the program keeps
    /// its settings (Load).
    /// </summary>
    public partial class ProfileCollection
    {
        public List<DeliveryProfileBase> Profiles = new List<DeliveryProfileBase>();

        public DeliveryProfileBase this[string sID]
        {
            get { return Profiles.Find(p => p.ID == sID); }
        }

        public bool Exists(string sID)
        {
            return this[sID] != null;
        }

        /// <summary>Reads the collection from the file; a missing file gives an empty collection.</summary>
        public static ProfileCollection Load(string sFile)
        {
            if (!File.Exists(sFile))
                return new ProfileCollection();

            using (FileStream fs = File.OpenRead(sFile))
            {
                return (ProfileCollection)new XmlSerializer(typeof(ProfileCollection)).Deserialize(fs);
            }
        }
    }
}
