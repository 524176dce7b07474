/*
 * Exercises the generic query and import cmdlets and the filter helpers against the fixture's
 * server. The PowerShell tests run scripts through the fixture and compare dns; Dns first asserts
 * there were no errors, then reads the dn from either a UcsDn entry or a ManagedObject. The filter
 * tests parse text with CmdletUtils.ConvertToAbstractFilter and print the resulting tree with
 * Render in a compact prefix form such as eq(Model,C 240), so each expected tree can be written as
 * a string. The last test logs in directly through ImcHandle and MethodFactory to watch the
 * controller refuse an OR of 25 terms and accept it after HandleFilterMaxComponentLimit regroups
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;
using Xunit;

namespace Calranex.Imc.Tests
{
    [Collection("controller")]
    public class QueryTests
    {
        private ControllerFixture fixture;

        public QueryTests(ControllerFixture fixture)
        {
            this.fixture = fixture;
        }

        private List<string> Dns(ControllerFixture.Result result)
        {
            Assert.Empty(result.Errors);
            return result.Objects.Select(o => o is UcsDn ? ((UcsDn)o).Dn : ((ManagedObject)o).Dn).ToList();
        }

        [Fact]
        public void GetImcManagedObjectByDn()
        {
            // -Dn returns the single object typed by its class. With -Hierarchy, the object itself
            // comes first, followed by objects under it. An unknown dn returns nothing, and it
            // raises no error, because Dns asserts an empty error list.
            ControllerFixture.Result one = fixture.Run(fixture.Connect + "Get-ImcManagedObject -Dn sys/rack-unit-1");
            ComputeRackUnit unit = Assert.IsType<ComputeRackUnit>(Assert.Single(one.Objects));
            Assert.NotNull(unit.GetHandle());
            Assert.Equal("rack-unit-1", unit.Rn);
            List<string> hierarchy = Dns(fixture.Run(fixture.Connect + "Get-ImcManagedObject -Dn sys/rack-unit-1 -Hierarchy"));
            Assert.Equal("sys/rack-unit-1", hierarchy[0]);
            Assert.Contains("sys/rack-unit-1/mgmt/if-1", hierarchy);
            Assert.DoesNotContain(hierarchy, d => !d.StartsWith("sys/rack-unit-1"));
            Assert.Empty(Dns(fixture.Run(fixture.Connect + "Get-ImcManagedObject -Dn sys/rack-unit-9")));
        }

        [Fact]
        public void GetImcManagedObjectByClassIdOrTag()
        {
            // -ClassId is given in lower case here and is still expected to find both rack units,
            // while -XmlTag takes the XML tag in its original case.
            Assert.Equal(new string[] { "sys/rack-unit-1", "sys/rack-unit-2" }, Dns(fixture.Run(fixture.Connect + "Get-ImcManagedObject -ClassId computerackunit")));
            Assert.Equal(new string[] { "sys/rack-unit-2/mgmt/fw-system" },
                Dns(fixture.Run(fixture.Connect + "Get-ImcManagedObject -XmlTag firmwareRunning -Filter \"deployment -eq system -and dn -match 'unit-2'\" -DnList")));
            // A piped object limits -ClassId to the objects under it, so only the management
            // controller of rack unit 1 is returned.
            Assert.Equal(new string[] { "sys/rack-unit-1/mgmt" },
                Dns(fixture.Run(fixture.Connect + "Get-ImcManagedObject -Dn sys/rack-unit-1 | Get-ImcManagedObject -ClassId MgmtController")));
            ControllerFixture.Result unknown = fixture.Run(fixture.Connect + "Get-ImcManagedObject -ClassId noSuchClass");
            // An unknown ClassId produces a warning rather than an error; Dns would fail on any
            // error.
            Assert.Contains(unknown.Warnings, w => w.Contains("Unknown ClassId noSuchClass"));
            Assert.Empty(Dns(unknown));
        }

        [Fact]
        public void GetImcManagedObjectWritesTheControllersError()
        {
            // Eleven equality terms joined by -or, with serverId running from 1 to 11, are sent to
            // the controller. Its refusal must appear in Errors, with the host address placed in
            // front of the controller's message.
            string filter = String.Join(" -or ", Enumerable.Range(1, 11).Select(i => "serverId -eq " + i));
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "Get-ImcManagedObject -ClassId ComputeRackUnit -Filter '" + filter + "'");
            Assert.Contains(result.Errors, e => e.Contains("127.0.0.1:Filter component limit exceeded"));
        }

        [Fact]
        public void GetImcChildListsFlattensAndSorts()
        {
            // Without -Hierarchy only direct children come back, so every dn has exactly three
            // parts, such as sys/rack-unit-2/mgmt.
            List<string> children = Dns(fixture.Run(fixture.Connect + "Get-ImcManagedObject -Dn sys/rack-unit-2 | Get-ImcChild"));
            Assert.Contains("sys/rack-unit-2/mgmt", children);
            Assert.DoesNotContain(children, d => d.Split('/').Length != 3);
            Assert.Equal(new string[] { "sys/rack-unit-2/mgmt" }, Dns(fixture.Run(fixture.Connect + "Get-ImcManagedObject -Dn sys/rack-unit-2 | Get-ImcChild -ClassId MgmtController")));
            // With -Hierarchy the whole subtree comes back, and the list must already be in
            // ordinal order as returned.
            List<string> hierarchy = Dns(fixture.Run(fixture.Connect + "Get-ImcManagedObject -Dn sys/rack-unit-2/mgmt | Get-ImcChild -Hierarchy"));
            Assert.Contains("sys/rack-unit-2/mgmt/if-1", hierarchy);
            Assert.Equal(hierarchy.OrderBy(d => d, StringComparer.Ordinal), hierarchy);
        }

        [Fact]
        public void GetImcStatusSummarisesTheController()
        {
            // The name and both versions are compared with fixed strings. The MAC, serial and
            // label are read from the server with Find(dn, attribute), so these checks follow
            // whatever the server's data holds for rack unit 1.
            ImcStatus status = Assert.IsType<ImcStatus>(Assert.Single(fixture.Run(fixture.Connect + "Get-ImcStatus").Objects));
            Assert.Equal("imc-standin", status.Name);
            Assert.Equal("2.0(13e)", status.FirmwareVersion);
            Assert.Equal("C240M4.2.0.13c.0.0001", status.BiosVersion);
            Assert.Equal(fixture.Server.Find("sys/rack-unit-1/mgmt/if-1", "mac"), status.MacAddress);
            Assert.Equal(fixture.Server.Find("sys/rack-unit-1/mgmt", "serial"), status.Serial);
            Assert.Equal(fixture.Server.Find("sys/rack-unit-1", "usrLbl"), status.UserLabel);
        }

        [Fact]
        public void ImportImcXmlSendsTheDocument()
        {
            // The file name comes from a new Guid in the temp folder. The finally block writes the
            // original label back, imports it and deletes the file, so the server's data is
            // restored even when an assertion fails midway.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            string label = fixture.Server.Find("sys/rack-unit-2", "usrLbl");
            File.WriteAllText(path, "<configConfMo dn=\"sys/rack-unit-2\" inHierarchical=\"false\"><inConfig><computeRackUnit dn=\"sys/rack-unit-2\" usrLbl=\"imported\" /></inConfig></configConfMo>");
            try
            {
                // -WhatIf must leave the label unchanged; the check that it wrote no output is
                // made at the end of the try block.
                ControllerFixture.Result whatIf = fixture.Run(fixture.Connect + "Import-ImcXml -Path " + path + " -WhatIf");
                Assert.Equal(label, fixture.Server.Find("sys/rack-unit-2", "usrLbl"));
                // An import started while a transaction is open must be refused with a
                // "transaction in progress" error.
                ControllerFixture.Result inTransaction = fixture.Run(fixture.Connect + "Start-ImcTransaction\nImport-ImcXml -LiteralPath " + path + " -Force");
                Assert.Contains(inTransaction.Errors, e => e.Contains("transaction in progress"));
                // One script runs a good import and then an import of a missing file. The first
                // import writes the document it sent as a single string. The second only adds a
                // not-found error; the script is expected to keep running.
                ControllerFixture.Result result = fixture.Run(fixture.Connect + "Import-ImcXml -LiteralPath " + path + " -Force\nImport-ImcXml -Path " + path + ".missing -Force");
                Assert.Contains("usrLbl=\"imported\"", (string)Assert.Single(result.Objects));
                Assert.Equal("imported", fixture.Server.Find("sys/rack-unit-2", "usrLbl"));
                Assert.Contains(result.Errors, e => e.Contains(".missing not found"));
                Assert.Empty(whatIf.Objects);
            }
            finally
            {
                File.WriteAllText(path, "<configConfMo dn=\"sys/rack-unit-2\" inHierarchical=\"false\"><inConfig><computeRackUnit dn=\"sys/rack-unit-2\" usrLbl=\"" + label + "\" /></inConfig></configConfMo>");
                fixture.Run(fixture.Connect + "Import-ImcXml -Path " + path + " -Force");
                File.Delete(path);
            }
        }

        /// <summary>
        /// The name is the class name in lower case with "Filter" removed; for example, EqFilter
        /// gives eq. A between filter prints both of its bounds, a property filter prints its
        /// property and value, and any other filter prints its children recursively, separated by
        /// commas.
        /// </summary>
        private static string Render(AbstractFilter filter)
        {
            string name = filter.GetType().Name.Replace("Filter", "").ToLowerInvariant();
            BwFilter between = filter as BwFilter;
            PropertyFilter property = filter as PropertyFilter;
            if (between != null)
            {
                return "bw(" + between.Property + "," + between.FirstValue + "," + between.SecondValue + ")";
            }
            if (property != null)
            {
                return name + "(" + property.Property + "," + property.Value + ")";
            }
            return name + "(" + String.Join(",", filter.GetChild<AbstractFilter>().Select(Render)) + ")";
        }

        [Theory]
        [InlineData("Model -eq 'C 240'", "eq(Model,C 240)")]
        [InlineData("Id -ne 2 -and Model -like 'C2*' -and Id -gt 0 -or Serial -match \"^F\"", "or(and(ne(Id,2),wcard(Model,^C2.*$),gt(Id,0)),wcard(Serial,^F))")]
        [InlineData("-not (Id -gt 1 -OR Id -le 0)", "not(or(gt(Id,1),le(Id,0)))")]
        [InlineData("Id -cbw 1,4", "bw(Id,1,4)")]
        [InlineData("Flags -anybit a,b -and Flags -allbits c", "and(anybit(Flags,a,b),allbits(Flags,c))")]
        [InlineData("Name -notlike 'x?' -and Name -notmatch abc-1 -and Id -ge -3 -and Id -lt 5", "and(not(wcard(Name,^x.$)),not(wcard(Name,abc-1)),ge(Id,-3),lt(Id,5))")]
        public void FilterGrammarBuildsTheFilterTree(string text, string expected)
        {
            // The cases show the expected parse. -like becomes a wildcard filter holding a regex
            // anchored with ^ and $, so 'C2*' becomes ^C2.*$ and 'x?' becomes ^x.$. -match keeps
            // its pattern unanchored. -notlike and -notmatch wrap the wildcard in not. -and binds
            // tighter than -or, the operators are case-insensitive (-OR), and -cbw gives a between
            // filter with both bounds.
            Assert.Equal(expected, Render(CmdletUtils.ConvertToAbstractFilter(text, "computeRackUnit")));
        }

        [Theory]
        [InlineData("Model -eq", "position 10: a value expected")]
        [InlineData("(Id -eq 1", "position 10: ')' expected")]
        [InlineData("Id -is 1", "position 4: a comparison operator expected")]
        public void FilterGrammarSaysWhereItFailed(string text, string message)
        {
            // Positions count from 1. "Model -eq" is 9 characters long, so a missing value is
            // reported at position 10; in "Id -is 1" the bad operator starts at position 4.
            Assert.Contains(message, Assert.Throws<ArgumentException>(() => CmdletUtils.ConvertToAbstractFilter(text, "computeRackUnit")).Message);
        }

        [Fact]
        public void FixFilterUsesTheXmlAttributeNames()
        {
            // Parsing keeps names as typed. FixFilter then rewrites them in place to the class's
            // XML attribute names, so USRLBL becomes usrLbl and Dn becomes dn.
            AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter("USRLBL -eq x -and Dn -eq y", "computeRackUnit");
            CmdletUtils.FixFilter(filter, "computeRackUnit");
            Assert.Equal("and(eq(usrLbl,x),eq(dn,y))", Render(filter));
        }

        [Fact]
        public void ComponentLimitNestsGroupsTheControllerAccepts()
        {
            // Twenty-five equality terms under one OR. Wrapped in a FilterFilter and sent as they
            // are, they must be refused with error code 103.
            OrFilter tooMany = new OrFilter();
            for (int i = 1; i <= 25; i++)
            {
                tooMany.AddChild(new EqFilter() { Class = "computeRackUnit", Property = "serverId", Value = i.ToString() });
            }
            // This handle is logged in directly, outside PowerShell, so MethodFactory can send the
            // filter without any cmdlet regrouping it first.
            ImcHandle handle = new ImcHandle();
            handle.Login("127.0.0.1", "admin", new System.Net.NetworkCredential("", "password").SecurePassword, true, (ushort)fixture.Server.Port, null);
            FilterFilter refused = new FilterFilter();
            refused.AddChild(tooMany);
            Assert.Equal(103, MethodFactory.ConfigResolveClass(handle, "computeRackUnit", refused, "false", null).ErrorCode);
            // The OR is expected back regrouped into OR groups of at most 10 terms each, so 25
            // terms give groups of 10, 10 and 5.
            AbstractFilter nested = CmdletUtils.HandleFilterMaxComponentLimit(handle, tooMany);
            Assert.Equal(new int[] { 10, 10, 5 }, nested.GetChild<OrFilter>().Select(g => g.GetChildCount()));
            // The same refused wrapper, which still holds tooMany, is sent again after
            // HandleFilterMaxComponentLimit has run. This time it is expected to succeed and to
            // return both rack units.
            ConfigResolveClass accepted = MethodFactory.ConfigResolveClass(handle, "computeRackUnit", refused, "false", null);
            // Logging out before the final assertion means a wrong count still ends the session.
            handle.Logout(null);
            Assert.Equal(2, accepted.OutConfigs.GetChildCount());
        }
    }
}
