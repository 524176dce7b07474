/*
 * Wraps biosBootMode, which carries a single read-only attribute, actualBootMode. Its relative
 * name is the fixed "boot-mode", with no bracketed part, and it declares no child classes.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The boot mode the BIOS runs in (biosBootMode).
    /// </summary>
    public class BiosBootMode : ManagedObject
    {
        public static readonly UcsPropertyMeta ActualBootModeMeta = new UcsPropertyMeta("ActualBootMode", "actualBootMode", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosBootMode", "biosBootMode", "boot-mode", new string[] { }, ActualBootModeMeta);

        public BiosBootMode()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Reports the mode as the raw string stored on the element.
        /// </summary>
        public string ActualBootMode
        {
            get { return GetAttribute(ActualBootModeMeta); }
        }
    }
}
