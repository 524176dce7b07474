/*
 * Builds a one-object status summary of a server from six ConfigResolveDn queries sent in a fixed
 * order to known Dns. They cover the top system, the management controller, its running firmware,
 * the BIOS boot-loader firmware, the rack unit and the management interface. ImcStatus is a flat
 * set of strings filled field by field from those responses. Every path below the top system goes
 * through rack unit '1', so only that unit is described. The first failing query reports its error
 * through cb and ends the task without writing a partial status; otherwise the finished object is
 * written once.
 */
using System;
using System.Management.Automation;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// Every field is a string copied from a managed object property; a field stays null when its
    /// query returned no matching child.
    /// </summary>
    public class ImcStatus
    {
        public string BiosVersion { get; set; }
        public string DhcpEnable { get; set; }
        public string DnsAlternate { get; set; }
        public string DnsPreferred { get; set; }
        public string DnsUsingDhcp { get; set; }
        public string ExtGateway { get; set; }
        public string ExtIp { get; set; }
        public string ExtMask { get; set; }
        public string FirmwareVersion { get; set; }
        public string MacAddress { get; set; }
        public string Mode { get; set; }
        public string Model { get; set; }
        public string Name { get; set; }
        public string ProductName { get; set; }
        public string Serial { get; set; }
        public string UserLabel { get; set; }
        public string Vendor { get; set; }
        public string VirtualIpv4Address { get; set; }        
    }
    [Cmdlet(VerbsCommon.Get, "ImcStatus")]
    [OutputType(typeof(ImcStatus), typeof(ManagedObject))]
    public class GetImcStatus : UcsRConnCmdlet
    {
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcStatus";

        /// <summary>
        /// Carries no parameters; only the parameter set name is filled in.
        /// </summary>
        protected class GetImcStatusArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
        }

        public GetImcStatus()
        {

        }

        protected override UcsRConnCmdlet.UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return (UcsRTaskType.SpecificTask);
        }

        /// <summary>
        /// Each query asks for one Dn with hierarchy off and reads the matching children of
        /// OutConfig; if several children of that type come back, the last one's values win.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask job, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            ImcStatus imcStatus = new ImcStatus();

            ConfigResolveDn outCfgResolveDn;

            // The top system Dn alone supplies the address, name and mode.
            outCfgResolveDn = MethodFactory.ConfigResolveDn(hUcs, Utils.MakeDn(TopSystem.MakeRn()), "false", cb.DumpXml);

            if (outCfgResolveDn.ErrorCode == 0)
            {
                foreach (TopSystem topSystem in outCfgResolveDn.OutConfig.GetChild<TopSystem>())
                {
                    imcStatus.VirtualIpv4Address = topSystem.Address;
                    imcStatus.Name = topSystem.Name;
                    imcStatus.Mode = topSystem.Mode;

                }
            }
            else
            {
                cb.WriteUcsErrorMethod(job, hUcs, outCfgResolveDn);
                return;
            }

            // Dn built from the top system, rack unit '1' and management controller segments; it
            // supplies model, serial and vendor.
            outCfgResolveDn = MethodFactory.ConfigResolveDn(hUcs, Utils.MakeDn(TopSystem.MakeRn(), ComputeRackUnit.MakeRn("1"), MgmtController.MakeRn()), "false", cb.DumpXml);

            if (outCfgResolveDn.ErrorCode == 0)
            {
                foreach (MgmtController mgmtController in outCfgResolveDn.OutConfig.GetChild<MgmtController>())
                {
                    imcStatus.Model = mgmtController.Model;
                    imcStatus.Serial = mgmtController.Serial;
                    imcStatus.Vendor = mgmtController.Vendor;

                }
            }
            else
            {
                cb.WriteUcsErrorMethod(job, hUcs, outCfgResolveDn);
                return;
            }

            // FirmwareRunning with Rn argument 'system' under the controller gives the controller
            // firmware version, while the 'boot-loader' entry under the BIOS unit below gives the
            // BIOS version.
            outCfgResolveDn = MethodFactory.ConfigResolveDn(hUcs, Utils.MakeDn(TopSystem.MakeRn(), ComputeRackUnit.MakeRn("1"), MgmtController.MakeRn(), FirmwareRunning.MakeRn("system")), "false", cb.DumpXml);

            if (outCfgResolveDn.ErrorCode == 0)
            {
                foreach (FirmwareRunning firmwareRunning in outCfgResolveDn.OutConfig.GetChild<FirmwareRunning>())
                {
                    imcStatus.FirmwareVersion = firmwareRunning.Version;
                }
            }
            else
            {
                cb.WriteUcsErrorMethod(job, hUcs, outCfgResolveDn);
                return;
            }

            outCfgResolveDn = MethodFactory.ConfigResolveDn(hUcs, Utils.MakeDn(TopSystem.MakeRn(), ComputeRackUnit.MakeRn("1"), BiosUnit.MakeRn(), FirmwareRunning.MakeRn("boot-loader")), "false", cb.DumpXml);

            if (outCfgResolveDn.ErrorCode == 0)
            {
                foreach (FirmwareRunning firmwareRunning in outCfgResolveDn.OutConfig.GetChild<FirmwareRunning>())
                {
                    imcStatus.BiosVersion = firmwareRunning.Version;

                }
            }
            else
            {
                cb.WriteUcsErrorMethod(job, hUcs, outCfgResolveDn);
                return;
            }

            // The rack unit's own record supplies its name as ProductName and its user label.
            outCfgResolveDn = MethodFactory.ConfigResolveDn(hUcs, Utils.MakeDn(TopSystem.MakeRn(), ComputeRackUnit.MakeRn("1")), "false", cb.DumpXml);

            if (outCfgResolveDn.ErrorCode == 0)
            {
                foreach (ComputeRackUnit computeRackUnit in outCfgResolveDn.OutConfig.GetChild<ComputeRackUnit>())
                {
                    imcStatus.ProductName = computeRackUnit.Name;
                    imcStatus.UserLabel = computeRackUnit.UsrLbl;
                }
            }
            else
            {
                cb.WriteUcsErrorMethod(job, hUcs, outCfgResolveDn);
                return;
            }

            // The management interface record supplies the MAC, the external address settings and
            // the DHCP and DNS flags.
            outCfgResolveDn = MethodFactory.ConfigResolveDn(hUcs, Utils.MakeDn(TopSystem.MakeRn(), ComputeRackUnit.MakeRn("1"), MgmtController.MakeRn(), MgmtIf.MakeRn()), "false", cb.DumpXml);

            if (outCfgResolveDn.ErrorCode == 0)
            {
                foreach (MgmtIf mgmtIf in outCfgResolveDn.OutConfig.GetChild<MgmtIf>())
                {
                    imcStatus.MacAddress = mgmtIf.Mac;
                    imcStatus.ExtIp = mgmtIf.ExtIp;
                    imcStatus.ExtGateway = mgmtIf.ExtGw;
                    imcStatus.ExtMask = mgmtIf.ExtMask;
                    imcStatus.DhcpEnable = mgmtIf.DhcpEnable;
                    imcStatus.DnsAlternate = mgmtIf.DnsAlternate;
                    imcStatus.DnsPreferred = mgmtIf.DnsPreferred;
                    imcStatus.DnsUsingDhcp = mgmtIf.DnsUsingDhcp;
                }
            }
            else
            {
                cb.WriteUcsErrorMethod(job, hUcs, outCfgResolveDn);
                return;
            }


            // Reached only when all six queries succeeded.
            cb.WriteUcsObject(job, imcStatus, true);

        }

        protected override UcsRConnCmdlet.UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcStatusArgs getImcStatusArgs = new GetImcStatusArgs();
            getImcStatusArgs.ParameterSetName = ParameterSetName;
            return (getImcStatusArgs);
        }

        /// <summary>
        /// No input carries a handle, so none is deduced here.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            return (null);
        }

        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

    }

}
