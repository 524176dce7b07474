/*
 * Wraps biosVfConsoleRedirection, a set of seven console redirection tokens that are all readable
 * and writable. Each property is a pass-through: the getter calls GetAttribute and the setter
 * calls SetAttribute with the matching static descriptor, so the element's attributes hold all the
 * state. Values are plain strings with no checks here, and the fixed relative name
 * "console-redirection" has no bracketed key. BiosSettings and BiosPlatformDefaults both list this
 * class as a child.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The BIOS console redirection tokens (biosVfConsoleRedirection).
    /// </summary>
    public class BiosVfConsoleRedirection : ManagedObject
    {
        public static readonly UcsPropertyMeta VpBaudRateMeta = new UcsPropertyMeta("VpBaudRate", "vpBaudRate", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpConsoleRedirectionMeta = new UcsPropertyMeta("VpConsoleRedirection", "vpConsoleRedirection", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpFlowControlMeta = new UcsPropertyMeta("VpFlowControl", "vpFlowControl", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpLegacyOSRedirectionMeta = new UcsPropertyMeta("VpLegacyOSRedirection", "vpLegacyOSRedirection", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpPuttyKeyPadMeta = new UcsPropertyMeta("VpPuttyKeyPad", "vpPuttyKeyPad", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpRedirectionAfterPOSTMeta = new UcsPropertyMeta("VpRedirectionAfterPOST", "vpRedirectionAfterPOST", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpTerminalTypeMeta = new UcsPropertyMeta("VpTerminalType", "vpTerminalType", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// All seven descriptors are registered here in alphabetical order, and each is ReadWrite,
        /// unlike those of the read-only boot-order classes.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosVfConsoleRedirection", "biosVfConsoleRedirection", "console-redirection", new string[] { }, VpBaudRateMeta, VpConsoleRedirectionMeta, VpFlowControlMeta, VpLegacyOSRedirectionMeta, VpPuttyKeyPadMeta, VpRedirectionAfterPOSTMeta, VpTerminalTypeMeta);

        public BiosVfConsoleRedirection()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// The baud rate is held as text, so a numeric rate is passed as a string, not as an int.
        /// </summary>
        public string VpBaudRate
        {
            get { return GetAttribute(VpBaudRateMeta); }
            // No validation happens here; whatever string is given goes straight to SetAttribute.
            set { SetAttribute(VpBaudRateMeta, value); }
        }

        public string VpConsoleRedirection
        {
            get { return GetAttribute(VpConsoleRedirectionMeta); }
            set { SetAttribute(VpConsoleRedirectionMeta, value); }
        }

        public string VpFlowControl
        {
            get { return GetAttribute(VpFlowControlMeta); }
            set { SetAttribute(VpFlowControlMeta, value); }
        }

        /// <summary>
        /// Legacy OS redirection is a separate attribute from VpConsoleRedirection and is read and
        /// set on its own.
        /// </summary>
        public string VpLegacyOSRedirection
        {
            get { return GetAttribute(VpLegacyOSRedirectionMeta); }
            set { SetAttribute(VpLegacyOSRedirectionMeta, value); }
        }

        public string VpPuttyKeyPad
        {
            get { return GetAttribute(VpPuttyKeyPadMeta); }
            set { SetAttribute(VpPuttyKeyPadMeta, value); }
        }

        public string VpRedirectionAfterPOST
        {
            get { return GetAttribute(VpRedirectionAfterPOSTMeta); }
            set { SetAttribute(VpRedirectionAfterPOSTMeta, value); }
        }

        /// <summary>
        /// Terminal type follows the same get and set pattern; this class enforces no relation
        /// between any of these tokens.
        /// </summary>
        public string VpTerminalType
        {
            get { return GetAttribute(VpTerminalTypeMeta); }
            set { SetAttribute(VpTerminalTypeMeta, value); }
        }
    }
}
