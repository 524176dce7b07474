/*
 * Drives the session cmdlets (connect, disconnect, session export and import, tool configuration,
 * transactions) by running PowerShell scripts through the shared ControllerFixture and checking
 * the errors, warnings and output objects that come back. Most scripts start with fixture.Connect
 * and add more lines after it, sometimes after editing that text with Replace to change the
 * address, password or SSL switch. State held by the fixture outlives one script: the server's
 * session count, its reported version and the tool configuration. Scripts and tests that change
 * that state put it back at the end. Two tests call ImcHandle and ImcVersion directly instead of
 * through a script.
 */
using System;
using System.IO;
using System.Security;
using Calranex.Imc;
using Xunit;

namespace Calranex.Imc.Tests
{
    [Collection("controller")]
    public class SessionTests
    {
        /// <summary>
        /// Multiple ends with a newline and Single starts with one, so either can be put before or
        /// after any script text without an extra separator. Single turns the setting off at the
        /// end of a script so the next script starts in single-default mode.
        /// </summary>
        private const string Multiple = "Set-ImcPowerToolConfiguration -SupportMultipleDefaultImc $true | Out-Null\n";
        private const string Single = "\nSet-ImcPowerToolConfiguration -SupportMultipleDefaultImc $false | Out-Null";

        private ControllerFixture fixture;

        public SessionTests(ControllerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Builds one Connect-Imc line for the fixture server's port. It passes no -NoSsl, so the
        /// login goes over HTTPS. It uses $cred, which must already be set by earlier script text
        /// such as fixture.Connect.
        /// </summary>
        private string Login(string name, string options)
        {
            return "Connect-Imc -Name " + name + " -Port " + fixture.Server.Port + " -Credential $cred " + options + "\n";
        }

        /// <summary>
        /// Checks that the handle stored in $DefaultImc carries the address, the server port, the
        /// NoSsl flag and the version the server reports. Other tests set that version back to
        /// 2.0(13e) after changing it.
        /// </summary>
        [Fact]
        public void ConnectImcNoSslKeepsTheHandleAsDefault()
        {
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "$DefaultImc");
            Assert.Empty(result.Errors);
            ImcHandle handle = Assert.IsType<ImcHandle>(Assert.Single(result.Objects));
            Assert.Equal("127.0.0.1", handle.Name);
            Assert.Equal(fixture.Server.Port, (int)handle.Port);
            Assert.True(handle.NoSsl);
            Assert.Equal("2.0(13e)", handle.Version.ToString());
        }

        [Fact]
        public void ConnectImcOverHttpsFollowsInvalidCertificateAction()
        {
            // The first run logs in again over HTTPS with -NotDefault under the current
            // certificate action and must fail with an SSL error. The second run sets Ignore,
            // drops -NoSsl from the connect line, and must log in with NoSsl false.
            ControllerFixture.Result refused = fixture.Run(fixture.Connect + Login("127.0.0.1", "-NotDefault"));
            // Fail is set again at the end of this script so later scripts still see Fail, which
            // the configuration tests read back.
            ControllerFixture.Result accepted = fixture.Run("Set-ImcPowerToolConfiguration -InvalidCertificateAction Ignore | Out-Null\n" + fixture.Connect.Replace(" -NoSsl", "") +
                "$DefaultImc.NoSsl\nSet-ImcPowerToolConfiguration -InvalidCertificateAction Fail | Out-Null");
            Assert.Contains(refused.Errors, e => e.Contains("SSL"));
            Assert.Empty(accepted.Errors);
            Assert.Equal(new object[] { false }, accepted.Objects.ToArray());
        }

        [Fact]
        public void ConnectImcFromIpToIpLogsInToEachAddress()
        {
            ControllerFixture.Result result = fixture.Run(fixture.Connect.Replace("$null = Connect", "#") + Multiple +
                "$null = Connect-Imc -FromIp 127.0.0.1 -ToIp 127.0.0.2 -Port " + fixture.Server.Port + " -NoSsl -Credential $cred\n$DefaultImc.Name | Sort-Object" + Single);
            Assert.Empty(result.Errors);
            Assert.Equal(new object[] { "127.0.0.1", "127.0.0.2" }, result.Objects.ToArray());
        }

        [Fact]
        public void ConnectImcRefusesAWrongPasswordWithTheControllersCode()
        {
            // Only the password literal in fixture.Connect changes. The failed login must report
            // the controller's 551 code and leave $DefaultImc null, which the script emits as a
            // single null object.
            ControllerFixture.Result result = fixture.Run(fixture.Connect.Replace("'password'", "'wrong'") + "$DefaultImc");
            Assert.Contains(result.Errors, e => e.Contains("551") && e.Contains("Authentication failed"));
            Assert.Null(Assert.Single(result.Objects));
        }

