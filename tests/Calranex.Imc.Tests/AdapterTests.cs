/*
 * Runs PowerShell scripts through a shared ControllerFixture against the test controller and
 * checks the six adaptor and network-adapter Get cmdlets as a user would call them. Each theory
 * puts fixture.Connect in front of its script and hands it to fixture.Run, or hands a bare script
 * to RunOnBoth. It then asserts on the Result: no Errors and the expected Objects. The expected
 * counts follow the controller's data, which holds 3 objects of each adaptor class, 3 adapter
 * units and 8 adapter interfaces. Changing that data means changing these numbers.
 */
using System;
using System.Collections.Generic;
using Calranex.Imc;
using Xunit;

namespace Calranex.Imc.Tests
{
    /// <summary>
    /// The 'controller' collection keeps these tests from running in parallel with other classes of
    /// the collection. The constructor receives the ControllerFixture that the collection shares.
    /// </summary>
    [Collection("controller")]
    public class AdapterTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test but passes the same fixture every time.
        /// </summary>
        private ControllerFixture fixture;

        public AdapterTests(ControllerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Each row gives the cmdlet, run with no arguments, the exact type every result must have,
        /// and how many objects the controller holds.
        /// </summary>
        [Theory]
        [InlineData("Get-ImcAdaptorEthISCSIProfile", typeof(AdaptorEthISCSIProfile), 3)]
        [InlineData("Get-ImcAdaptorEthUSNICProfile", typeof(AdaptorEthUSNICProfile), 3)]
        [InlineData("Get-ImcAdaptorVMFexEthIf", typeof(AdaptorVMFexEthIf), 3)]
        [InlineData("Get-ImcAdaptorVMFexEthProfile", typeof(AdaptorVMFexEthProfile), 3)]
        [InlineData("Get-ImcNetworkAdapterUnit", typeof(NetworkAdapterUnit), 3)]
        [InlineData("Get-ImcNetworkAdapterEthIf", typeof(NetworkAdapterEthIf), 8)]
        public void ReturnsEveryObjectTypedWithItsHandle(string cmdlet, Type type, int count)
        {
            // Connect is script text put in front of the cmdlet, so the connection and the query
            // run in the same script.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + cmdlet);
            Assert.Empty(result.Errors);
            Assert.Equal(count, result.Objects.Count);
            HashSet<string> dns = new HashSet<string>();
            // Every object must have the row's type, carry the handle it was read through, and sit
            // under a rack unit.
            foreach (object item in result.Objects)
            {
                Assert.IsType(type, item);
                Assert.NotNull(((ManagedObject)item).GetHandle());
                Assert.StartsWith("sys/rack-unit-", ((ManagedObject)item).Dn);
                dns.Add(((ManagedObject)item).Dn);
            }
            // The set drops repeated Dns, so equality with count shows that no object came back
            // twice.
            Assert.Equal(count, dns.Count);
        }

        /// <summary>
        /// Each row gives a command that narrows by a property parameter, -Filter or -XtraProperty.
        /// It also gives the property checked on every result, a -like pattern its value must
        /// match, and the expected count. The checked property can differ from the one narrowed on:
        /// the -XtraProperty Mac row checks that ClassOfService is 4.
        /// </summary>
        [Theory]
        [InlineData("Get-ImcAdaptorEthISCSIProfile -DhcpTimeout 120", "DhcpTimeout", "120", 2)]
        [InlineData("Get-ImcAdaptorEthISCSIProfile -Filter \"InitiatorName -like '*:rack1-*'\"", "InitiatorName", "*:rack1-*", 2)]
        [InlineData("Get-ImcAdaptorEthISCSIProfile -XtraProperty @{PrimaryTargetIPAddress='10.30.0.21'}", "PrimaryTargetIPAddress", "10.30.0.21", 1)]
        [InlineData("Get-ImcAdaptorEthUSNICProfile -UsnicCount 58", "UsnicCount", "58", 2)]
        [InlineData("Get-ImcAdaptorEthUSNICProfile -Filter \"CoalescingType -eq 'IDLE'\"", "CoalescingType", "IDLE", 1)]
        [InlineData("Get-ImcAdaptorEthUSNICProfile -XtraProperty @{TransmitQueueCount=2}", "TransmitQueueCount", "2", 1)]
        [InlineData("Get-ImcAdaptorVMFexEthIf -Mtu 9000", "Mtu", "9000", 2)]
        [InlineData("Get-ImcAdaptorVMFexEthIf -Filter 'VlanMode -eq ACCESS -or ClassOfService -gt 3'", "ClassOfService", "[24]", 2)]
        [InlineData("Get-ImcAdaptorVMFexEthIf -XtraProperty @{Mac='00:25:B5:1C:02:00'}", "ClassOfService", "4", 1)]
        [InlineData("Get-ImcAdaptorVMFexEthProfile -LargeReceive disabled", "LargeReceive", "disabled", 1)]
        [InlineData("Get-ImcAdaptorVMFexEthProfile -Filter 'InterruptMode -eq MSIx -and -not (ReceiveSideScalingExtIpV6Hash -eq enabled)'", "ReceiveSideScalingExtIpV6Hash", "disabled", 1)]
        [InlineData("Get-ImcAdaptorVMFexEthProfile -XtraProperty @{Name='pts0'}", "Name", "pts0", 2)]
        [InlineData("Get-ImcNetworkAdapterUnit 1", "Slot", "1", 2)]
        [InlineData("Get-ImcNetworkAdapterUnit -Filter \"Model -like '*I350*'\"", "NumIntf", "4", 1)]
        [InlineData("Get-ImcNetworkAdapterUnit -XtraProperty @{NumIntf='2'}", "Model", "Calranex X710 10G 2-port", 2)]
        [InlineData("Get-ImcNetworkAdapterEthIf -Id 2", "Id", "2", 3)]
        [InlineData("Get-ImcNetworkAdapterEthIf -Filter \"Mac -like '00:25:B5:2A:02:*' -and Id -ge 3\"", "Mac", "00:25:B5:2A:02:2[23]", 2)]
        [InlineData("Get-ImcNetworkAdapterEthIf -XtraProperty @{Mac='00:25:B5:2B:01:11'}", "Id", "2", 1)]
        public void NarrowsByPropertyFilterAndXtraProperty(string command, string property, string like, int count)
        {
            // @() turns a single result or none into an array that still has Count. The script
            // outputs the count, then how many results break the pattern, so {count, 0} means the
            // right number came back and all of them match. Patterns are PowerShell wildcards:
            // '[24]' accepts 2 or 4, so both results of the -or filter must have ClassOfService 2
            // or 4.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "$r = @(" + command + ")\n$r.Count\n@($r | Where-Object { $_." + property + " -notlike '" + like + "' }).Count");
            Assert.Empty(result.Errors);
            Assert.Equal(new object[] { count, 0 }, result.Objects);
        }

        /// <summary>
        /// -Hierarchy adds the objects below each result. tags is the sorted, comma-joined set of
        /// XmlTag values expected among them.
        /// </summary>
        [Theory]
        [InlineData("Get-ImcAdaptorEthISCSIProfile", 3, "adaptorEthISCSIProfile")]
        [InlineData("Get-ImcAdaptorEthUSNICProfile", 3, "adaptorEthUSNICProfile")]
        [InlineData("Get-ImcAdaptorVMFexEthIf", 6, "adaptorVMFexEthIf,adaptorVMFexEthProfile")]
        [InlineData("Get-ImcAdaptorVMFexEthProfile", 3, "adaptorVMFexEthProfile")]
        [InlineData("Get-ImcNetworkAdapterUnit -Slot 2", 5, "networkAdapterEthIf,networkAdapterUnit")]
        [InlineData("Get-ImcNetworkAdapterEthIf", 8, "networkAdapterEthIf")]
        public void HierarchyBringsTheObjectsBelow(string command, int count, string tags)
        {
            // Outputs the count, the unique tags joined by commas, and how many objects lack a
            // handle. Example: -Slot 2 matches one of the 3 units, because the slot-1 row finds 2.
            // That unit plus the 4 interfaces the 1/2 row finds makes 5 objects with two tags.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "$r = @(" + command + " -Hierarchy)\n$r.Count\n($r | ForEach-Object { $_.XmlTag } | Sort-Object -Unique) -join ','\n@($r | Where-Object { $_.GetHandle() -eq $null }).Count");
            Assert.Empty(result.Errors);
            Assert.Equal(new object[] { count, tags, 0 }, result.Objects);
        }

        /// <summary>
        /// A parent is given as a short id, such as rack/adaptor/interface, or piped in from
        /// another Get cmdlet. A prefix ending in '/' holds each result below that exact parent, so
        /// a sibling whose name merely begins the same would not match.
        /// </summary>
        [Theory]
        [InlineData("Get-ImcAdaptorEthISCSIProfile -AdaptorHostEthIf 1/1/eth1", 1, "sys/rack-unit-1/adaptor-1/host-eth-eth1/")]
        [InlineData("Get-ImcAdaptorEthUSNICProfile -AdaptorHostEthIf 2/1/eth0", 1, "sys/rack-unit-2/adaptor-1/host-eth-eth0/")]
        [InlineData("Get-ImcAdaptorVMFexEthIf -AdaptorUnit 1/1", 2, "sys/rack-unit-1/adaptor-1/vmfex-eth-")]
        [InlineData("Get-ImcAdaptorVMFexEthIf -Name pts1 | Get-ImcAdaptorVMFexEthProfile", 1, "sys/rack-unit-1/adaptor-1/vmfex-eth-pts1/")]
        [InlineData("Get-ImcAdaptorVMFexEthProfile -AdaptorVMFexEthIf 2/1/pts0", 1, "sys/rack-unit-2/adaptor-1/vmfex-eth-pts0/")]
        [InlineData("Get-ImcNetworkAdapterUnit -RackUnit 2", 1, "sys/rack-unit-2/network-adapter-")]
        [InlineData("Get-ImcNetworkAdapterUnit -RackUnit 1 | Get-ImcNetworkAdapterEthIf", 6, "sys/rack-unit-1/network-adapter-")]
        [InlineData("Get-ImcNetworkAdapterEthIf -NetworkAdapterUnit 1/2", 4, "sys/rack-unit-1/network-adapter-2/")]
        public void TakesItsParent(string command, int count, string prefix)
        {
            // Example: rack 1 piped into the interface cmdlet gives 6 objects, the interfaces of
            // its two adapters, out of 8 in all.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + command);
            Assert.Empty(result.Errors);
            Assert.Equal(count, result.Objects.Count);
            foreach (object item in result.Objects)
            {
                Assert.StartsWith(prefix, ((ManagedObject)item).Dn);
            }
        }

        /// <summary>
        /// Each row gives the cmdlet and how many objects one controller returns.
        /// </summary>
        [Theory]
        [InlineData("Get-ImcAdaptorEthISCSIProfile", 3)]
        [InlineData("Get-ImcAdaptorEthUSNICProfile", 3)]
        [InlineData("Get-ImcAdaptorVMFexEthIf", 3)]
        [InlineData("Get-ImcAdaptorVMFexEthProfile", 3)]
        [InlineData("Get-ImcNetworkAdapterUnit", 3)]
        [InlineData("Get-ImcNetworkAdapterEthIf", 8)]
        public void QueriesEveryDefaultController(string cmdlet, int count)
        {
            // RunOnBoth gets no Connect prefix. The script expects the objects of two controllers:
            // twice the count, with handles named after both loopback addresses. Sort-Object
            // -Unique leaves one name per controller.
            ControllerFixture.Result result = fixture.RunOnBoth("$r = @(" + cmdlet + ")\n$r.Count\n($r | ForEach-Object { $_.GetHandle().Name } | Sort-Object -Unique) -join ','");
            Assert.Empty(result.Errors);
            Assert.Equal(new object[] { 2 * count, "127.0.0.1,127.0.0.2" }, result.Objects);
        }

        [Theory]
        [InlineData("Get-ImcAdaptorEthISCSIProfile -DhcpTimeout 30", "DhcpTimeout")]
        [InlineData("Get-ImcAdaptorEthUSNICProfile -CoalescingType idle", "CoalescingType")]
        [InlineData("Get-ImcAdaptorVMFexEthIf -IfType physical", "IfType")]
        [InlineData("Get-ImcAdaptorVMFexEthProfile -TcpSegment on", "TcpSegment")]
        [InlineData("Get-ImcNetworkAdapterUnit -Dn ('sys/' * 64)", "Dn")]
        [InlineData("Get-ImcNetworkAdapterEthIf -Dn ('sys/' * 64)", "Dn")]
        public void RefusesAValueItsValidationRejects(string command, string parameter)
        {
            // ('sys/' * 64) repeats the text into a 256-character Dn. Exactly one error and no
            // objects show that the rejected value stops the cmdlet.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + command);
            Assert.Empty(result.Objects);
            Assert.Contains("Cannot validate argument on parameter '" + parameter + "'", Assert.Single(result.Errors));
        }
    }
}
