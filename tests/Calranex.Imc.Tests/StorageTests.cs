/*
 * Runs each storage Get cmdlet as a PowerShell script through the shared ControllerFixture and
 * checks the returned objects by count, runtime type, Dn and attached handle. The Counts table
 * holds the expected number of objects of each class, and Classes turns its keys into one theory
 * row per class. Adding an entry there therefore adds a class to both the count test and the
 * two-address test. Further theories cover filtering three ways, -Hierarchy, passing the parent in
 * by pipeline or by short id, and parameter values rejected before any query.
 */
using System.Collections.Generic;
using Calranex.Imc;
using Xunit;

namespace Calranex.Imc.Tests
{
    /// <summary>
    /// The Get cmdlets of the storage (RAID and FlexFlash controllers, disks, virtual drives, disk
    /// slots), run against the stand-in as a user runs them.
    /// </summary>
    [Collection("controller")]
    public class StorageTests
    {
        /// <summary>
        /// Dn prefixes of the controllers the expected Dn values point to: Hba and Ff1 sit under
        /// rack-unit-1, Mezz and Ff2 under rack-unit-2.
        /// </summary>
        private const string Hba = "sys/rack-unit-1/board/storage-SAS-SLOT-HBA";
        private const string Mezz = "sys/rack-unit-2/board/storage-SAS-SLOT-MEZZ";
        private const string Ff1 = "sys/rack-unit-1/board/storage-flexflash-FlexFlash-0";
        private const string Ff2 = "sys/rack-unit-2/board/storage-flexflash-FlexFlash-0";

        /// <summary>
        /// The number of objects of each class returned for one login.
        /// QueriesEveryDefaultController expects the same number from each of the two addresses.
        /// </summary>
        private static readonly Dictionary<string, int> Counts = new Dictionary<string, int>
        {
            { "StorageControllerProps", 2 },
            { "StorageControllerSettings", 2 },
            { "StorageFlexFlashControllerProps", 2 },
            { "StorageFlexFlashOperationalProfile", 2 },
            { "StorageFlexFlashPhysicalDrive", 4 },
            { "StorageLocalDiskProps", 4 },
            { "StorageLocalDiskSlotEp", 4 },
            { "StorageLocalDiskUsage", 4 },
            { "StorageOperation", 4 },
            { "StorageRaidBattery", 2 },
            { "StorageVirtualDrive", 3 },
            { "StorageVirtualDriveCreatorUsingUnusedPhysicalDrive", 2 },
            { "StorageVirtualDriveCreatorUsingVirtualDriveGroup", 2 },
            { "StorageVirtualDriveWithDriveGroupSpace", 3 }
        };

        private ControllerFixture fixture;

