using System.Collections.Generic;
using Xunit;

namespace EasyConnect.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void RecentFilesKeepTheFiveLatestNewestFirst()
        {
            MRUManager mru = MRUManager.Instance();
            foreach (string file in new List<string>(mru.GetMRUList()))
                mru.RemoveFile(file);

            foreach (string name in new[] { "a", "b", "c", "d", "e", "f" })
                mru.AddFile("/tmp/" + name + ".ecc");
            mru.AddFile("/tmp/c.ecc");

            Assert.Equal(new[] { "/tmp/c.ecc", "/tmp/f.ecc", "/tmp/e.ecc", "/tmp/d.ecc", "/tmp/b.ecc" }, mru.GetMRUList());
        }
    }
}
