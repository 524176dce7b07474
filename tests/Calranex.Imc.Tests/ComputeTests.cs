/*
 * Checks eleven compute Get cmdlets with one PowerShell script template, filled in per row. The
 * script gathers its findings into a hashtable $r, which is its only output.
 * GetCmdletReadsItsClass fills the placeholders, runs the script after fixture.Connect, and
 * compares each entry with the row. The script also turns on multiple default controllers and
 * connects a second one at 127.0.0.2. A finally block turns the setting off again, so other tests
 * in the shared collection see it off.
 */
using System.Collections;
using Xunit;

namespace Calranex.Imc.Tests
{
    [Collection("controller")]
    public class ComputeTests
    {
        /// <summary>
        /// %CMD% is the cmdlet, %TYPE% its .NET class, %CLASS% the class id for
        /// Get-ImcManagedObject, and %PROP%/%VALUE% select one object. %DN% is that object's Dn,
        /// %PARENT% a command that returns a parent's children, %BAD% a rejected argument, and
        /// %PORT% the controller port. $cred is never set here, so the Connect prefix run before
        /// the script must define it. A validation failure lands in catch as 'errorid/parameter';
        /// 'accepted' would mean the bad value got through.
        /// </summary>
        private const string Script =
            "$r = @{}\n" +
            "$all = @(%CMD%)\n" +
            "$r.all = $all.Count\n" +
            "$r.typed = @($all | Where-Object { $_ -is [Calranex.Imc.%TYPE%] -and $null -ne $_.GetHandle() }).Count\n" +
            "$r.ref = @(Get-ImcManagedObject -ClassId %CLASS%).Count\n" +
            "$r.prop = (%CMD% -%PROP% '%VALUE%').Dn -join ','\n" +
            "$r.filter = (%CMD% -Filter \"%PROP% -eq '%VALUE%'\").Dn -join ','\n" +
            "$r.xtra = (%CMD% -XtraProperty @{ %PROP% = '%VALUE%' }).Dn -join ','\n" +
            "$r.hier = (%CMD% -Dn '%DN%' -Hierarchy).Dn -join ','\n" +
            "$r.parent = (%PARENT%).Dn -join ','\n" +
            "$r.bad = try { %CMD% %BAD%; 'accepted' } catch { $_.FullyQualifiedErrorId + '/' + $_.Exception.ParameterName }\n" +
            "try {\n" +
            "  $null = Set-ImcPowerToolConfiguration -SupportMultipleDefaultImc $true\n" +
            "  $null = Connect-Imc -Name 127.0.0.2 -Port %PORT% -NoSsl -Credential $cred\n" +
            "  $many = @(%CMD%)\n" +
            "  $r.many = $many.Count\n" +
            "  $r.imcs = ($many | ForEach-Object { $_.GetHandle().Name } | Sort-Object -Unique) -join ','\n" +
            "} finally { $null = Set-ImcPowerToolConfiguration -SupportMultipleDefaultImc $false }\n" +
            "$r\n";

        private ControllerFixture fixture;

