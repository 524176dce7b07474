/*
 * Wraps the firmwareRunning element as a read-only object. Three static property descriptors feed
 * one class descriptor, Meta. The constructor passes Meta's XML tag to the base class, and MakeRn
 * uses Meta's naming pattern.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// Firmware running on a component (firmwareRunning).
    /// </summary>
    public class FirmwareRunning : ManagedObject
    {
        /// <summary>
        /// Unlike its two siblings, this descriptor carries the values "boot-loader" and "system"
        /// in the middle of its three string arrays.
        /// </summary>
        public static readonly UcsPropertyMeta DeploymentMeta = new UcsPropertyMeta("Deployment", "deployment", typeof(string), UcsPropertyMeta.AccessType.ReadOnly, new string[] { }, new string[] { "boot-loader", "system" }, new string[] { });
        public static readonly UcsPropertyMeta TypeMeta = new UcsPropertyMeta("Type", "type", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VersionMeta = new UcsPropertyMeta("Version", "version", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// C# runs these static initializers in textual order, so Meta must stay below the three
        /// descriptors it takes, or it would receive nulls.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("FirmwareRunning", "firmwareRunning", "fw-[deployment]", new string[] { }, DeploymentMeta, TypeMeta, VersionMeta);

        public FirmwareRunning()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// The pattern "fw-[deployment]" has one bracketed slot, matching this method's single
        /// argument.
        /// </summary>
        public static string MakeRn(string deployment)
        {
            return Meta.MakeRn(deployment);
        }

        public string Deployment
        {
            get { return GetAttribute(DeploymentMeta); }
        }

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
