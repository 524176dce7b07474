/*
 * Checks the host upgrade utility, I/O driver utility and product id catalog Get cmdlets against
 * the server that ControllerFixture starts. Counts holds how many objects of each class one
 * connection is expected to return; it is used by the plain listing test and by the per-connection
 * check in QueriesEveryDefaultController. The other tests pin single dns reached through three
 * filtering forms, the type order under -Hierarchy, catalogs taken from the pipeline or from a
 * short id, and a ValidateSet rejection.
 */
using System.Collections.Generic;
using Calranex.Imc;
using Xunit;

namespace Calranex.Imc.Tests
{
    /// <summary>
    /// The Get cmdlets of the host upgrade utility, the I/O driver utility and the product id
    /// catalog, run against the stand-in as a user runs them.
    /// </summary>
    [Collection("controller")]
    public class HuuTests
    {
        /// <summary>
        /// Expected object count per class for one connection. Each key is both the noun of the
        /// cmdlet and the name of the .NET class in Calranex.Imc.
        /// </summary>
        private static readonly Dictionary<string, int> Counts = new Dictionary<string, int>
        {
            { "HuuController", 2 },
            { "HuuFirmwareCatalog", 2 },
            { "HuuFirmwareCatalogComponent", 3 },
            { "HuuFirmwareComponent", 3 },
            { "HuuFirmwareUpdateStatus", 2 },
            { "HuuUpdateComponentStatus", 3 },
            { "IodController", 2 },
            { "IodSnapshotStatus", 2 },
            { "PidCatalogCpu", 3 },
            { "PidCatalogDimm", 3 },
            { "PidCatalogHdd", 3 },
            { "PidCatalogPCIAdapter", 3 }
        };

        private ControllerFixture fixture;

        public HuuTests(ControllerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Theory]
        [InlineData("HuuController")]
        [InlineData("HuuFirmwareCatalog")]
        [InlineData("HuuFirmwareCatalogComponent")]
        [InlineData("HuuFirmwareComponent")]
        [InlineData("HuuFirmwareUpdateStatus")]
        [InlineData("HuuUpdateComponentStatus")]
        [InlineData("IodController")]
        [InlineData("IodSnapshotStatus")]
        [InlineData("PidCatalogCpu")]
        [InlineData("PidCatalogDimm")]
        [InlineData("PidCatalogHdd")]
        [InlineData("PidCatalogPCIAdapter")]
        public void ReturnsEveryObjectTypedWithItsHandle(string cls)
        {
            // The cmdlet name is "Get-Imc" followed by the class; for example, HuuController gives
            // Get-ImcHuuController.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "Get-Imc" + cls);
            Assert.Empty(result.Errors);
            Assert.Equal(Counts[cls], result.Objects.Count);
            foreach (object item in result.Objects)
            {
                // Comparing FullName requires exactly this class, not a subclass and not another
                // namespace.
                Assert.Equal("Calranex.Imc." + cls, item.GetType().FullName);
                Assert.NotNull(((ManagedObject)item).GetHandle());
            }
        }

        [Theory]
        [InlineData("HuuController", "Description", "Host upgrade utility of server 1", "sys/rack-unit-1/huu")]
        [InlineData("HuuFirmwareCatalog", "NumOfComponents", "1", "sys/rack-unit-2/huu/firmwareCatalog")]
        [InlineData("HuuFirmwareCatalogComponent", "ComponentName", "CIMC", "sys/rack-unit-1/huu/firmwareCatalog/component-2")]
        [InlineData("HuuFirmwareComponent", "VendorId", "0x8086", "sys/rack-unit-1/huu/component-I350")]
        [InlineData("HuuFirmwareUpdateStatus", "OverallStatus", "Updating", "sys/rack-unit-2/huu/updateStatus")]
        [InlineData("HuuUpdateComponentStatus", "UpdateStatus", "Skipped", "sys/rack-unit-1/huu/updateStatus/component-I350")]
        [InlineData("IodController", "Description", "I/O driver utility of server 2", "sys/rack-unit-2/iod")]
        [InlineData("IodSnapshotStatus", "SnapshotReport", "yes", "sys/rack-unit-1/iod/snapshotStatus")]
        [InlineData("PidCatalogCpu", "OperState", "Disabled", "sys/rack-unit-1/board/pid/pid-cpu-2")]
        [InlineData("PidCatalogDimm", "Manufacturer", "Hynix", "sys/rack-unit-1/board/pid/pid-dimm-DIMM_B1")]
        [InlineData("PidCatalogHdd", "Controller", "MRAID", "sys/rack-unit-2/board/pid/pid-hdd-1")]
        [InlineData("PidCatalogPCIAdapter", "Subdevice", "0x012e", "sys/rack-unit-1/board/pid/pid-pciadapter-MLOM")]
        public void NarrowsByPropertyFilterAndXtraProperty(string cls, string property, string value, string dn)
        {
            // The script writes three lines, and each line joins the returned dns with commas into
            // one string, so a single match yields exactly its dn while an extra or missing match
            // yields a longer or empty string. Splatting $p passes the property as a named
            // parameter; for example, it becomes -VendorId '0x8086'.
            string script = fixture.Connect +
                "$p = @{ " + property + " = '" + value + "' }\n" +
                "(Get-Imc" + cls + " @p).Dn -join ','\n" +
                "(Get-Imc" + cls + " -Filter \"" + property + " -eq '" + value + "'\").Dn -join ','\n" +
                "(Get-Imc" + cls + " -XtraProperty $p).Dn -join ','";
            ControllerFixture.Result result = fixture.Run(script);
            Assert.Empty(result.Errors);
            // The three strings arrive in script order: named parameter, -Filter, then
            // -XtraProperty.
            Assert.Equal(new object[] { dn, dn, dn }, result.Objects);
        }