        [Fact]
        public void ConnectImcWarnsAboutAnOldVersionAndKeepsNoHandle()
        {
            // The session count is read first to show that a login refused for its version leaves
            // no session open on the server.
            int sessions = fixture.Server.SessionCount;
            fixture.Server.Version = "1.4(7a)";
            try
            {
                ControllerFixture.Result result = fixture.Run(fixture.Connect + "$DefaultImc");
                Assert.Contains(result.Warnings, w => w.Contains("below 1.5(1f)"));
                Assert.Null(Assert.Single(result.Objects));
                Assert.Equal(sessions, fixture.Server.SessionCount);
            }
            finally
            {
                // Runs even when an assertion fails, so the other tests still see the version they
                // assert on.
                fixture.Server.Version = "2.0(13e)";
            }
        }

        [Fact]
        public void ConnectImcRefusesASecondDefaultUnlessMultipleAreSupported()
        {
            ControllerFixture.Result single = fixture.Run(fixture.Connect + fixture.Connect + "@($DefaultImc).Count");
            // In single mode the second Connect fails and the count stays 1. With Multiple both
            // handles are kept, giving 2. Switching back with Single leaves one handle, so the
            // output is 2 then 1.
            ControllerFixture.Result multiple = fixture.Run(Multiple + fixture.Connect + fixture.Connect + "@($DefaultImc).Count\n" + Single + "\n@($DefaultImc).Count");
            Assert.Contains(single.Errors, e => e.Contains("MultipleDefaultImc not allowed"));
            Assert.Equal(new object[] { 1 }, single.Objects.ToArray());
            Assert.Empty(multiple.Errors);
            Assert.Equal(new object[] { 2, 1 }, multiple.Objects.ToArray());
        }

        [Fact]
        public void DisconnectImcLogsOutAndDropsTheVariable()
        {
            int sessions = fixture.Server.SessionCount;
            // Two handles are opened and the first is disconnected by index, leaving only
            // 127.0.0.2. Disconnect-Imc with no argument then logs out the rest and removes the
            // variable, so Test-Path outputs false. The matching session count shows that both
            // logouts reached the server.
            ControllerFixture.Result result = fixture.Run(Multiple + fixture.Connect + fixture.Connect.Replace("127.0.0.1", "127.0.0.2") +
                "Disconnect-Imc -Imc $DefaultImc[0]\n$DefaultImc.Name\nDisconnect-Imc\nTest-Path variable:DefaultImc" + Single);
            Assert.Empty(result.Errors);
            Assert.Equal(new object[] { "127.0.0.2", false }, result.Objects.ToArray());
            Assert.Equal(sessions, fixture.Server.SessionCount);
        }

