/*
 * Tests the image-list and image-download cmdlets against a test image site. CcoSiteFixture starts
 * one site per test class on a port the system picks. Its Setup lines point the cmdlets at that
 * site as a proxy and log in with the site's own credentials. Its Run restores the process-wide
 * certificate action after each script. Each test lists images for a model or product id and
 * compares them with the site's settings. Other tests download images into a fresh temporary
 * folder, which Dispose removes, and check checksums, skipped and replaced files, progress records
 * and corrupt downloads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security.Cryptography;
using Calranex.Imc;
using CcoServer;
using Xunit;

namespace Calranex.Imc.Tests
{
    /// <summary>
    /// Starts the stand-in image site once for the tests on a free loopback port, and runs
    /// PowerShell scripts with the module imported, as a user would.
    /// </summary>
    public sealed class CcoSiteFixture : IDisposable
    {
        private CcoSettings settings;
        private ImageSite site;

        /// <summary>
        /// Port 0 is set before the site is built from these settings, so the system picks a free
        /// port. Setup therefore reads site.Port, while settings.Port stays 0.
        /// </summary>
        public CcoSiteFixture()
        {
            settings = CcoSettings.Load(CcoSettings.DefaultPath);
            settings.Port = 0;
            site = new ImageSite(settings);
            site.Start();
        }

        public CcoSettings Settings
        {
            get { return settings; }
        }

        public ImageSite Site
        {
            get { return site; }
        }

        /// <summary>
        /// Script lines that accept the site's self-signed certificate and set $proxy and $cred.
        /// </summary>
        public string Setup
        {
            get
            {
                // The proxy address is the site itself, so the cmdlets' requests reach it. The
                // password enters the script as plain text for ConvertTo-SecureString.
                return "$null = Set-ImcPowerToolConfiguration -InvalidCertificateAction Ignore\n" +
                    "$proxy = New-Object System.Net.WebProxy('http://127.0.0.1:" + site.Port + "')\n" +
                    "$cred = New-Object System.Management.Automation.PSCredential('" + settings.User + "', (ConvertTo-SecureString '" +
                    settings.Password + "' -AsPlainText -Force))\n";
            }
        }

        /// <summary>The names of the images the site lists for a product id.</summary>
        public string[] ImagesOf(uint mdfId)
        {
            // First throws when no product has this id, so a wrong constant fails the test at
            // once.
            return settings.Products.First(p => p.Id == mdfId).Images;
        }

        /// <summary>
        /// Runs the script in a new runspace that has the module imported; the certificate
        /// action it sets is put back afterwards, as it is shared by the whole process.
        /// </summary>
        public ControllerFixture.Result Run(string script)
        {
            // Read before the script runs, so the finally block can put it back even when
            // RunScript throws.
            InvalidCertificateHandling action = ServerCertificateHandling.InvalidCertificateAction;
            try
            {
                return ControllerFixture.RunScript(script);
            }
            finally
            {
                ServerCertificateHandling.InvalidCertificateAction = action;
            }
        }

        public void Dispose()
        {
            // Stops the site once every test in the class has run.
            site.Dispose();
        }
    }

    /// <summary>
    /// IClassFixture shares one site among these tests. xUnit builds a new instance for each test,
    /// which gives it a new folder, and calls Dispose after the test.
    /// </summary>
    public class CcoImageTests : IClassFixture<CcoSiteFixture>, IDisposable
    {
        /// <summary>
        /// Product ids passed as -MdfId and looked up through ImagesOf.
        /// </summary>
        private const uint C240M3 = 284296254u;
        private const uint C220M3 = 284296253u;

        private CcoSiteFixture fixture;
        private string folder;

        public CcoImageTests(CcoSiteFixture fixture)
        {
            this.fixture = fixture;
            // A GUID name keeps one test's files out of the next test's folder. The folder is not
            // created here, so Dispose checks that it exists.
            folder = Path.Combine(Path.GetTempPath(), "cco-images-" + Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            // Cleared in case a test set the flag without a download using it, so the flag cannot
            // carry over into the next test.
            fixture.Site.CorruptNextDownload = false;
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        private static List<UcsCcoImage> Images(ControllerFixture.Result result)
        {
            // IsType both checks and casts each object, so the first object that is not an image
            // fails the test.
            return result.Objects.Select(o => Assert.IsType<UcsCcoImage>(o)).ToList();
        }

        private static string Md5Of(string file)
        {
            // Gives lower-case hex, the same form AssertOncePerMd5 requires of ChecksumMd5.
            return Convert.ToHexStringLower(MD5.HashData(File.ReadAllBytes(file)));
        }

        /// <summary>
        /// Each image needs a 32-digit lower-case md5, a Url ending in its own name, a positive
        /// size, a version and a description. No two images may share a checksum, so an image
        /// listed under two products must appear only once.
        /// </summary>
        private static void AssertOncePerMd5(List<UcsCcoImage> images)
        {
            foreach (UcsCcoImage image in images)
            {
                Assert.Matches("^[0-9a-f]{32}$", image.ChecksumMd5);
                Assert.EndsWith("/" + image.ImageName, image.Url);
                Assert.True(image.Size > 0);
                Assert.False(string.IsNullOrEmpty(image.Version));
                Assert.False(string.IsNullOrEmpty(image.Description));
            }
            Assert.Equal(images.Count, images.Select(i => i.ChecksumMd5).Distinct().Count());
        }

        [Fact]
        public void ListsTheImagesOfAModelGivenInAnyCase()
        {
            // The model name is given in mixed case, and the names must equal the site's list for
            // that id, in the same order.
            ControllerFixture.Result result = fixture.Run(fixture.Setup +
                "Get-ImcCcoImageList -Credential $cred -Proxy $proxy -Model 'uCS C240 m3'");
            Assert.Empty(result.Errors);
            List<UcsCcoImage> images = Images(result);
            Assert.Equal(fixture.ImagesOf(C240M3), images.Select(i => i.ImageName));
            AssertOncePerMd5(images);
        }

        [Fact]
        public void ListsAnImageSharedByProductIdsOnce()
        {
            // The two ids form a PowerShell array. Union drops the images both ids list, and both
            // sides are sorted because order across ids is not checked.
            ControllerFixture.Result result = fixture.Run(fixture.Setup +
                "Get-ImcCcoImageList -Credential $cred -Proxy $proxy -MdfId " + C240M3 + "," + C220M3);
            Assert.Empty(result.Errors);
            List<UcsCcoImage> images = Images(result);
            Assert.Equal(fixture.ImagesOf(C240M3).Union(fixture.ImagesOf(C220M3)).OrderBy(n => n), images.Select(i => i.ImageName).OrderBy(n => n));
            AssertOncePerMd5(images);
        }

        [Fact]
        public void ListsTheImagesOfEveryKnownModel()
        {
            // With neither -Model nor -MdfId, the expected list is every product's images with
            // duplicates dropped.
            ControllerFixture.Result result = fixture.Run(fixture.Setup +
                "Get-ImcCcoImageList -Credential $cred -Proxy $proxy");
            Assert.Empty(result.Errors);
            List<UcsCcoImage> images = Images(result);
            IEnumerable<string> expected = fixture.Settings.Products.SelectMany(p => p.Images).Distinct().OrderBy(n => n);
            Assert.Equal(expected, images.Select(i => i.ImageName).OrderBy(n => n));
            AssertOncePerMd5(images);
        }

        [Fact]
        public void RefusesAnUnknownModelBeforeAnyRequest()
        {
            // The site counts the requests it receives; the same count after the run shows the
            // model was refused before any request.
            int requests = fixture.Site.RequestCount;
            ControllerFixture.Result result = fixture.Run(fixture.Setup +
                "Get-ImcCcoImageList -Credential $cred -Proxy $proxy -Model 'ucs c999 m9'");
            Assert.Contains("Invalid model name", Assert.Single(result.Errors));
            Assert.Empty(result.Output);
            Assert.Equal(requests, fixture.Site.RequestCount);
        }

        [Fact]
        public void AWrongPasswordEndsInTheSiteRefusal()
        {
            // $cred is redefined after Setup with the right user and a wrong password, and the
            // single error must carry the site's 401.
            ControllerFixture.Result result = fixture.Run(fixture.Setup +
                "$cred = New-Object System.Management.Automation.PSCredential('" + fixture.Settings.User +
                "', (ConvertTo-SecureString 'wrong' -AsPlainText -Force))\n" +
                "Get-ImcCcoImageList -Credential $cred -Proxy $proxy -Model 'ucs c240 m3'");
            Assert.Contains("(401) Unauthorized", Assert.Single(result.Errors));
            Assert.Empty(result.Output);
        }

        [Fact]
        public void DownloadsEachImageWithProgressAndChecksItsMd5()
        {
            // $images is written again at the end. The output must be exactly the listed images,
            // in order, so Get-ImcCcoImage must write nothing to the output itself.
            ControllerFixture.Result result = fixture.Run(fixture.Setup +
                "$images = Get-ImcCcoImageList -Credential $cred -Proxy $proxy -Model 'ucs c220 m3'\n" +
                "$images | Get-ImcCcoImage -Path '" + folder + "'\n" +
                "$images");
            Assert.Empty(result.Errors);
            List<UcsCcoImage> images = Images(result);
            Assert.Equal(fixture.ImagesOf(C220M3), images.Select(i => i.ImageName));
            // Each file must hash to its listed checksum. Each image name must also appear as a
            // progress activity in both a Processing record and a Completed record.
            foreach (UcsCcoImage image in images)
            {
                Assert.Equal(image.ChecksumMd5, Md5Of(Path.Combine(folder, image.ImageName)));
                Assert.Contains(result.Progress, p => p.Activity == image.ImageName && p.RecordType == ProgressRecordType.Processing);
                Assert.Contains(result.Progress, p => p.Activity == image.ImageName && p.RecordType == ProgressRecordType.Completed);
            }
        }

        [Fact]
        public void SkipsAFileThatMatchesAndReplacesOneThatDoesNot()
        {
            // Needs at least two images for the model: the first is downloaded and left matching,
            // and the second is overwritten with text.
            string[] names = fixture.ImagesOf(C220M3);
            string matching = Path.Combine(folder, names[0]);
            string stale = Path.Combine(folder, names[1]);
            DateTime written = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // After the first download, the script stamps the matching file with a 2001 write time
            // and overwrites the stale one. It then downloads all images with -Verbose. The last
            // two lines output the stale file's new MD5 and its expected checksum.
            ControllerFixture.Result result = fixture.Run(fixture.Setup +
                "$images = Get-ImcCcoImageList -Credential $cred -Proxy $proxy -Model 'ucs c220 m3'\n" +
                "$images[0] | Get-ImcCcoImage -Path '" + folder + "'\n" +
                "[System.IO.File]::SetLastWriteTimeUtc('" + matching + "', [DateTime]::new(2001, 1, 1, 0, 0, 0, [DateTimeKind]::Utc))\n" +
                "[System.IO.File]::WriteAllText('" + stale + "', 'not the image')\n" +
                "$images | Get-ImcCcoImage -Path '" + folder + "' -Verbose\n" +
                "(Get-FileHash -Algorithm MD5 '" + stale + "').Hash.ToLower()\n" +
                "$images[1].ChecksumMd5");
            Assert.Empty(result.Errors);
            // An unchanged write time shows the matching file was not written again.
            Assert.Equal(written, File.GetLastWriteTimeUtc(matching));
            Assert.Contains(result.Verbose, v => v.Contains(names[0] + " exists locally and md5 checksum matches. Skipping download."));
            Assert.Contains(result.Verbose, v => v.Contains(names[1] + " exists locally and md5 checksum does not match. Deleting file."));
            // Only the two hash strings reach the output, and equal strings show the stale file
            // was replaced by the right image.
            Assert.Equal(2, result.Output.Count);
            Assert.Equal(result.Output[1].BaseObject, result.Output[0].BaseObject);
        }

        [Fact]
        public void DeletesAndReportsACorruptDownload()
        {
            string name = fixture.ImagesOf(C220M3)[0];
            // The checksum error expected below depends on this flag, and Dispose clears it again.
            fixture.Site.CorruptNextDownload = true;
            ControllerFixture.Result result = fixture.Run(fixture.Setup +
                "$images = Get-ImcCcoImageList -Credential $cred -Proxy $proxy -Model 'ucs c220 m3'\n" +
                "$images[0] | Get-ImcCcoImage -Path '" + folder + "'");
            // The run must produce exactly one error, and the downloaded file must be gone from
            // the folder.
            Assert.Contains("does not match reference checksum", Assert.Single(result.Errors));
            Assert.False(File.Exists(Path.Combine(folder, name)));
        }
    }
}
