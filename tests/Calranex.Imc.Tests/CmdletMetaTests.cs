/*
 * Drives the Imc cmdlets through PowerShell scripts run by the shared ControllerFixture and checks
 * their text output, errors and verbose records. Get-ImcCmdletMeta is checked for lookups by class
 * id, noun, XML tag and piped object, for its -Tree rendering and for unknown names.
 * ConvertTo-ImcCmdlet is checked for the scripts it generates: ordering, transactions, escaping,
 * Add versus Set, and writing to a file. Every script is prefixed with fixture.Connect, so a
 * session exists before the tested commands run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Calranex.Imc;
using Xunit;

namespace Calranex.Imc.Tests
{
    /// <summary>
    /// One test mutates static Meta data, so these tests rely on the xUnit collection not running
    /// its members in parallel.
    /// </summary>
    [Collection("controller")]
    public class CmdletMetaTests
    {
        /// <summary>
        /// PowerShell filter prepended to every meta script, so each meta object prints as one
        /// line: class id, noun, verb, then the two class id lists joined with commas; an empty
        /// list leaves two spaces in a row.
        /// </summary>
        private const string Show = "filter Show { $_.ClassId + ' ' + $_.Noun + ' ' + $_.Verb + ' ' + ($_.PipelineClassId -join ',') + ' ' + ($_.LimitScopePipelineClassId -join ',') }\n";
        /// <summary>
        /// Expected tree for CommSnmp after output lines are joined with "|"; each deeper level is
        /// indented three more characters.
        /// </summary>
        private const string SnmpTree = "|MgmtController (ImcMgmtController) (Get)|  |-CommSnmp (ImcSnmp) (Get)|     |-CommSnmpUser (ImcSnmpUser) (Get)";

        private ControllerFixture fixture;

        public CmdletMetaTests(ControllerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// A null error means the script must report no errors; otherwise exactly that one message
        /// is expected and the output is empty.
        /// </summary>
        [Theory]
        [InlineData("Get-ImcCmdletMeta | ForEach-Object { $_.ClassId }", "*", null)]
        [InlineData("Get-ImcCmdletMeta -ClassId equipmentfan | Show", "EquipmentFan ImcFan Get EquipmentFanModule ", null)]
        [InlineData("Get-ImcCmdletMeta -Noun Fan | Show", "EquipmentFan ImcFan Get EquipmentFanModule ", null)]
        [InlineData("Get-ImcCmdletMeta -Noun ImcMgmtController | Show", "MgmtController ImcMgmtController Get AdaptorUnit,ComputeRackUnit ComputeRackUnit", null)]
        [InlineData("Get-ImcCmdletMeta -XmlTag mgmtIf | Show", "MgmtIf ImcMgmtIf None  ", null)]
        [InlineData("Get-ImcManagedObject -Dn sys/rack-unit-1/mgmt/snmp-svc | Get-ImcCmdletMeta | Show", "CommSnmp ImcSnmp Get  ", null)]
        [InlineData("Get-ImcCmdletMeta -ClassId EquipmentFan -Tree", "|EquipmentFanModule (ImcFanModule) (Get)|  |-EquipmentFan (ImcFan) (Get)|     |-FaultInst (ImcFault) (Get)", null)]
        [InlineData("Get-ImcCmdletMeta -Noun snmp -Tree", SnmpTree, null)]
        [InlineData("Get-ImcCmdletMeta -XmlTag mgmtIf -Tree", "|MgmtController (ImcMgmtController) (Get)|  |-MgmtIf (ImcMgmtIf) (None)|     |-IpBlocking (ImcIpBlocking) (Get)", null)]
        [InlineData("Get-ImcManagedObject -Dn sys/rack-unit-1/mgmt/snmp-svc | Get-ImcCmdletMeta -Tree", SnmpTree, null)]
        [InlineData("$ids = [Calranex.Imc.CommSnmp]::Meta.ChildClassId\ntry { $ids[0] = 'CommSnmp'; Get-ImcCmdletMeta -ClassId CommSnmp -Tree } finally { $ids[0] = 'CommSnmpUser' }",
            "|CommSnmp (ImcSnmp) (Get)||MgmtController (ImcMgmtController) (Get)|  |-CommSnmp (ImcSnmp) (Get)|     |-CommSnmp (ImcSnmp) (Get) ...", null)]
        [InlineData("Get-ImcCmdletMeta -ClassId NoSuch -Tree", "", "ClassId NoSuch unknown.")]
        [InlineData("Get-ImcCmdletMeta -Noun NoSuch", "", "Noun ImcNoSuch unknown.")]
        [InlineData("Get-ImcCmdletMeta -XmlTag noSuch", "", "XmlTag noSuch unknown.")]
        public void GetImcCmdletMeta(string script, string expected, string error)
        {
            // Show must be defined before the script, because the script pipes into it.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + Show + script);
            // Multi-line tree output becomes "|"-separated, so "\r\n" is normalised first to avoid
            // leaving stray carriage returns.
            string output = String.Join("|", result.Objects.Select(o => o.ToString().Replace("\r\n", "\n").Replace("\n", "|")));
            // "*" stands for the full list, built from reflection because it changes with the set
            // of generated classes.
            if (expected == "*")
            {
                // Only ManagedObject subclasses exposing a public static Meta field count; ordinal
                // sorting must match the cmdlet's order exactly.
                IEnumerable<string> classes = typeof(ManagedObject).Assembly.GetTypes()
                    .Where(t => t.IsSubclassOf(typeof(ManagedObject)) && t.GetField("Meta", BindingFlags.Public | BindingFlags.Static) != null)
                    .Select(t => t.Name).OrderBy(n => n, StringComparer.Ordinal);
                // Guards against the reflection query silently returning an empty or wrong set.
                Assert.Contains("TopRoot", classes);
                expected = String.Join("|", classes);
            }
            Assert.Equal(expected, output);
            Assert.Equal(error == null ? new string[] { } : new string[] { error }, result.Errors.ToArray());
        }

        [Fact]
        public void ConvertToImcCmdletWritesTheCommandsThatSetTheConfigurationAgain()
        {
            // A unique name in the temp folder lets parallel runs avoid sharing a file; finally
            // removes it.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ps1");
            string connect = fixture.Connect.Replace("$null = Connect", "Set-ImcPowerToolConfiguration -SupportMultipleDefaultImc $true | Out-Null\n$null = Connect");
            try
            {
                // The first object gets a Dn that cannot be parsed, the rest are BIOS and SNMP
                // objects; the final line switches the setting off again and discards its warnings
                // (stream 3).
                ControllerFixture.Result result = fixture.Run(connect + connect.Replace("127.0.0.1", "127.0.0.2") +
                    "$bad = @(Get-ImcSnmp)[0]\n$bad.Dn = 'sys/rack-unit-1/nowhere/snmp-svc'\n" +
                    "$mos = @($bad) + (Get-ImcManagedObject -Dn sys/rack-unit-1/bios/bios-settings) + (Get-ImcBiosVfUSBPortsConfig -BiosSettings 1) + (Get-ImcBiosVfConsoleRedirection -BiosSettings 1) + (Get-ImcSnmp)\n" +
                    "$mos | ConvertTo-ImcCmdlet -Verbose\n$mos | ConvertTo-ImcCmdlet -OutputPath " + path + "\n" +
                    "Set-ImcPowerToolConfiguration -SupportMultipleDefaultImc $false 3> $null | Out-Null");
                List<string> lines = result.Objects.Select(o => o.ToString()).ToList();
                // One parse error per ConvertTo-ImcCmdlet call, so two in all.
                Assert.Equal(new string[] { "Error parsing Dn: sys/rack-unit-1/nowhere/snmp-svc", "Error parsing Dn: sys/rack-unit-1/nowhere/snmp-svc" }, result.Errors.ToArray());
                // The file must hold exactly the pipeline lines, each ending with a newline.
                Assert.Equal(String.Concat(lines.Select(l => l + Environment.NewLine)), File.ReadAllText(path));
                Assert.StartsWith("#INFO: Review the generated cmdlets", lines[0]);
                Assert.Equal(2, lines.Count(l => l.StartsWith("#INFO: Review")));
                Assert.Equal(2, result.Verbose.Count);
                // Verbose records must be pure comments: every line of each record begins with
                // "#".
                Assert.All(result.Verbose, v => Assert.All(v.Split('\n'), l => Assert.StartsWith("#", l)));
                Assert.Contains("#<biosSettings", result.Verbose[0]);
                Assert.Contains("#  dn=\"sys/rack-unit-1/nowhere/snmp-svc\"", result.Verbose[0]);

                List<string> script = lines.Take(lines.FindIndex(1, l => l.StartsWith("#INFO: Review"))).ToList();
                int settings = script.IndexOf("$biosSettings  = Get-ImcComputeRackUnit -serverId \"1\" | Get-ImcBiosUnit | Get-ImcBiosSettings ");
                int snmp = script.FindIndex(l => l.StartsWith("$mo_2  = Get-ImcComputeRackUnit -serverId \"2\" | Get-ImcMgmtController | Get-ImcSnmp | Set-ImcManagedObject -PropertyMap @{"));
                int start = script.IndexOf("Start-ImcTransaction");
                // The parent variable must come before the SNMP set, and both before the
                // transaction; the script is the failure message.
                Assert.True(settings > 0 && snmp > settings && start > snmp, String.Join("\n", script));
                Assert.Contains("SysLocation=\"Lab A, row 2\"; ", script[snmp]);
                Assert.EndsWith("} -Force", script[snmp]);
                // Children piped from $biosSettings go inside the transaction, right after
                // Start-ImcTransaction.
                Assert.StartsWith("$mo_3  = $biosSettings | Get-ImcBiosVfUSBPortsConfig | Set-ImcManagedObject -PropertyMap @{", script[start + 1]);
                Assert.Contains("VpUsbPortFront=\"disabled\"; ", script[start + 1]);
                Assert.StartsWith("$mo_4  = $biosSettings | Get-ImcBiosVfConsoleRedirection | Set-ImcManagedObject -PropertyMap @{", script[start + 2]);
                Assert.Contains("VpBaudRate=\"9600\"; ", script[start + 2]);
                Assert.EndsWith("; }", script[start + 2]);
                // This output line carries its own trailing newline.
                Assert.Equal("Complete-ImcTransaction -Force" + Environment.NewLine, script[start + 3]);
            }
            finally
            {
                // File.Delete does not throw when the file was never written.
                File.Delete(path);
            }
        }

        /// <summary>
        /// Cases: quote and dollar in a value are escaped with backticks; Dn "sys" maps to
        /// Get-ImcTopSystem; status "created,modified" yields Add-ImcManagedObject instead of Set.
        /// </summary>
        [Theory]
        [InlineData("$mo = Get-ImcManagedObject -Dn sys/rack-unit-1/boot-precision/pxe-1\n$mo.SetAttribute('name', 'pxe \"lab\" $5')\n$mo", "Name=\"pxe `\"lab`\" `$5\"; ")]
        [InlineData("@(Get-ImcFan)[0]\nGet-ImcManagedObject -Dn sys", "= Get-ImcTopSystem | Set-ImcManagedObject -PropertyMap @{")]
        [InlineData("$mo = @(Get-ImcFan)[0]\n$mo.SetAttribute('status', 'created,modified')\n$mo", "-id \"1\" | Add-ImcManagedObject -ClassId EquipmentFan -PropertyMap @{")]
        public void ConvertToImcCmdletWritesValidCommands(string objects, string expected)
        {
            // Wrapping in $( ) runs the statements and pipes all their outputs as one stream.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "$(" + objects + ") | ConvertTo-ImcCmdlet");
            Assert.Empty(result.Errors);
            Assert.Contains(result.Objects, o => o.ToString().Contains(expected));
        }

        [Fact]
        public void ConvertToImcCmdletWritesBootDevicesInBootOrder()
        {
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "Get-ImcManagedObject -Dn sys/rack-unit-2/boot-precision -Hierarchy | ConvertTo-ImcCmdlet");
            // Blank and comment lines are removed so only commands are compared.
            List<string> lines = result.Objects.Select(o => o.ToString().Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).ToList();
            Assert.Empty(result.Errors);
            // Lines with -XmlTag are reduced to the tag, others kept whole; the devices must
            // appear inside the transaction as hdd, pxe, vmedia.
            Assert.Equal(new string[] { "lsbootDevPrecision", "Start-ImcTransaction", "lsbootHdd", "lsbootPxe", "lsbootVMedia", "Complete-ImcTransaction -Force" },
                lines.Select(l => l.Contains("-XmlTag ") ? l.Split(new string[] { "-XmlTag " }, StringSplitOptions.None)[1].Split(' ')[0] : l));
        }
    }
}
