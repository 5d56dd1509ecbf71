using System;
using System.Collections.Generic;
using CloudEFSStaticTools;
using Xunit;

namespace CloudEFS.Tests
{
    public class CommonTests
    {
        [Fact]
        public void ChangeAppSettings_AddsOrChangesAKeyThatGetAppSettingsThenReads()
        {
            string key = "test" + Guid.NewGuid().ToString("N");

            Common.ChangeAppSettings(new Dictionary<string, string> {{key, "first"}});
            Assert.Equal("first", Common.GetAppSettings(key));
            Common.ChangeAppSettings(new Dictionary<string, string> {{key, "second"}});
            Assert.Equal("second", Common.GetAppSettings(key));
        }
    }
}
