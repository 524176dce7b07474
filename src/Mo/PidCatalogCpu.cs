/*
 * Gives typed, read-only access to one processor entry in the product id catalog. Eight string
 * metas are declared, then bundled into Meta in the same order with the rn pattern "pid-cpu-[id]"
 * and no child classes. The constructor gives the ManagedObject base the XML tag from Meta. Every
 * property is a getter that passes its own meta to GetAttribute.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A processor in the product id catalog (pidCatalogCpu).
    /// </summary>
    public class PidCatalogCpu : ManagedObject
    {
        /// <summary>
        /// Every meta here is ReadOnly and typed string, so speed, state and signature all come
        /// back as text for the caller to parse.
        /// </summary>
        public static readonly UcsPropertyMeta CurrentspeedMeta = new UcsPropertyMeta("Currentspeed", "currentspeed", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Id's XML name matches the bracketed token in the rn pattern below.
        /// </summary>
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OperStateMeta = new UcsPropertyMeta("OperState", "operState", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PidMeta = new UcsPropertyMeta("Pid", "pid", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SignatureMeta = new UcsPropertyMeta("Signature", "signature", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Socketdesignation keeps the all-lower XML name socketdesignation. ProcessorUnit declares
        /// SocketDesignation with XML name socketDesignation, so the two cannot be matched by
        /// attribute name.
        /// </summary>
        public static readonly UcsPropertyMeta SocketdesignationMeta = new UcsPropertyMeta("Socketdesignation", "socketdesignation", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Must follow the eight metas it lists, since static initializers run in textual order and
        /// an earlier position would pass nulls.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PidCatalogCpu", "pidCatalogCpu", "pid-cpu-[id]", new string[] { }, CurrentspeedMeta, DescriptionMeta, IdMeta, ModelMeta, OperStateMeta, PidMeta, SignatureMeta, SocketdesignationMeta);

        public PidCatalogCpu()
            : base(Meta.XmlTag)
        {
        }

        public string Currentspeed
        {
            get { return GetAttribute(CurrentspeedMeta); }
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string Model
        {
            get { return GetAttribute(ModelMeta); }
        }

        public string OperState
        {
            get { return GetAttribute(OperStateMeta); }
        }

        public string Pid
        {
            get { return GetAttribute(PidMeta); }
        }

        public string Signature
        {
            get { return GetAttribute(SignatureMeta); }
        }

        public string Socketdesignation
        {
            get { return GetAttribute(SocketdesignationMeta); }
        }
    }
}
