/*
 * Wraps commSnmp, the SNMP service settings. It mixes writable attributes (adminState, com2Sec,
 * community, port, sysContact, sysLocation, trapCommunity) with read-only ones (descr, name,
 * proto). Read-only attributes have only a getter, so the compiler stops callers from assigning
 * them through this class. Every accessor passes a static descriptor to GetAttribute or
 * SetAttribute, and the values live on the element. The relative name "snmp-svc" is fixed, and
 * CommSnmpUser is listed as the child class.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The SNMP service settings of a management controller (commSnmp).
    /// </summary>
    public class CommSnmp : ManagedObject
    {
        public static readonly UcsPropertyMeta AdminStateMeta = new UcsPropertyMeta("AdminState", "adminState", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta Com2SecMeta = new UcsPropertyMeta("Com2Sec", "com2Sec", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta CommunityMeta = new UcsPropertyMeta("Community", "community", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta DescrMeta = new UcsPropertyMeta("Descr", "descr", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PortMeta = new UcsPropertyMeta("Port", "port", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ProtoMeta = new UcsPropertyMeta("Proto", "proto", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SysContactMeta = new UcsPropertyMeta("SysContact", "sysContact", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SysLocationMeta = new UcsPropertyMeta("SysLocation", "sysLocation", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta TrapCommunityMeta = new UcsPropertyMeta("TrapCommunity", "trapCommunity", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// Ten descriptors are registered here in alphabetical order, and each property below has a
        /// setter exactly when its descriptor is ReadWrite.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("CommSnmp", "commSnmp", "snmp-svc", new string[] { "CommSnmpUser" }, AdminStateMeta, Com2SecMeta, CommunityMeta, DescrMeta, NameMeta, PortMeta, ProtoMeta, SysContactMeta, SysLocationMeta, TrapCommunityMeta);

        public CommSnmp()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Admin state is a plain string, and its value is not checked here.
        /// </summary>
        public string AdminState
        {
            get { return GetAttribute(AdminStateMeta); }
            set { SetAttribute(AdminStateMeta, value); }
        }

        public string Com2Sec
        {
            get { return GetAttribute(Com2SecMeta); }
            set { SetAttribute(Com2SecMeta, value); }
        }

        public string Community
        {
            get { return GetAttribute(CommunityMeta); }
            set { SetAttribute(CommunityMeta, value); }
        }

        /// <summary>
        /// Descr, Name and Proto are read-only, so each of them exposes only a getter.
        /// </summary>
        public string Descr
        {
            get { return GetAttribute(DescrMeta); }
        }

        public string Name
        {
            get { return GetAttribute(NameMeta); }
        }

        /// <summary>
        /// The port is stored as text, so a port such as the standard SNMP port 161 is set as the
        /// string "161", with no range check here.
        /// </summary>
        public string Port
        {
            get { return GetAttribute(PortMeta); }
            set { SetAttribute(PortMeta, value); }
        }

        public string Proto
        {
            get { return GetAttribute(ProtoMeta); }
        }

        public string SysContact
        {
            get { return GetAttribute(SysContactMeta); }
            set { SetAttribute(SysContactMeta, value); }
        }

        public string SysLocation
        {
            get { return GetAttribute(SysLocationMeta); }
            set { SetAttribute(SysLocationMeta, value); }
        }

        /// <summary>
        /// Trap community is a separate attribute from Community and is read and set on its own.
        /// </summary>
        public string TrapCommunity
        {
            get { return GetAttribute(TrapCommunityMeta); }
            set { SetAttribute(TrapCommunityMeta, value); }
        }
    }
}
