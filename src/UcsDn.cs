using System.Management.Automation;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>Wraps a string DN to:
    /// - allow comparisons between dn types
    /// - provide dn validation
    /// - avoid parsing into context (ManagedObject or ImcHandle)
    /// - encapsulate typed results.</summary>
    public class UcsDn
    {
        private ImcHandle handle;
        private string ucs;
        private string dn;

        public string Ucs { get { return ucs; } }
        public string Dn { get { return dn; } }

        /// <summary>
        /// UcsDn Constructor.        
        /// </summary>
        /// <param name="ucs">Ucs URL</param>
        /// <param name="dn">distinguished name</param>
        public UcsDn(string ucs, string dn)
        {
            // Built from a plain string, there is no connection handle, so GetHandle returns null.
            handle = null;
            this.ucs = ucs;
            this.dn = dn;
        }

        /// <summary>
        /// UcsDn Constructor.        
        /// </summary>
        /// <param name="handle">ImcHandle pointing Ucs</param>
        /// <param name="dn">distinguished name</param>
        public UcsDn(ImcHandle handle, string dn)
        {
            this.handle = handle;
            // Ucs is taken from the handle, so a null handle throws here.
            this.ucs = handle.Imc;
            this.dn = dn;            
        }

        public override string ToString()
        {
            // Example: server "host" and dn "sys/rack-unit-1" give "host//sys/rack-unit-1".
            return string.Format("{0}//{1}", ucs, dn);
        }

        public ImcHandle GetHandle()
        {
            return handle;
        }
    }
}
