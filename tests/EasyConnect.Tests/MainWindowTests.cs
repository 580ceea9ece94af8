/*
 * Checks the recent-files list of MRUManager: it keeps at most five files, newest first, and a
 * file added again moves to the front; the user's own entries are removed beforehand and put back
 * afterwards.
 */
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
            List<string> before = new List<string>(mru.GetMRUList());
            foreach (string file in before)
                mru.RemoveFile(file);
            try
            {
                foreach (string name in new[] { "a", "b", "c", "d", "e", "f" })
                    mru.AddFile("/tmp/" + name + ".ecc");
                // After six adds the list is f,e,d,c,b with a dropped; adding c again moves it to
                // the front, giving c,f,e,d,b.
                mru.AddFile("/tmp/c.ecc");

                Assert.Equal(new[] { "/tmp/c.ecc", "/tmp/f.ecc", "/tmp/e.ecc", "/tmp/d.ecc", "/tmp/b.ecc" }, mru.GetMRUList());
            }
            finally
            {
                // The list lives in the user's registry: the user's own recent files come back.
                foreach (string file in new List<string>(mru.GetMRUList()))
                    mru.RemoveFile(file);
                // Adding the old entries oldest first leaves the user's newest one on top again.
                for (int i = before.Count - 1; i >= 0; i--)
                    mru.AddFile(before[i]);
            }
        }
    }
}
