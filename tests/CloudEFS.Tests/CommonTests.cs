/*
 * Tests of Common's settings and update helpers. They run against the test run's own config file
 * and base folder, both of which they change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CloudEFSStaticTools;
using Xunit;

namespace CloudEFS.Tests
{
    public class CommonTests
    {
        [Fact]
        public void ChangeAppSettings_AddsOrChangesAKeyThatGetAppSettingsThenReads()
        {
            // A fresh key each run means the first call takes the add branch and the second call
            // takes the change branch.
            string key = "test" + Guid.NewGuid().ToString("N");

            Common.ChangeAppSettings(new Dictionary<string, string> {{key, "first"}});
            Assert.Equal("first", Common.GetAppSettings(key));
            Common.ChangeAppSettings(new Dictionary<string, string> {{key, "second"}});
            Assert.Equal("second", Common.GetAppSettings(key));
        }

        [Fact]
        public void CheckUpdate_CountsTheNamedFilesWaitingInTheUpdateFolder()
        {
            // Only one of the two names in the list has a file here, so the count is 1. The folder
            // is removed afterwards so that later runs start without it.
            string update = Directory.CreateDirectory(Common.Local + "Update").FullName;
            File.WriteAllText(Path.Combine(update, "CloudEFS.exe"), "new");
            try
            {
                Assert.Equal(1, Common.CheckUpdate(new[] {"CloudEFS.exe", "CloudEFSCommon.dll"}));
            }
            finally
            {
                Directory.Delete(update, true);
            }
        }
    }
}