        public StorageTests(ControllerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Wraps each Counts key in a one-element array, the row shape MemberData needs.
        /// </summary>
        public static IEnumerable<object[]> Classes
        {
            get
            {
                foreach (string cls in Counts.Keys)
                {
                    yield return new object[] { cls };
                }
            }
        }

        [Theory]
        [MemberData(nameof(Classes))]
        public void ReturnsEveryObjectTypedWithItsHandle(string cls)
        {
            // Each object must have exactly the class the row names, compared by full runtime type
            // name rather than by assignability. It must also carry the handle it was read
            // through.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "Get-Imc" + cls);
            Assert.Empty(result.Errors);
            Assert.Equal(Counts[cls], result.Objects.Count);
            foreach (object item in result.Objects)
            {
                Assert.Equal("Calranex.Imc." + cls, item.GetType().FullName);
                Assert.NotNull(((ManagedObject)item).GetHandle());
            }
        }

        /// <summary>
        /// Each row picks a property value held by just one object. The three lines filter by a
        /// splatted named parameter, by a -Filter expression and by -XtraProperty. Each joined Dn
        /// list must equal that single Dn, so a second match would add a comma and fail.
        /// </summary>
        [Theory]
        [InlineData("StorageControllerProps", "ControllerStatus", "Degraded", Mezz + "/controller-props")]
        [InlineData("StorageControllerSettings", "RebuildRate", "60", Mezz + "/controller-settings")]
        [InlineData("StorageFlexFlashControllerProps", "OperatingMode", "util", Ff2 + "/flexflashcontroller-props")]
        [InlineData("StorageFlexFlashOperationalProfile", "RaidPrimaryMember", "slot-1", Ff1 + "/oper-profile")]
        [InlineData("StorageFlexFlashPhysicalDrive", "CardStatus", "absent", Ff2 + "/card-2")]
        [InlineData("StorageLocalDiskProps", "MediaType", "SSD", Hba + "/pd-2/general-props")]
        [InlineData("StorageLocalDiskSlotEp", "Presence", "missing", "sys/rack-unit-2/board/disk-2")]
        [InlineData("StorageLocalDiskUsage", "State", "rebuilding", Hba + "/vd-0/pd-2")]
        [InlineData("StorageOperation", "CurrentLrop", "rebuild", Hba + "/pd-1/storage-operation")]
        [InlineData("StorageRaidBattery", "BatteryType", "BBU", Mezz + "/raid-battery")]
        [InlineData("StorageVirtualDrive", "VirtualDriveName", "data01", Hba + "/vd-1")]
        [InlineData("StorageVirtualDriveCreatorUsingUnusedPhysicalDrive", "RaidLevel", "5", Mezz + "/virtual-drive-create")]
        [InlineData("StorageVirtualDriveCreatorUsingVirtualDriveGroup", "SharedVirtualDriveId", "1", Hba + "/virtual-drive-carve")]
        [InlineData("StorageVirtualDriveWithDriveGroupSpace", "MaxAvailableSpace", "285686 MB", Hba + "/virtual-drive-carve/vd-1")]
        public void NarrowsByPropertyFilterAndXtraProperty(string cls, string property, string value, string dn)
        {
            string script = fixture.Connect +
                "$p = @{ " + property + " = '" + value + "' }\n" +
                "(Get-Imc" + cls + " @p).Dn -join ','\n" +
                "(Get-Imc" + cls + " -Filter \"" + property + " -eq '" + value + "'\").Dn -join ','\n" +
                "(Get-Imc" + cls + " -XtraProperty $p).Dn -join ','";
            ControllerFixture.Result result = fixture.Run(script);
            Assert.Empty(result.Errors);
            Assert.Equal(new object[] { dn, dn, dn }, result.Objects);
        }

        /// <summary>
        /// -Hierarchy returns the named object followed by the objects under it. The type names are
        /// joined in output order, so the expected string fixes both the types and their order:
        /// vd-0 yields itself, two disk usages and one operation.
        /// </summary>
        [Theory]
        [InlineData("StorageRaidBattery", Hba + "/raid-battery", "StorageRaidBattery,StorageOperation")]
        [InlineData("StorageVirtualDrive", Hba + "/vd-0", "StorageVirtualDrive,StorageLocalDiskUsage,StorageLocalDiskUsage,StorageOperation")]
        [InlineData("StorageVirtualDriveCreatorUsingVirtualDriveGroup", Hba + "/virtual-drive-carve", "StorageVirtualDriveCreatorUsingVirtualDriveGroup,StorageVirtualDriveWithDriveGroupSpace,StorageVirtualDriveWithDriveGroupSpace")]
        public void HierarchyBringsTheObjectsBelow(string cls, string dn, string types)
        {
            ControllerFixture.Result result = fixture.Run(fixture.Connect +
                "(Get-Imc" + cls + " -Dn '" + dn + "' -Hierarchy | ForEach-Object { $_.GetType().Name }) -join ','");
            Assert.Empty(result.Errors);
            Assert.Equal(types, Assert.Single(result.Objects));
        }

        [Theory]
        [InlineData("StorageControllerProps", "StorageController", Hba, 1, null)]
        [InlineData("StorageControllerSettings", "StorageController", Hba, 1, null)]
        [InlineData("StorageFlexFlashControllerProps", "StorageFlexFlashController", Ff1, 1, "-StorageFlexFlashController 1/FlexFlash-0")]
        [InlineData("StorageFlexFlashOperationalProfile", "StorageFlexFlashController", Ff1, 1, "-StorageFlexFlashController 1/FlexFlash-0")]
        [InlineData("StorageFlexFlashPhysicalDrive", "StorageFlexFlashController", Ff1, 2, "-StorageFlexFlashController 1/FlexFlash-0")]
        [InlineData("StorageLocalDiskProps", "StorageLocalDisk", Hba + "/pd-1", 1, null)]
        [InlineData("StorageLocalDiskSlotEp", "ComputeBoard", "sys/rack-unit-1/board", 2, "-ComputeBoard 1")]
        [InlineData("StorageLocalDiskUsage", "StorageVirtualDrive", Hba + "/vd-0", 2, null)]
        [InlineData("StorageOperation", "StorageVirtualDrive", Hba + "/vd-0", 1, null)]
        [InlineData("StorageRaidBattery", "StorageController", Hba, 1, null)]
        [InlineData("StorageVirtualDrive", "StorageController", Hba, 2, null)]
        [InlineData("StorageVirtualDriveCreatorUsingUnusedPhysicalDrive", "StorageController", Hba, 1, null)]
        [InlineData("StorageVirtualDriveCreatorUsingVirtualDriveGroup", "StorageController", Hba, 1, null)]
        [InlineData("StorageVirtualDriveWithDriveGroupSpace", "StorageVirtualDriveCreatorUsingVirtualDriveGroup", Hba + "/virtual-drive-carve", 2, null)]
        public void TakesItsParentFromThePipelineOrAShortId(string cls, string parent, string parentDn, int count, string shortId)
        {
            // The first line selects the parent by class and Dn and pipes it in. When a short id
            // is given, a second line asks for the same children by that id, so the expected count
            // doubles. The StartsWith check on every result then shows that the id resolved to the
            // same parent.
            string script = fixture.Connect +
                "Get-ImcManagedObject -ClassId " + parent + " | Where-Object Dn -eq '" + parentDn + "' | Get-Imc" + cls + "\n" +
                (shortId == null ? "" : "Get-Imc" + cls + " " + shortId);
            ControllerFixture.Result result = fixture.Run(script);
            Assert.Empty(result.Errors);
            Assert.Equal(shortId == null ? count : 2 * count, result.Objects.Count);
            foreach (object item in result.Objects)
            {
                Assert.Equal("Calranex.Imc." + cls, item.GetType().FullName);
                Assert.StartsWith(parentDn + "/", ((ManagedObject)item).Dn);
                Assert.NotNull(((ManagedObject)item).GetHandle());
            }
        }

        [Theory]
        [MemberData(nameof(Classes))]
        public void QueriesEveryDefaultController(string cls)
        {
            // The output is each object's handle Name. Each of the two addresses must account for
            // the full Counts value, so results from only one controller fail the test.
            ControllerFixture.Result result = fixture.RunOnBoth("Get-Imc" + cls + " | ForEach-Object { $_.GetHandle().Name }");
            Assert.Empty(result.Errors);
            Assert.Equal(Counts[cls], result.Objects.FindAll(delegate (object name) { return "127.0.0.1".Equals(name); }).Count);
            Assert.Equal(Counts[cls], result.Objects.FindAll(delegate (object name) { return "127.0.0.2".Equals(name); }).Count);
        }

        [Theory]
        [InlineData("StorageFlexFlashOperationalProfile", "RaidPrimaryMember", "slot-3")]
        [InlineData("StorageLocalDiskSlotEp", "Presence", "present")]
        [InlineData("StorageRaidBattery", "AdminAction", "Start-Learn-Cycle")]
        [InlineData("StorageVirtualDrive", "RaidLevel", "10")]
        [InlineData("StorageVirtualDriveCreatorUsingUnusedPhysicalDrive", "StripSize", "2048k")]
        [InlineData("StorageVirtualDriveCreatorUsingVirtualDriveGroup", "SharedVirtualDriveId", "4294967296")]
        public void RefusesAnInvalidValueBeforeAnyQuery(string cls, string parameter, string value)
        {
            // The script has no login line. Zero objects plus a single parameter-validation error
            // therefore show the value is rejected before any query is attempted.
            ControllerFixture.Result result = fixture.Run("Get-Imc" + cls + " -" + parameter + " '" + value + "'");
            Assert.Empty(result.Objects);
            Assert.Contains("Cannot validate argument on parameter '" + parameter + "'", Assert.Single(result.Errors));
        }
    }
}