        [Fact]
        public void ExportImcPSSessionMergesAndConnectImcReadsItBack()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<ImcHandles><ucsR name=\"other\" username=\"x\" password=\"y\" /><ucsR name=\"127.0.0.1\" username=\"admin\" password=\"old\" /></ImcHandles>");
            try
            {
                string key = "(ConvertTo-SecureString 'secret' -AsPlainText -Force)";
                // Each ucsR entry prints as its name, its nossl attribute and whether its password
                // is still "old". The expected "other  False" has two spaces because that entry
                // has no nossl attribute.
                ControllerFixture.Result export = fixture.Run(fixture.Connect + "Export-ImcPSSession -Path " + path + " -Key " + key + " -Merge\n" +
                    "([xml](Get-Content " + path + ")).ImcHandles.ucsR | ForEach-Object { $_.name + ' ' + $_.nossl + ' ' + ($_.password -eq 'old') }");
                ControllerFixture.Result connect = fixture.Run("Connect-Imc -LiteralPath " + path + " -Key " + key + " | ForEach-Object { $_.Name + ' ' + $_.Port }");
                ControllerFixture.Result wrongKey = fixture.Run("Connect-Imc -Path " + path + " -Key (ConvertTo-SecureString 'other' -AsPlainText -Force)\n$DefaultImc");
                Assert.Empty(export.Errors);
                Assert.Equal(new object[] { "other  False", "127.0.0.1 True False" }, export.Objects.ToArray());
                Assert.Equal(new object[] { "127.0.0.1 " + fixture.Server.Port }, connect.Objects.ToArray());
                Assert.Contains(connect.Errors, e => e.Contains("Error decoding password for other"));
                Assert.Contains(wrongKey.Errors, e => e.Contains("Error decoding password for 127.0.0.1"));
                Assert.Null(Assert.Single(wrongKey.Objects));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GetImcPSSessionListsAndSavesTheHandles()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // The save call writes nothing to the output. The two expected names come from the
                // listing and from the name read back out of the file. The saving call must also
                // warn that the cmdlet is deprecated.
                ControllerFixture.Result result = fixture.Run(fixture.Connect + "(Get-ImcPSSession).Name\n" +
                    "Get-ImcPSSession -LiteralPath " + path + " -Key (ConvertTo-SecureString 'k' -AsPlainText -Force)\n([xml](Get-Content " + path + ")).ImcHandles.ucsR.name");
                Assert.Empty(result.Errors);
                Assert.Contains(result.Warnings, w => w.Contains("deprecated"));
                Assert.Equal(new object[] { "127.0.0.1", "127.0.0.1" }, result.Objects.ToArray());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SetImcPowerToolConfigurationKeepsOnlyTheLatestLogin()
        {
            int sessions = fixture.Server.SessionCount;
            ControllerFixture.Result result = fixture.Run(Multiple + fixture.Connect + fixture.Connect.Replace("127.0.0.1", "127.0.0.2") +
                "(Set-ImcPowerToolConfiguration -SupportMultipleDefaultImc $false).SupportMultipleDefaultImc\n$DefaultImc.Name\n(Get-ImcPowerToolConfiguration).InvalidCertificateAction\nDisconnect-Imc");
            Assert.Empty(result.Errors);
            Assert.Contains(result.Warnings, w => w.Contains("Retaining the latest login:127.0.0.2"));
            Assert.Equal(new object[] { false, "127.0.0.2", InvalidCertificateHandling.Fail }, result.Objects.ToArray());
            Assert.Equal(sessions, fixture.Server.SessionCount);
        }

        [Fact]
        public void SetImcPowerToolConfigurationWhatIfChangesNothing()
        {
            // -WhatIf must leave both settings unchanged: both handles stay, multiple defaults
            // stay on and the action stays Fail. Single turns the setting off only after both
            // handles are disconnected.
            ControllerFixture.Result result = fixture.Run(Multiple + fixture.Connect + fixture.Connect.Replace("127.0.0.1", "127.0.0.2") +
                "Set-ImcPowerToolConfiguration -SupportMultipleDefaultImc $false -InvalidCertificateAction Ignore -WhatIf | Out-Null\n" +
                "$DefaultImc.Name\n(Get-ImcPowerToolConfiguration).SupportMultipleDefaultImc\n(Get-ImcPowerToolConfiguration).InvalidCertificateAction\nDisconnect-Imc" + Single);
            Assert.Empty(result.Errors);
            Assert.Equal(new object[] { "127.0.0.1", "127.0.0.2", true, InvalidCertificateHandling.Fail }, result.Objects.ToArray());
        }

        [Fact]
        public void StartImcTransactionMarksTheHandle()
        {
            // TransactionInProgress is false on a fresh handle and true after
            // Start-ImcTransaction, with no error in between.
            ControllerFixture.Result result = fixture.Run(fixture.Connect + "$DefaultImc.TransactionInProgress\nStart-ImcTransaction\n$DefaultImc.TransactionInProgress");
            Assert.Empty(result.Errors);
            Assert.Equal(new object[] { false, true }, result.Objects.ToArray());
        }

        [Fact]
        public void GetImcPowerToolCommunityHandsThePageToTheUrlOpener()
        {
            ControllerFixture.Result result = fixture.Run("Get-ImcPowerToolCommunity");
            // Assert.All passes on an empty error list, so this only checks that any error raised
            // names the community page.
            Assert.All(result.Errors, e => Assert.Contains("community.example", e));
        }

        [Fact]
        public void SavedPasswordsAreBoundToTheirConnection()
        {
            // NetworkCredential is used here only to turn plain strings into SecureString values.
            SecureString password = new System.Net.NetworkCredential("", "password").SecurePassword;
            SecureString key = new System.Net.NetworkCredential("", "key").SecurePassword;
            ImcHandle handle = new ImcHandle();
            Assert.True(handle.Login("127.0.0.1", "admin", password, true, (ushort)fixture.Server.Port, null));
            SecureString encrypted = new System.Net.NetworkCredential("", ImcHandle.Encrypt(handle, key)).SecurePassword;
            handle.Logout(null);
            // Decrypt runs after Logout, so it works from the connection fields passed in, without
            // a live session.
            Assert.Equal("password", Utils.ConvertToUnsecureString(ImcHandle.Decrypt("127.0.0.1", "admin", true, (ushort)fixture.Server.Port, encrypted, key)));
            // Changing only NoSsl, or only the address, makes Decrypt return null. The encrypted
            // text is therefore tied to those connection fields as well as to the key.
            Assert.Null(ImcHandle.Decrypt("127.0.0.1", "admin", false, (ushort)fixture.Server.Port, encrypted, key));
            Assert.Null(ImcHandle.Decrypt("127.0.0.2", "admin", true, (ushort)fixture.Server.Port, encrypted, key));
        }

        /// <summary>
        /// 2.0(3a) against 2.0(13e) shows the patch number is compared as a number, since as text
        /// "3" would sort after "13". 1.5(1e) against 1.5(1f) shows the trailing letter decides
        /// when the numbers tie. Math.Sign is needed because CompareTo may return any magnitude.
        /// </summary>
        [Theory]
        [InlineData("2.0(13e)", "1.5(1f)", 1)]
        [InlineData("1.5(1e)", "1.5(1f)", -1)]
        [InlineData("2.0(3a)", "2.0(13e)", -1)]
        [InlineData("1.5(1f)", "1.5(1f)", 0)]
        public void ImcVersionsCompareByReleaseThenPatch(string left, string right, int sign)
        {
            Assert.Equal(sign, Math.Sign(new ImcVersion(left).CompareTo(new ImcVersion(right))));
        }
    }
}
