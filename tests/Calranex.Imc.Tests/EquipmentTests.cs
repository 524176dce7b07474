/*
 * Checks the equipment, fault, sysdebug log, IP blocking and SNMP Get cmdlets by comparing the dns
 * they return with dns computed directly from the XML files in the data folder. Data merges every
 * element of those files by dn once and caches the result in a static field. Dns selects elements
 * by tag and by an optional attribute value, Below widens a set of dns to everything under them,
 * and Query runs a script after Connect and checks the type, tag and handle of each object it
 * returns. Both sides are sorted ordinally before they are compared, so the order in which a
 * cmdlet writes its objects does not matter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Calranex.Imc;
using Xunit;

namespace Calranex.Imc.Tests
{
    /// <summary>
    /// The equipment, fault and service Get cmdlets as a user runs them against the stand-in; the
    /// expected objects are read from the stand-in's data files.
    /// </summary>
    [Collection("controller")]
    public class EquipmentTests
    {
        /// <summary>
        /// Merged data, built on the first read of Data and shared by every test in the class; it
        /// stays null until that first read.
        /// </summary>
        private static Dictionary<string, XElement> data;

        private ControllerFixture fixture;

        public EquipmentTests(ControllerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Theory]
        [InlineData("Get-ImcFan", "equipmentFan", "Module", "2")]
        [InlineData("Get-ImcFanModule", "equipmentFanModule", "Operability", "degraded")]
        [InlineData("Get-ImcPsu", "equipmentPsu", "Model", "UCSC-PSU2-1400W")]
        [InlineData("Get-ImcEquipmentPsuColdRedundancy", "equipmentPsuColdRedundancy", "Enabled", "yes")]
        [InlineData("Get-ImcEquipmentIndicatorLed", "equipmentIndicatorLed", "Color", "green")]
        [InlineData("Get-ImcEquipmentTpm", "equipmentTpm", "Ownership", "owned")]
        [InlineData("Get-ImcFault", "faultInst", "Severity", "major")]
        [InlineData("Get-ImcSysdebugMEpLog", "sysdebugMEpLog", "Type", "SEL")]
        [InlineData("Get-ImcIpBlocking", "ipBlocking", "FailCount", "5")]
        [InlineData("Get-ImcSnmp", "commSnmp", "AdminState", "enabled")]
        [InlineData("Get-ImcSnmpUser", "commSnmpUser", "SecurityLevel", "authpriv")]
        public void ReturnsEveryObjectAndNarrowsByPropertyFilterAndXtraProperty(string cmdlet, string tag, string property, string value)
        {
            // The attribute in the data is looked up under CmdletUtils.FirstCharLower(property),
            // so each case's property must name an XML attribute in that form.
            List<string> all = Dns(tag, null, null);
            List<string> some = Dns(tag, CmdletUtils.FirstCharLower(property), value);
            // Every case must split the data: there must be at least two objects, and the value
            // must match at least one but not all of them, so each narrowed query proves that it
            // actually filtered something.
            Assert.True(all.Count >= 2);
            Assert.InRange(some.Count, 1, all.Count - 1);
            Assert.Equal(all, Query(cmdlet, tag));
            // The same narrowing is checked three ways, through a named parameter, a -Filter
            // expression and an -XtraProperty hashtable, and all three must give the same dns.
            Assert.Equal(some, Query(cmdlet + " -" + property + " '" + value + "'", tag));
            Assert.Equal(some, Query(cmdlet + " -Filter \"" + property + " -eq '" + value + "'\"", tag));
            Assert.Equal(some, Query(cmdlet + " -XtraProperty @{ " + property + " = '" + value + "' }", tag));
        }

        [Theory]
        [InlineData("Get-ImcFan", "equipmentFan")]
        [InlineData("Get-ImcFanModule", "equipmentFanModule")]
        [InlineData("Get-ImcPsu", "equipmentPsu")]
        [InlineData("Get-ImcEquipmentPsuColdRedundancy", "equipmentPsuColdRedundancy")]
        [InlineData("Get-ImcEquipmentIndicatorLed", "equipmentIndicatorLed")]
        [InlineData("Get-ImcEquipmentTpm", "equipmentTpm")]
        [InlineData("Get-ImcFault", "faultInst")]
        [InlineData("Get-ImcSysdebugMEpLog", "sysdebugMEpLog")]
        [InlineData("Get-ImcIpBlocking", "ipBlocking")]
        [InlineData("Get-ImcSnmp", "commSnmp")]
        [InlineData("Get-ImcSnmpUser", "commSnmpUser")]
        public void HierarchyBringsTheObjectsBelow(string cmdlet, string tag)
        {
            // -Hierarchy returns each object of the tag together with every object under it, of
            // any tag. For that reason Query gets null and skips its tag check, and Below keeps
            // the root dns themselves.
            Assert.Equal(Below(Dns(tag, null, null)), Query(cmdlet + " -Hierarchy", null));
        }

        [Theory]
        [InlineData("Get-ImcFanModule -Id 2 | Get-ImcFan", "equipmentFan", "Get-ImcFanModule -Id 2")]
        [InlineData("Get-ImcFanModule -RackUnit 2", "equipmentFanModule", "'sys/rack-unit-2'")]
        [InlineData("Get-ImcPsu -RackUnit 2", "equipmentPsu", "'sys/rack-unit-2'")]
        [InlineData("Get-ImcEquipmentPsuColdRedundancy -RackUnit 1", "equipmentPsuColdRedundancy", "'sys/rack-unit-1'")]
        [InlineData("Get-ImcEquipmentIndicatorLed -RackUnit 2", "equipmentIndicatorLed", "'sys/rack-unit-2'")]
        [InlineData("Get-ImcEquipmentTpm -ComputeBoard 2", "equipmentTpm", "'sys/rack-unit-2/board'")]
        [InlineData("Get-ImcPsu | Get-ImcFault", "faultInst", "Get-ImcPsu")]
        [InlineData("Get-ImcFan -Module 2 | Get-ImcFault", "faultInst", "Get-ImcFan -Module 2")]
        [InlineData("Get-ImcFault -Psu 1/2", "faultInst", "'sys/rack-unit-1/psu-2'")]
        [InlineData("Get-ImcManagedObject -Dn sys/rack-unit-1/mgmt | Get-ImcSysdebugMEpLog", "sysdebugMEpLog", "'sys/rack-unit-1/mgmt'")]
        [InlineData("Get-ImcManagedObject -Dn sys/rack-unit-2/mgmt/if-1 | Get-ImcIpBlocking", "ipBlocking", "'sys/rack-unit-2/mgmt/if-1'")]
        public void TakesItsParentFromThePipelineOrAShortId(string script, string tag, string parents)
        {
            // The parents column is either a script that writes objects or a quoted dn. The
            // ForEach-Object turns both into dns: 'sys/rack-unit-2' passes through unchanged,
            // while Get-ImcPsu yields the Dn of each psu.
            List<string> parentDns = fixture.Run(fixture.Connect + parents + " | ForEach-Object { if ($_ -is [string]) { $_ } else { $_.Dn } }").Objects.Cast<string>().ToList();
            // An object is expected when it lies anywhere below a parent. The added '/' stops
            // sys/rack-unit-1 from also matching sys/rack-unit-10.
            List<string> expected = Dns(tag, null, null).Where(dn => parentDns.Exists(parent => dn.StartsWith(parent + "/", StringComparison.Ordinal))).ToList();
            // Requiring at least one object but not all of them shows that the parent really
            // narrowed the result.
            Assert.InRange(expected.Count, 1, Dns(tag, null, null).Count - 1);
            Assert.Equal(expected, Query(script, tag));
        }

        [Theory]
        [InlineData("Get-ImcFan", "equipmentFan")]
        [InlineData("Get-ImcFanModule", "equipmentFanModule")]
        [InlineData("Get-ImcPsu", "equipmentPsu")]
        [InlineData("Get-ImcEquipmentPsuColdRedundancy", "equipmentPsuColdRedundancy")]
        [InlineData("Get-ImcEquipmentIndicatorLed", "equipmentIndicatorLed")]
        [InlineData("Get-ImcEquipmentTpm", "equipmentTpm")]
        [InlineData("Get-ImcFault", "faultInst")]
        [InlineData("Get-ImcSysdebugMEpLog", "sysdebugMEpLog")]
        [InlineData("Get-ImcIpBlocking", "ipBlocking")]
        [InlineData("Get-ImcSnmp", "commSnmp")]
        [InlineData("Get-ImcSnmpUser", "commSnmpUser")]
        public void QueriesEveryDefaultController(string cmdlet, string tag)
        {
            ControllerFixture.Result result = fixture.RunOnBoth(cmdlet);
            Assert.Empty(result.Errors);
            List<ManagedObject> objects = result.Objects.Cast<ManagedObject>().ToList();
            foreach (string name in new string[] { "127.0.0.1", "127.0.0.2" })
            {
                // With two default connections, each object comes back once per connection. The
                // objects are grouped by the Name of their handle, and each group must equal the
                // full set of dns for the tag.
                Assert.Equal(Dns(tag, null, null), Sorted(objects.Where(mo => mo.GetHandle().Name == name).Select(mo => mo.Dn)));
            }
        }

        [Theory]
        [InlineData("Get-ImcFan -Id 9", "Id")]
        [InlineData("Get-ImcFanModule -Tray 2", "Tray")]
        [InlineData("Get-ImcPsu -Operability working", "Operability")]
        [InlineData("Get-ImcEquipmentPsuColdRedundancy -Enabled YES", "Enabled")]
        [InlineData("Get-ImcEquipmentIndicatorLed -Color purple", "Color")]
        [InlineData("Get-ImcEquipmentTpm -Ownership none", "Ownership")]
        [InlineData("Get-ImcFault -Severity fatal", "Severity")]
        [InlineData("Get-ImcSysdebugMEpLog -Id 9", "Id")]
        [InlineData("Get-ImcIpBlocking -PenaltyTime 60", "PenaltyTime")]
        [InlineData("Get-ImcSnmp -Port 0", "Port")]
        [InlineData("Get-ImcSnmpUser -SecurityLevel authPriv", "SecurityLevel")]
        public void RefusesARejectedValueBeforeAnyQuery(string script, string parameter)
        {
            // No Connect precedes the script, so the test relies on parameter binding refusing the
            // value before any query. The one expected error is PowerShell's validation message,
            // and it names the parameter.
            ControllerFixture.Result result = fixture.Run(script);
            Assert.Empty(result.Output);
            string error = Assert.Single(result.Errors);
            Assert.StartsWith("Cannot validate argument on parameter '" + parameter + "'", error);
        }

        private List<string> Query(string script, string tag)
        {
            ControllerFixture.Result result = fixture.Run(fixture.Connect + script);
            Assert.Empty(result.Errors);
            List<string> dns = new List<string>();
            foreach (object item in result.Objects)
            {
                ManagedObject mo = Assert.IsAssignableFrom<ManagedObject>(item);
                // The .NET type name must be the XML tag with its first letter upper-cased; for
                // example, equipmentFan gives EquipmentFan.
                Assert.Equal(Char.ToUpperInvariant(mo.XmlTag[0]) + mo.XmlTag.Substring(1), mo.GetType().Name);
                // A null tag, as passed for -Hierarchy, accepts objects of any tag.
                Assert.True(tag == null || mo.XmlTag == tag);
                Assert.NotNull(mo.GetHandle());
                dns.Add(mo.Dn);
            }
            return Sorted(dns);
        }

        /// <summary>
        /// The dns of the objects of the tag in the stand-in's data, only those whose attribute has
        /// the value when an attribute is given.
        /// </summary>
        private static List<string> Dns(string tag, string attribute, string value)
        {
            // Casting a missing attribute to string gives null, so an element without the
            // attribute never matches a non-null value and is left out.
            return Sorted(Data.Values.Where(e => e.Name.LocalName == tag && (attribute == null || (string)e.Attribute(attribute) == value))
                .Select(e => (string)e.Attribute("dn")));
        }

        private static List<string> Below(List<string> roots)
        {
            // A dn counts as below a root when it equals the root or starts with the root followed
            // by '/'.
            return Sorted(Data.Keys.Where(dn => roots.Exists(root => dn == root || dn.StartsWith(root + "/", StringComparison.Ordinal))));
        }

        private static List<string> Sorted(IEnumerable<string> dns)
        {
            List<string> sorted = dns.ToList();
            // Ordinal sorting keeps the order independent of culture. Query sorts its result the
            // same way, so Assert.Equal can compare the lists element by element.
            sorted.Sort(StringComparer.Ordinal);
            return sorted;
        }

        private static Dictionary<string, XElement> Data
        {
            get
            {
                if (data == null)
                {
                    Dictionary<string, XElement> merged = new Dictionary<string, XElement>();
                    foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data"), "*.xml"))
                    {
                        foreach (XElement element in XElement.Load(file).Descendants())
                        {
                            string dn = (string)element.Attribute("dn");
                            if (!merged.ContainsKey(dn))
                            {
                                // The stored copy keeps only the element name. Attributes are
                                // copied in below and child elements are never copied, so Data is
                                // a flat map from dn to attributes.
                                merged[dn] = new XElement(element.Name);
                            }
                            foreach (XAttribute attribute in element.Attributes())
                            {
                                // When one dn appears in more than one file, all of its attributes
                                // are merged, and for an attribute present in several files the
                                // value from the file read later wins.
                                merged[dn].SetAttributeValue(attribute.Name, attribute.Value);
                            }
                        }
                    }
                    data = merged;
                }
                return data;
            }
        }
    }
}