        public ComputeTests(ControllerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// As a user runs each Get cmdlet: all objects of the class, typed and with their handle; the
        /// one object that a property parameter, -Filter and -XtraProperty select; the objects below
        /// it with -Hierarchy (below is empty for a class with no children); the objects of the parent
        /// given as a short id or from the pipeline; a value its validation rejects; and the objects
        /// of both controllers when two handles are default.
        /// </summary>
        [Theory]
        [InlineData("Get-ImcMgmtController", "MgmtController", "mgmtController", "Serial", "FCH2011V1Q7", "sys/rack-unit-2/mgmt", "sys/rack-unit-2/mgmt/if-1",
            "Get-ImcMgmtController -RackUnit 2", "sys/rack-unit-2/mgmt", "-Subject chassis", "Subject")]
        [InlineData("Get-ImcPowerMonitor", "PowerMonitor", "powerMonitor", "Current", "96", "sys/rack-unit-1/pwrmonitor-CPU", "",
            "Get-ImcPowerMonitor -RackUnit 2 -Domain Memory", "sys/rack-unit-2/pwrmonitor-Memory", "-Domain Fan", "Domain")]
        [InlineData("Get-ImcProcessorEnvStats", "ProcessorEnvStats", "processorEnvStats", "Temperature", "49", "sys/rack-unit-1/board/cpu-2/env-stats", "",
            "Get-ImcProcessorEnvStats -ProcessorUnit 2/2", "sys/rack-unit-2/board/cpu-2/env-stats", "-TimeCollected yesterday", "TimeCollected")]
        [InlineData("Get-ImcComputeBoard", "ComputeBoard", "computeBoard", "Serial", "FCH20117Q2B", "sys/rack-unit-2/board", "sys/rack-unit-2/board/cpu-2/env-stats",
            "Get-ImcComputeBoard -RackUnit 1", "sys/rack-unit-1/board", "-Perf fine", "Perf")]
        [InlineData("Get-ImcComputeMbPowerStats", "ComputeMbPowerStats", "computeMbPowerStats", "ConsumedPower", "212", "sys/rack-unit-1/board/power-stats", "",
            "Get-ImcComputeBoard -Serial FCH20117Q2B | Get-ImcComputeMbPowerStats", "sys/rack-unit-2/board/power-stats", "-TimeCollected 10/03/2026", "TimeCollected")]
        [InlineData("Get-ImcRackUnitMbTempStats", "ComputeRackUnitMbTempStats", "computeRackUnitMbTempStats", "AmbientTemp", "21", "sys/rack-unit-2/board/temp-stats", "",
            "Get-ImcRackUnitMbTempStats -ComputeBoard 1", "sys/rack-unit-1/board/temp-stats", "-RearTemp -5", "RearTemp")]
        [InlineData("Get-ImcServerUtilization", "ServerUtilization", "serverUtilization", "CpuUtilization", "14", "sys/rack-unit-1/utilization", "",
            "Get-ImcServerUtilization -RackUnit 2", "sys/rack-unit-2/utilization", "-Dn ('x' * 256)", "Dn")]
        [InlineData("Get-ImcAdvancedPowerProfile", "AdvancedPowerProfile", "advancedPowerProfile", "PowerLimit", "650", "sys/rack-unit-2/budget/advpwrprof", "",
            "Get-ImcAdvancedPowerProfile -PowerBudget 1", "sys/rack-unit-1/budget/advpwrprof", "-CpuSafeThrotLvl 101", "CpuSafeThrotLvl")]
        [InlineData("Get-ImcProcessorUnit", "ProcessorUnit", "processorUnit", "OperState", "degraded", "sys/rack-unit-2/board/cpu-2", "sys/rack-unit-2/board/cpu-2/env-stats",
            "Get-ImcProcessorUnit -ComputeBoard 1", "sys/rack-unit-1/board/cpu-1,sys/rack-unit-1/board/cpu-2", "-Arch Itanium", "Arch")]
        [InlineData("Get-ImcMemoryUnit", "MemoryUnit", "memoryUnit", "Serial", "16C0AA31", "sys/rack-unit-2/board/memarray-1/mem-2", "sys/rack-unit-2/board/memarray-1/mem-2/dimm-env-stats",
            "Get-ImcMemoryUnit -MemoryArray 1/1", "sys/rack-unit-1/board/memarray-1/mem-1,sys/rack-unit-1/board/memarray-1/mem-2", "-FormFactor dimm", "FormFactor")]
        [InlineData("Get-ImcMemoryUnitEnvStats", "MemoryUnitEnvStats", "memoryUnitEnvStats", "Temperature", "33", "sys/rack-unit-1/board/memarray-1/mem-2/dimm-env-stats", "",
            "Get-ImcMemoryUnit -Serial 16C0AA31 | Get-ImcMemoryUnitEnvStats", "sys/rack-unit-2/board/memarray-1/mem-2/dimm-env-stats", "-TimeCollected now", "TimeCollected")]
        public void GetCmdletReadsItsClass(string cmdlet, string type, string classId, string property, string value, string dn, string below,
            string parent, string parentDns, string bad, string badParameter)
        {
            // Each Replace substitutes text literally. %PORT% takes the port fixture.Server
            // listens on, which the second connection uses.
            string script = Script.Replace("%CMD%", cmdlet).Replace("%TYPE%", type).Replace("%CLASS%", classId)
                .Replace("%PROP%", property).Replace("%VALUE%", value).Replace("%DN%", dn).Replace("%PARENT%", parent)
                .Replace("%BAD%", bad).Replace("%PORT%", fixture.Server.Port.ToString());
            ControllerFixture.Result result = fixture.Run(fixture.Connect + script);

            Assert.Empty(result.Errors);
            // The hashtable must be the script's single output; any other object the script writes
            // makes Single fail.
            Hashtable r = Assert.IsType<Hashtable>(Assert.Single(result.Objects));
            int all = (int)r["all"];
            // At least two objects are needed, so that selecting by %PROP% has something to leave
            // out.
            Assert.True(all >= 2);
            // The generic class query and the typed check must each find exactly as many objects
            // as the Get cmdlet returned.
            Assert.Equal(r["ref"], all);
            Assert.Equal(all, r["typed"]);
            // Each selection joins Dns with commas, so equality with dn means exactly that one
            // object came back.
            Assert.Equal(dn, r["prop"]);
            Assert.Equal(dn, r["filter"]);
            Assert.Equal(dn, r["xtra"]);
            string[] hierarchy = ((string)r["hier"]).Split(',');
            // The selected object must come first. With below empty it must be alone; otherwise
            // below must be among the objects under it, as with a ProcessorUnit and its env-stats.
            Assert.Equal(dn, hierarchy[0]);
            if (below == "")
            {
                Assert.Single(hierarchy);
            }
            else
            {
                Assert.Contains(below, hierarchy);
            }
            // The Dns of the parent's children, in output order. Example: ComputeBoard 1 gives
            // cpu-1, then cpu-2.
            Assert.Equal(parentDns, r["parent"]);
            // The error id names the cmdlet class, which is the cmdlet name without its hyphen:
            // Get-ImcMgmtController gives GetImcMgmtController.
            Assert.Equal("ParameterArgumentValidationError,Calranex.Imc.Cmdlets." + cmdlet.Replace("-", "") + "/" + badParameter, r["bad"]);
            // Both controllers answer, so the count doubles and the handles carry both names.
            Assert.Equal(2 * all, r["many"]);
            Assert.Equal("127.0.0.1,127.0.0.2", r["imcs"]);
        }
    }
}
