/*
 * Tests FormDwnLoad against a local Web server. It must save the file to the temp folder whether
 * or not the response has a Content-Length, and Delete_File must remove it. A 404 must leave the
 * download incomplete.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace AC1Play.Tests
{
    public class FormDwnLoadTests
    {
        private static FormDwnLoad Download(Web web, string name)
        {
            FormDwnLoad form = null;
            Ui.Run(() =>
            {
                form = new FormDwnLoad { Link_File = web.Root + name, File_Name = name };
                form.ShowDialog();
                form.Dispose();
            });
            // The disposed form is returned, and only its properties and Delete_File are used
            // afterwards.
            return form;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)] // no Content-Length: the size is unknown
        public void Downloads_The_File_To_The_Temp_Folder_And_Delete_File_Removes_It(bool chunked)
        {
            // The bytes cycle from 0 to 255, because (byte)i wraps around. Any shifted or lost
            // chunk would therefore break the comparison.
            byte[] body = Enumerable.Range(0, 50000).Select(i => (byte)i).ToArray();
            string file = Path.GetTempPath() + "ac1play-pack.bin";
            FormDwnLoad form;
            using (var web = new Web { Chunked = chunked })
            {
                web.Files["ac1play-pack.bin"] = body;
                form = Download(web, "ac1play-pack.bin");
            }
            Assert.True(form.Is_Complete);
            Assert.Equal(body, File.ReadAllBytes(file));
            form.Delete_File();
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void A_Link_That_Answers_404_Is_Not_Complete()
        {
            using (var web = new Web())
                Assert.False(Download(web, "missing.bin").Is_Complete);
        }
    }
}
