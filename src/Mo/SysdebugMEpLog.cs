/*
 * Models a management controller log whose rn pattern "log-[type]-[id]" uses two values, Type and
 * Id, which are declared first and passed to Meta in that order. AdminState is the only writable
 * property; Capacity is a read-only string.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A log of a management controller (sysdebugMEpLog).
    /// </summary>
    public class SysdebugMEpLog : ManagedObject
    {
        public static readonly UcsPropertyMeta TypeMeta = new UcsPropertyMeta("Type", "type", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta AdminStateMeta = new UcsPropertyMeta("AdminState", "adminState", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta CapacityMeta = new UcsPropertyMeta("Capacity", "capacity", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Meta stays below the property metas because static readonly fields initialize in textual
        /// order.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("SysdebugMEpLog", "sysdebugMEpLog", "log-[type]-[id]", new string[] { "FaultInst" }, TypeMeta, IdMeta, AdminStateMeta, CapacityMeta);

        public SysdebugMEpLog()
            : base(Meta.XmlTag)
        {
        }

        public string Type
        {
            get { return GetAttribute(TypeMeta); }
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string AdminState
        {
            get { return GetAttribute(AdminStateMeta); }
            // The new value goes to SetAttribute unchanged; nothing here checks it.
            set { SetAttribute(AdminStateMeta, value); }
        }

        public string Capacity
        {
            get { return GetAttribute(CapacityMeta); }
        }
    }
}
