/*
 * Checks the BIOS and boot Get cmdlets through scripts run on the shared ControllerFixture. It
 * covers every object of a class with and without -Hierarchy, the same objects from both default
 * controllers, and equal results from a property parameter, -Filter and -XtraProperty. It also
 * covers parents taken from the pipeline or as short ids, and values that validation rejects.
 * Classes feeds the first two theories, so its counts must agree with the controller's data. For
 * example, BiosBootDevGrp's hierarchy count of 10 is its 4 groups plus the 6 BiosBootDev objects
 * below them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Calranex.Imc;
using Xunit;

namespace Calranex.Imc.Tests
{
    /// <summary>
    /// Shares the collection's ControllerFixture and never runs in parallel with the other
    /// 'controller' classes.
    /// </summary>
    [Collection("controller")]
    public class BiosTests
    {
        private ControllerFixture fixture;

        public BiosTests(ControllerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Each cmdlet's noun, the objects of its class on the stand-in, and those with the
        /// objects below them.
        /// </summary>
        public static TheoryData<string, int, int> Classes = new TheoryData<string, int, int>
        {
            { "BiosBootDev", 6, 6 },
            { "BiosBootDevGrp", 4, 10 },
            { "BiosBootDevPrecision", 5, 5 },
            { "BiosBootMode", 2, 2 },
            { "BiosPlatformDefaults", 2, 8 },
            { "BiosVfConsoleRedirection", 4, 4 },
            { "BiosVfPCISlotOptionROMEnable", 4, 4 },
            { "BiosVfUSBPortsConfig", 4, 4 },
            { "FirmwareBootDefinition", 4, 8 },
            { "FirmwareBootUnit", 4, 4 },
            { "OneTimeBootDevice", 2, 2 },
        };

        [Theory]
        [MemberData(nameof(Classes))]
        public void GetReturnsEveryObjectTypedWithItsHandleAndTheObjectsBelowWithHierarchy(string noun, int count, int hierarchyCount)
        {
            // The script writes '-' between the two outputs as a marker, so the marker's index is
            // the number of objects the plain Get returned. If the marker is missing, IndexOf
            // gives -1 and the count check fails.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "Get-Imc" + noun + "\n'-'\nGet-Imc" + noun + " -Hierarchy");
            Assert.Empty(result.Errors);
            List<object> objects = result.Objects;
            int split = objects.IndexOf("-");
            Assert.Equal(count, split);
            // FullName must match exactly, so a derived type or a type in another namespace fails.
            Assert.All(objects.Take(split), o => Assert.Equal("Calranex.Imc." + noun, o.GetType().FullName));
            Assert.All(objects.Take(split), o => Assert.NotNull(((ManagedObject)o).GetHandle()));
            // Cast throws if anything after the marker is not a ManagedObject.
            List<ManagedObject> hierarchy = objects.Skip(split + 1).Cast<ManagedObject>().ToList();
            Assert.Equal(hierarchyCount, hierarchy.Count);
            // Exactly count objects of the noun's own class must appear, so the hierarchy keeps
            // the originals and adds only other classes. Example: for BiosPlatformDefaults, 8 is
            // the 2 defaults plus 2 each of console redirection, PCI slot and USB port objects.
            Assert.Equal(count, hierarchy.Count(o => o.GetType().Name == noun));
            // Every Dn must be distinct, so no object appears twice in the hierarchy.
            Assert.Equal(hierarchyCount, hierarchy.Select(o => o.Dn).Distinct().Count());
        }

        [Theory]
        [MemberData(nameof(Classes))]
        public void GetQueriesEveryDefaultController(string noun, int count, int hierarchyCount)
        {
            // Called without fixture.Connect, unlike Run; the result must still hold both
            // controllers' objects.
            ControllerFixture.Result result = fixture.RunOnBoth("Get-Imc" + noun);
            Assert.Empty(result.Errors);
            List<ManagedObject> objects = result.Objects.Cast<ManagedObject>().ToList();
            Assert.Equal(2 * count, objects.Count);
            // Distinct and OrderBy leave each handle name once, sorted, and Assert.Equal compares
            // the sequences in order.
            Assert.Equal(new string[] { "127.0.0.1", "127.0.0.2" }, objects.Select(o => o.GetHandle().Name).Distinct().OrderBy(n => n));
        }

        /// <summary>
        /// Each row gives a noun, a property, a value, and how many objects have that value.
        /// </summary>
        [Theory]
        [InlineData("BiosBootDev", "Order", "1", 4)]
        [InlineData("BiosBootDevGrp", "Type", "hdd-order", 2)]
        [InlineData("BiosBootDevPrecision", "Order", "2", 2)]
        [InlineData("BiosBootMode", "ActualBootMode", "Uefi", 1)]
        [InlineData("BiosPlatformDefaults", "Dn", "sys/rack-unit-2/bios/bios-defaults", 1)]
        [InlineData("BiosVfConsoleRedirection", "VpRedirectionAfterPOST", "Always Enable", 3)]
        [InlineData("BiosVfPCISlotOptionROMEnable", "VpSlot2State", "Enabled", 3)]
        [InlineData("BiosVfUSBPortsConfig", "VpUsbPortFront", "disabled", 2)]
        [InlineData("FirmwareBootDefinition", "Type", "blade-bios", 2)]
        [InlineData("FirmwareBootUnit", "OperState", "ready", 3)]
        [InlineData("OneTimeBootDevice", "Device", "huu", 1)]
        public void GetNarrowsByPropertyFilterAndXtraProperty(string noun, string property, string value, int count)
        {
            // get opens an @() array expression, and each of the three queries closes it.
            string get = "@(Get-Imc" + noun + " ";
            // $a narrows by the parameter, $b by -Filter and $c by -XtraProperty. All three must
            // find count objects, and -cne counts any result whose value differs from $v, even
            // only in case. PowerShell expands $v inside the double-quoted filter, and the single
            // quotes around it keep a value with spaces, such as 'Always Enable', one operand.
            ControllerFixture.Result result = fixture.Run(fixture.Connect +
                "$v = '" + value + "'\n" +
                "$a = " + get + "-" + property + " $v)\n" +
                "$b = " + get + "-Filter \"" + property + " -eq '$v'\")\n" +
                "$c = " + get + "-XtraProperty @{ " + property + " = $v })\n" +
                "$a.Count; $b.Count; $c.Count; @($a + $b + $c | Where-Object { $_." + property + " -cne $v }).Count");
            Assert.Empty(result.Errors);
            Assert.Equal(new object[] { count, count, count, 0 }, result.Objects);
        }

        [Theory]
        [InlineData("Get-ImcBiosBootDevGrp -Type hdd-order | Get-ImcBiosBootDev", 3, "^sys/rack-unit-[12]/bios/bdgep/bdg-[12]/bdv-")]
        [InlineData("Get-ImcBiosBootDev -BiosBootDevGrp 1/1", 2, "^sys/rack-unit-1/bios/bdgep/bdg-1/")]
        [InlineData("Get-ImcBiosBootDevGrp -BiosBOT 1", 3, "^sys/rack-unit-1/bios/bdgep/bdg-")]
        [InlineData("Get-ImcBiosBootDevPrecision -BiosBOT 2", 2, "^sys/rack-unit-2/bios/bdgep/bdvp-")]
        [InlineData("Get-ImcBiosBootMode -BiosBOT 2", 1, "^sys/rack-unit-2/bios/bdgep/boot-mode$")]
        [InlineData("Get-ImcBiosPlatformDefaults -BiosUnit 1", 1, "^sys/rack-unit-1/bios/bios-defaults$")]
        [InlineData("Get-ImcBiosPlatformDefaults | Get-ImcBiosVfConsoleRedirection", 2, "^sys/rack-unit-[12]/bios/bios-defaults/")]
        [InlineData("Get-ImcBiosVfConsoleRedirection -BiosSettings 1", 1, "^sys/rack-unit-1/bios/bios-settings/")]
        [InlineData("Get-ImcBiosVfPCISlotOptionROMEnable -BiosPlatformDefaults 2", 1, "^sys/rack-unit-2/bios/bios-defaults/")]
        [InlineData("Get-ImcBiosVfUSBPortsConfig -BiosSettings 2", 1, "^sys/rack-unit-2/bios/bios-settings/")]
        [InlineData("Get-ImcFirmwareBootDefinition -BiosUnit 2", 1, "^sys/rack-unit-2/bios/fw-boot-def$")]
        [InlineData("Get-ImcManagedObject -Dn sys/rack-unit-1/mgmt | Get-ImcFirmwareBootDefinition", 1, "^sys/rack-unit-1/mgmt/fw-boot-def$")]
        [InlineData("Get-ImcFirmwareBootDefinition -Type blade-controller | Get-ImcFirmwareBootUnit", 2, "^sys/rack-unit-[12]/mgmt/fw-boot-def/")]
        [InlineData("Get-ImcOneTimeBootDevice -RackUnit 2", 1, "^sys/rack-unit-2/one-time-boot$")]
        public void GetTakesItsParentFromThePipelineOrAsShortId(string script, int count, string dn)
        {
            // Each pattern is anchored with ^, and with $ where the result must be one exact
            // object. Example: the two hdd-order groups piped in give 3 boot devices, all under
            // bdg-1 or bdg-2. The Get-ImcManagedObject row shows that a generic object can also
            // act as the parent.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + script);
            Assert.Empty(result.Errors);
            Assert.Equal(count, result.Objects.Count);
            Assert.All(result.Objects, o => Assert.Matches(new Regex(dn), ((ManagedObject)o).Dn));
        }

        /// <summary>
        /// The rows mix out-of-range numbers, unknown words and wrong case: 'uefi' is refused here
        /// while 'Uefi' selects one BiosBootMode above.
        /// </summary>
        [Theory]
        [InlineData("Get-ImcBiosBootDev -Order 16", "Order")]
        [InlineData("Get-ImcBiosBootDevGrp -Type usb-order", "Type")]
        [InlineData("Get-ImcBiosBootDevPrecision -Order 256", "Order")]
        [InlineData("Get-ImcBiosBootMode -ActualBootMode uefi", "ActualBootMode")]
        [InlineData("Get-ImcBiosPlatformDefaults -Dn ('x' * 256)", "Dn")]
        [InlineData("Get-ImcBiosVfConsoleRedirection -VpBaudRate 4800", "VpBaudRate")]
        [InlineData("Get-ImcBiosVfPCISlotOptionROMEnable -VpSlot1LinkSpeed GEN4", "VpSlot1LinkSpeed")]
        [InlineData("Get-ImcBiosVfUSBPortsConfig -VpUsbPortRear on", "VpUsbPortRear")]
        [InlineData("Get-ImcFirmwareBootDefinition -Type bios", "Type")]
        [InlineData("Get-ImcFirmwareBootUnit -Image next", "Image")]
        [InlineData("Get-ImcOneTimeBootDevice -Device pxe", "Device")]
        public void GetRefusesAnInvalidValueBeforeAnyQuery(string script, string parameter)
        {
            // The script runs with no Connect prefix and may produce no output, so its single
            // error must come from parameter validation before any query.
            ControllerFixture.Result result = fixture.Run(script);
            Assert.Empty(result.Output);
            Assert.Contains("Cannot validate argument on parameter '" + parameter + "'", Assert.Single(result.Errors));
        }
    }
}
