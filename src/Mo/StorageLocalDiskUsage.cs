/*
 * Exposes six read-only string attributes through getters on GetAttribute, with no setters. Meta's
 * pattern "pd-[physicalDrive]" holds the XML name of PhysicalDriveMeta, which is passed first,
 * followed by the other metas in alphabetical order. The constructor passes Meta.XmlTag to
 * ManagedObject.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The part of a physical disk that a virtual drive uses (storageLocalDiskUsage).
    /// </summary>
    public class StorageLocalDiskUsage : ManagedObject
    {
        public static readonly UcsPropertyMeta PhysicalDriveMeta = new UcsPropertyMeta("PhysicalDrive", "physicalDrive", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// NumberOfBlocks and StartingBlock arrive as text. If both parse as numbers, the last
        /// block is the start plus the count minus one, for example 2048 and 100 give 2147.
        /// </summary>
        public static readonly UcsPropertyMeta NumberOfBlocksMeta = new UcsPropertyMeta("NumberOfBlocks", "numberOfBlocks", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SpanMeta = new UcsPropertyMeta("Span", "span", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta StartingBlockMeta = new UcsPropertyMeta("StartingBlock", "startingBlock", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta StateMeta = new UcsPropertyMeta("State", "state", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VirtualDriveMeta = new UcsPropertyMeta("VirtualDrive", "virtualDrive", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// This pattern shares the "pd-" prefix with StorageLocalDisk but is keyed on physicalDrive
        /// rather than id.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageLocalDiskUsage", "storageLocalDiskUsage", "pd-[physicalDrive]", new string[] { }, PhysicalDriveMeta, NumberOfBlocksMeta, SpanMeta, StartingBlockMeta, StateMeta, VirtualDriveMeta);

        public StorageLocalDiskUsage()
            : base(Meta.XmlTag)
        {
        }

        public string PhysicalDrive
        {
            get { return GetAttribute(PhysicalDriveMeta); }
        }

        public string NumberOfBlocks
        {
            get { return GetAttribute(NumberOfBlocksMeta); }
        }

        public string Span
        {
            get { return GetAttribute(SpanMeta); }
        }

        public string StartingBlock
        {
            get { return GetAttribute(StartingBlockMeta); }
        }

        public string State
        {
            get { return GetAttribute(StateMeta); }
        }

        public string VirtualDrive
        {
            get { return GetAttribute(VirtualDriveMeta); }
        }
    }
}