        [Theory]
        [InlineData("HuuController", "sys/rack-unit-2/huu", "HuuController,HuuFirmwareCatalog,HuuFirmwareCatalogComponent,HuuFirmwareComponent,HuuFirmwareUpdateStatus,HuuUpdateComponentStatus")]
        [InlineData("HuuFirmwareCatalog", "sys/rack-unit-1/huu/firmwareCatalog", "HuuFirmwareCatalog,HuuFirmwareCatalogComponent,HuuFirmwareCatalogComponent")]
        [InlineData("HuuFirmwareUpdateStatus", "sys/rack-unit-1/huu/updateStatus", "HuuFirmwareUpdateStatus,HuuUpdateComponentStatus,HuuUpdateComponentStatus")]
        [InlineData("IodController", "sys/rack-unit-2/iod", "IodController,IodSnapshotStatus")]
        public void HierarchyBringsTheObjectsBelow(string cls, string dn, string types)
        {
            // The type names are joined in the order the cmdlet writes them, so the expected
            // string also fixes that order: the queried object comes first, then the objects under
            // it. A class listed twice stands for two objects of that class.
            ControllerFixture.Result result = fixture.Run(fixture.Connect +
                "(Get-Imc" + cls + " -Dn '" + dn + "' -Hierarchy | ForEach-Object { $_.GetType().Name }) -join ','");
            Assert.Empty(result.Errors);
            Assert.Equal(types, Assert.Single(result.Objects));
        }

        [Theory]
        [InlineData("PidCatalogCpu")]
        [InlineData("PidCatalogDimm")]
        [InlineData("PidCatalogHdd")]
        [InlineData("PidCatalogPCIAdapter")]
        public void TakesItsCatalogFromThePipelineOrAShortId(string cls)
        {
            // Of the three objects expected in total, the first two must come from the piped
            // catalog under sys/rack-unit-1 and the last from -PidCatalog 2 under sys/rack-unit-2.
            // The short id 2 is therefore expected to select the catalog of rack unit 2.
            string script = fixture.Connect +
                "Get-ImcManagedObject -ClassId PidCatalog | Where-Object Dn -eq 'sys/rack-unit-1/board/pid' | Get-Imc" + cls + "\n" +
                "Get-Imc" + cls + " -PidCatalog 2";
            ControllerFixture.Result result = fixture.Run(script);
            Assert.Empty(result.Errors);
            Assert.Equal(3, result.Objects.Count);
            for (int i = 0; i < 3; i++)
            {
                ManagedObject mo = (ManagedObject)result.Objects[i];
                Assert.StartsWith(i < 2 ? "sys/rack-unit-1/board/pid/" : "sys/rack-unit-2/board/pid/", mo.Dn);
                Assert.NotNull(mo.GetHandle());
            }
        }

        [Theory]
        [InlineData("HuuController")]
        [InlineData("HuuFirmwareCatalog")]
        [InlineData("HuuFirmwareCatalogComponent")]
        [InlineData("HuuFirmwareComponent")]
        [InlineData("HuuFirmwareUpdateStatus")]
        [InlineData("HuuUpdateComponentStatus")]
        [InlineData("IodController")]
        [InlineData("IodSnapshotStatus")]
        [InlineData("PidCatalogCpu")]
        [InlineData("PidCatalogDimm")]
        [InlineData("PidCatalogHdd")]
        [InlineData("PidCatalogPCIAdapter")]
        public void QueriesEveryDefaultController(string cls)
        {
            // Only the handle names reach Output, so counting each address gives the number of
            // objects that came through that connection. Each connection must account for the full
            // Counts figure.
            ControllerFixture.Result result = fixture.RunOnBoth("Get-Imc" + cls + " | ForEach-Object { $_.GetHandle().Name }");
            Assert.Empty(result.Errors);
            // Calling Equals on the literal compares it with the unwrapped string, and the call is
            // false for a null entry.
            Assert.Equal(Counts[cls], result.Objects.FindAll(delegate (object name) { return "127.0.0.1".Equals(name); }).Count);
            Assert.Equal(Counts[cls], result.Objects.FindAll(delegate (object name) { return "127.0.0.2".Equals(name); }).Count);
        }

        [Fact]
        public void IodSnapshotStatusRefusesAValueOutsideItsValidateSet()
        {
            // 'YES' is refused by the parameter's ValidateSet. The script writes no object, and
            // its single error carries PowerShell's set-membership message.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "Get-ImcIodSnapshotStatus -SnapshotCancelOp 'YES'");
            Assert.Empty(result.Objects);
            Assert.Contains("does not belong to the set", Assert.Single(result.Errors));
        }
    }
}
