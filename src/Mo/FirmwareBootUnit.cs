/*
 * Models a boot unit with four settable attributes (AdminState, IgnoreCompCheck, Image,
 * ResetOnActivate), written through SetAttribute, and four read-only ones (Description, OperState,
 * Type, Version). Meta names each unit with the pattern "bootunit-[type]", so the read-only Type
 * enters the name, and it lists no further classes. FirmwareBootDefinition's Meta lists this class
 * by name.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A firmware image a component boots, and its activation (firmwareBootUnit).
    /// </summary>
    public class FirmwareBootUnit : ManagedObject
    {
        /// <summary>
        /// Setters exist exactly for the four metas declared ReadWrite. Keeping each property's
        /// setter in step with its meta's access type keeps the two descriptions of the attribute
        /// consistent.
        /// </summary>
        public static readonly UcsPropertyMeta AdminStateMeta = new UcsPropertyMeta("AdminState", "adminState", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta IgnoreCompCheckMeta = new UcsPropertyMeta("IgnoreCompCheck", "ignoreCompCheck", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ImageMeta = new UcsPropertyMeta("Image", "image", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta OperStateMeta = new UcsPropertyMeta("OperState", "operState", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ResetOnActivateMeta = new UcsPropertyMeta("ResetOnActivate", "resetOnActivate", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta TypeMeta = new UcsPropertyMeta("Type", "type", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VersionMeta = new UcsPropertyMeta("Version", "version", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("FirmwareBootUnit", "firmwareBootUnit", "bootunit-[type]", new string[] { }, AdminStateMeta, DescriptionMeta, IgnoreCompCheckMeta, ImageMeta, OperStateMeta, ResetOnActivateMeta, TypeMeta, VersionMeta);

        public FirmwareBootUnit()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// AdminState, Image and the other settable values are plain strings passed straight to
        /// SetAttribute. This class checks no value and enforces no order between setting Image and
        /// AdminState.
        /// </summary>
        public string AdminState
        {
            get { return GetAttribute(AdminStateMeta); }
            set { SetAttribute(AdminStateMeta, value); }
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }

        public string IgnoreCompCheck
        {
            get { return GetAttribute(IgnoreCompCheckMeta); }
            set { SetAttribute(IgnoreCompCheckMeta, value); }
        }

        public string Image
        {
            get { return GetAttribute(ImageMeta); }
            set { SetAttribute(ImageMeta, value); }
        }

        public string OperState
        {
            get { return GetAttribute(OperStateMeta); }
        }

        public string ResetOnActivate
        {
            get { return GetAttribute(ResetOnActivateMeta); }
            set { SetAttribute(ResetOnActivateMeta, value); }
        }

        /// <summary>
        /// Type has no setter even though it appears in the name pattern, so a unit's name cannot
        /// be changed through this class.
        /// </summary>
        public string Type
        {
            get { return GetAttribute(TypeMeta); }
        }

        public string Version
        {
            get { return GetAttribute(VersionMeta); }
        }
    }
}
