/*
 * Wraps biosVfPCISlotOptionROMEnable, the BIOS tokens for PCI slots, with 27 read-write string
 * attributes. Slots 1 to 10 and the HBA slot each have a LinkSpeed and a State token, while MLOM,
 * Mezz, N1, N2 and SAS have only a State token. Every property is a pass-through: its getter calls
 * GetAttribute and its setter calls SetAttribute with the matching static descriptor, so the
 * element holds all the state. The relative name "pci-slot-option-rom" is fixed and no child
 * classes are declared; BiosSettings and BiosPlatformDefaults list this class as a child.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The BIOS tokens of the PCI slot option ROMs and link speeds (biosVfPCISlotOptionROMEnable).
    /// </summary>
    public class BiosVfPCISlotOptionROMEnable : ManagedObject
    {
        /// <summary>
        /// Slot 10 is declared before slot 1 because the names are sorted as text, where "VpSlot10"
        /// comes ahead of "VpSlot1L" since the character 0 sorts before L.
        /// </summary>
        public static readonly UcsPropertyMeta VpSlot10LinkSpeedMeta = new UcsPropertyMeta("VpSlot10LinkSpeed", "vpSlot10LinkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot10StateMeta = new UcsPropertyMeta("VpSlot10State", "vpSlot10State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot1LinkSpeedMeta = new UcsPropertyMeta("VpSlot1LinkSpeed", "vpSlot1LinkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot1StateMeta = new UcsPropertyMeta("VpSlot1State", "vpSlot1State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot2LinkSpeedMeta = new UcsPropertyMeta("VpSlot2LinkSpeed", "vpSlot2LinkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot2StateMeta = new UcsPropertyMeta("VpSlot2State", "vpSlot2State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot3LinkSpeedMeta = new UcsPropertyMeta("VpSlot3LinkSpeed", "vpSlot3LinkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot3StateMeta = new UcsPropertyMeta("VpSlot3State", "vpSlot3State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot4LinkSpeedMeta = new UcsPropertyMeta("VpSlot4LinkSpeed", "vpSlot4LinkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot4StateMeta = new UcsPropertyMeta("VpSlot4State", "vpSlot4State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot5LinkSpeedMeta = new UcsPropertyMeta("VpSlot5LinkSpeed", "vpSlot5LinkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot5StateMeta = new UcsPropertyMeta("VpSlot5State", "vpSlot5State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot6LinkSpeedMeta = new UcsPropertyMeta("VpSlot6LinkSpeed", "vpSlot6LinkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot6StateMeta = new UcsPropertyMeta("VpSlot6State", "vpSlot6State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot7LinkSpeedMeta = new UcsPropertyMeta("VpSlot7LinkSpeed", "vpSlot7LinkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot7StateMeta = new UcsPropertyMeta("VpSlot7State", "vpSlot7State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot8LinkSpeedMeta = new UcsPropertyMeta("VpSlot8LinkSpeed", "vpSlot8LinkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot8StateMeta = new UcsPropertyMeta("VpSlot8State", "vpSlot8State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot9LinkSpeedMeta = new UcsPropertyMeta("VpSlot9LinkSpeed", "vpSlot9LinkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlot9StateMeta = new UcsPropertyMeta("VpSlot9State", "vpSlot9State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlotHBALinkSpeedMeta = new UcsPropertyMeta("VpSlotHBALinkSpeed", "vpSlotHBALinkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlotHBAStateMeta = new UcsPropertyMeta("VpSlotHBAState", "vpSlotHBAState", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlotMLOMStateMeta = new UcsPropertyMeta("VpSlotMLOMState", "vpSlotMLOMState", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlotMezzStateMeta = new UcsPropertyMeta("VpSlotMezzState", "vpSlotMezzState", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlotN1StateMeta = new UcsPropertyMeta("VpSlotN1State", "vpSlotN1State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlotN2StateMeta = new UcsPropertyMeta("VpSlotN2State", "vpSlotN2State", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpSlotSASStateMeta = new UcsPropertyMeta("VpSlotSASState", "vpSlotSASState", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// The meta receives all 27 descriptors, in the same order as their declarations above.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosVfPCISlotOptionROMEnable", "biosVfPCISlotOptionROMEnable", "pci-slot-option-rom", new string[] { }, VpSlot10LinkSpeedMeta, VpSlot10StateMeta, VpSlot1LinkSpeedMeta, VpSlot1StateMeta, VpSlot2LinkSpeedMeta, VpSlot2StateMeta, VpSlot3LinkSpeedMeta, VpSlot3StateMeta, VpSlot4LinkSpeedMeta, VpSlot4StateMeta, VpSlot5LinkSpeedMeta, VpSlot5StateMeta, VpSlot6LinkSpeedMeta, VpSlot6StateMeta, VpSlot7LinkSpeedMeta, VpSlot7StateMeta, VpSlot8LinkSpeedMeta, VpSlot8StateMeta, VpSlot9LinkSpeedMeta, VpSlot9StateMeta, VpSlotHBALinkSpeedMeta, VpSlotHBAStateMeta, VpSlotMLOMStateMeta, VpSlotMezzStateMeta, VpSlotN1StateMeta, VpSlotN2StateMeta, VpSlotSASStateMeta);

        public BiosVfPCISlotOptionROMEnable()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Link speed is a plain string; no speed value is checked or converted here.
        /// </summary>
        public string VpSlot10LinkSpeed
        {
            get { return GetAttribute(VpSlot10LinkSpeedMeta); }
            set { SetAttribute(VpSlot10LinkSpeedMeta, value); }
        }

        /// <summary>
        /// The state setter writes the given string straight to the vpSlot10State attribute.
        /// </summary>
        public string VpSlot10State
        {
            get { return GetAttribute(VpSlot10StateMeta); }
            set { SetAttribute(VpSlot10StateMeta, value); }
        }

        /// <summary>
        /// Slot 1 follows slot 10 in this file only because of the sorted declaration order.
        /// </summary>
        public string VpSlot1LinkSpeed
        {
            get { return GetAttribute(VpSlot1LinkSpeedMeta); }
            set { SetAttribute(VpSlot1LinkSpeedMeta, value); }
        }

        /// <summary>
        /// A slot's State and LinkSpeed are separate attributes, so setting one leaves the other
        /// unchanged on this object.
        /// </summary>
        public string VpSlot1State
        {
            get { return GetAttribute(VpSlot1StateMeta); }
            set { SetAttribute(VpSlot1StateMeta, value); }
        }

        /// <summary>
        /// The slot 2 pair uses its own descriptors; a value written to slot 2 never reaches
        /// another slot's attribute.
        /// </summary>
        public string VpSlot2LinkSpeed
        {
            get { return GetAttribute(VpSlot2LinkSpeedMeta); }
            set { SetAttribute(VpSlot2LinkSpeedMeta, value); }
        }

        /// <summary>
        /// The getter returns whatever GetAttribute yields for vpSlot2State; this class keeps no
        /// cached copy.
        /// </summary>
        public string VpSlot2State
        {
            get { return GetAttribute(VpSlot2StateMeta); }
            set { SetAttribute(VpSlot2StateMeta, value); }
        }

        /// <summary>
        /// Slot 3 follows the same rule as every numbered slot: one LinkSpeed and one State token,
        /// both writable.
        /// </summary>
        public string VpSlot3LinkSpeed
        {
            get { return GetAttribute(VpSlot3LinkSpeedMeta); }
            set { SetAttribute(VpSlot3LinkSpeedMeta, value); }
        }

        public string VpSlot3State
        {
            get { return GetAttribute(VpSlot3StateMeta); }
            set { SetAttribute(VpSlot3StateMeta, value); }
        }

        /// <summary>
        /// The slot 4 pair uses the attribute names vpSlot4LinkSpeed and vpSlot4State, taken from
        /// each descriptor's second argument.
        /// </summary>
        public string VpSlot4LinkSpeed
        {
            get { return GetAttribute(VpSlot4LinkSpeedMeta); }
            set { SetAttribute(VpSlot4LinkSpeedMeta, value); }
        }

        public string VpSlot4State
        {
            get { return GetAttribute(VpSlot4StateMeta); }
            set { SetAttribute(VpSlot4StateMeta, value); }
        }

        /// <summary>
        /// Slot 5's link speed, like all the others, is passed as text to SetAttribute without any
        /// range check.
        /// </summary>
        public string VpSlot5LinkSpeed
        {
            get { return GetAttribute(VpSlot5LinkSpeedMeta); }
            set { SetAttribute(VpSlot5LinkSpeedMeta, value); }
        }

        public string VpSlot5State
        {
            get { return GetAttribute(VpSlot5StateMeta); }
            set { SetAttribute(VpSlot5StateMeta, value); }
        }

        /// <summary>
        /// Slots 6 to 9 repeat the same pair of accessors, each bound to its own numbered
        /// descriptor.
        /// </summary>
        public string VpSlot6LinkSpeed
        {
            get { return GetAttribute(VpSlot6LinkSpeedMeta); }
            set { SetAttribute(VpSlot6LinkSpeedMeta, value); }
        }

        public string VpSlot6State
        {
            get { return GetAttribute(VpSlot6StateMeta); }
            set { SetAttribute(VpSlot6StateMeta, value); }
        }

        public string VpSlot7LinkSpeed
        {
            get { return GetAttribute(VpSlot7LinkSpeedMeta); }
            set { SetAttribute(VpSlot7LinkSpeedMeta, value); }
        }

        /// <summary>
        /// Any string, including one the BIOS might reject, is accepted here for slot 7's state.
        /// </summary>
        public string VpSlot7State
        {
            get { return GetAttribute(VpSlot7StateMeta); }
            set { SetAttribute(VpSlot7StateMeta, value); }
        }

        public string VpSlot8LinkSpeed
        {
            get { return GetAttribute(VpSlot8LinkSpeedMeta); }
            set { SetAttribute(VpSlot8LinkSpeedMeta, value); }
        }

        public string VpSlot8State
        {
            get { return GetAttribute(VpSlot8StateMeta); }
            set { SetAttribute(VpSlot8StateMeta, value); }
        }

        /// <summary>
        /// Slot 9 is the last numbered pair in the sorted order, right before the named slots.
        /// </summary>
        public string VpSlot9LinkSpeed
        {
            get { return GetAttribute(VpSlot9LinkSpeedMeta); }
            set { SetAttribute(VpSlot9LinkSpeedMeta, value); }
        }

        public string VpSlot9State
        {
            get { return GetAttribute(VpSlot9StateMeta); }
            set { SetAttribute(VpSlot9StateMeta, value); }
        }

        /// <summary>
        /// HBA is the only named slot with a link speed token, in the same way as the numbered
        /// slots.
        /// </summary>
        public string VpSlotHBALinkSpeed
        {
            get { return GetAttribute(VpSlotHBALinkSpeedMeta); }
            set { SetAttribute(VpSlotHBALinkSpeedMeta, value); }
        }

        public string VpSlotHBAState
        {
            get { return GetAttribute(VpSlotHBAStateMeta); }
            set { SetAttribute(VpSlotHBAStateMeta, value); }
        }

        /// <summary>
        /// MLOM, Mezz, N1, N2 and SAS have only a State token, so no link speed property exists for
        /// them here.
        /// </summary>
        public string VpSlotMLOMState
        {
            get { return GetAttribute(VpSlotMLOMStateMeta); }
            set { SetAttribute(VpSlotMLOMStateMeta, value); }
        }

        /// <summary>
        /// The mezzanine slot's state is read and written through VpSlotMezzStateMeta alone.
        /// </summary>
        public string VpSlotMezzState
        {
            get { return GetAttribute(VpSlotMezzStateMeta); }
            set { SetAttribute(VpSlotMezzStateMeta, value); }
        }

        /// <summary>
        /// N1 and N2 are separate attributes, each with its own descriptor and accessor pair.
        /// </summary>
        public string VpSlotN1State
        {
            get { return GetAttribute(VpSlotN1StateMeta); }
            set { SetAttribute(VpSlotN1StateMeta, value); }
        }

        public string VpSlotN2State
        {
            get { return GetAttribute(VpSlotN2StateMeta); }
            set { SetAttribute(VpSlotN2StateMeta, value); }
        }

        /// <summary>
        /// SAS is the last of the 27 properties, matching its last place in the meta's list.
        /// </summary>
        public string VpSlotSASState
        {
            get { return GetAttribute(VpSlotSASStateMeta); }
            set { SetAttribute(VpSlotSASStateMeta, value); }
        }
    }
}
