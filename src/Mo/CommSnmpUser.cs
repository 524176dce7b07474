/*
 * Wraps commSnmpUser, one SNMPv3 user under CommSnmp. Its relative name comes from the pattern
 * "snmpv3-user-[id]", which brackets the id attribute. Id is the only read-only attribute; name,
 * auth, privacy, both passwords, securityLevel and adminAction are all writable. Each accessor
 * passes its static descriptor to GetAttribute or SetAttribute, so the element's attributes hold
 * all the state. The password getters return whatever string the element holds.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// An SNMPv3 user of the SNMP service (commSnmpUser).
    /// </summary>
    public class CommSnmpUser : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta AdminActionMeta = new UcsPropertyMeta("AdminAction", "adminAction", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta AuthMeta = new UcsPropertyMeta("Auth", "auth", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta AuthPwdMeta = new UcsPropertyMeta("AuthPwd", "authPwd", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PrivacyMeta = new UcsPropertyMeta("Privacy", "privacy", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PrivacyPwdMeta = new UcsPropertyMeta("PrivacyPwd", "privacyPwd", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SecurityLevelMeta = new UcsPropertyMeta("SecurityLevel", "securityLevel", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// IdMeta is listed first, ahead of the alphabetical rest, and it is the attribute
        /// bracketed in the relative-name pattern.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("CommSnmpUser", "commSnmpUser", "snmpv3-user-[id]", new string[] { }, IdMeta, AdminActionMeta, AuthMeta, AuthPwdMeta, NameMeta, PrivacyMeta, PrivacyPwdMeta, SecurityLevelMeta);

        public CommSnmpUser()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Id has no setter, so the user's key cannot be changed through this wrapper.
        /// </summary>
        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        /// <summary>
        /// AdminAction is an ordinary writable string here, and its value is not checked in this
        /// class.
        /// </summary>
        public string AdminAction
        {
            get { return GetAttribute(AdminActionMeta); }
            set { SetAttribute(AdminActionMeta, value); }
        }

        public string Auth
        {
            get { return GetAttribute(AuthMeta); }
            set { SetAttribute(AuthMeta, value); }
        }

        public string AuthPwd
        {
            get { return GetAttribute(AuthPwdMeta); }
            set { SetAttribute(AuthPwdMeta, value); }
        }

        /// <summary>
        /// Unlike CommSnmp.Name, the user name here is writable.
        /// </summary>
        public string Name
        {
            get { return GetAttribute(NameMeta); }
            set { SetAttribute(NameMeta, value); }
        }

        public string Privacy
        {
            get { return GetAttribute(PrivacyMeta); }
            set { SetAttribute(PrivacyMeta, value); }
        }

        public string PrivacyPwd
        {
            get { return GetAttribute(PrivacyPwdMeta); }
            set { SetAttribute(PrivacyPwdMeta, value); }
        }

        /// <summary>
        /// Security level is set independently of Auth and Privacy, and no consistency between them
        /// is enforced here.
        /// </summary>
        public string SecurityLevel
        {
            get { return GetAttribute(SecurityLevelMeta); }
            set { SetAttribute(SecurityLevelMeta, value); }
        }
    }
}
