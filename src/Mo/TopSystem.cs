/*
 * Models the system object under the fixed rn "sys", with read-only Address, Mode and Name read
 * through GetAttribute. Meta gathers the three metas and names ComputeRackUnit as a related class.
 * MakeRn builds the rn from Meta without needing an instance.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The system of a controller (topSystem).
    /// </summary>
    public class TopSystem : ManagedObject
    {
        public static readonly UcsPropertyMeta AddressMeta = new UcsPropertyMeta("Address", "address", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ModeMeta = new UcsPropertyMeta("Mode", "mode", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("TopSystem", "topSystem", "sys", new string[] { "ComputeRackUnit" }, AddressMeta, ModeMeta, NameMeta);

        public TopSystem()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// The method is static and forwards to Meta.MakeRn with no arguments. That fits the
        /// pattern "sys", which has no placeholder to fill.
        /// </summary>
        public static string MakeRn()
        {
            return Meta.MakeRn();
        }

        public string Address
        {
            get { return GetAttribute(AddressMeta); }
        }

        public string Mode
        {
            get { return GetAttribute(ModeMeta); }
        }

        public string Name
        {
            get { return GetAttribute(NameMeta); }
        }
    }
}
