/*
 * Downloads one file over HTTP into the temp folder while showing progress, then closes itself.
 * Link_File and File_Name must be set before the form loads, because the Load handler reads both
 * to build the target path, removes any leftover copy and starts File_DownLoad. The download
 * streams the body in 8 KB chunks, sets the size label once and moves the progress bar after every
 * chunk. Is_Complete ends up true only when the whole body was written, and false after any
 * failure.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net.Http;

namespace AC1Play
{
    public partial class FormDwnLoad : Form
    {
        public string Link_File { get; set; }
        public string File_Name { get; set; }
        public bool Is_Complete { get; set; }
        /// <summary>
        /// Full target path, set in the Load handler as the temp folder plus File_Name; Delete_File
        /// reads it, so it must be set before that call.
        /// </summary>
        private string Temp_File;

        //-------------------------------------------------------
        public FormDwnLoad()
        {
            InitializeComponent();
            Is_Complete = false;
        }
        //-------------------------------------------------------
        private void FormDwnLoad_Load(object sender, EventArgs e)
        {
            LblPath.Text = "Đang tải tập tin " + File_Name + " ...";
            Temp_File = Path.GetTempPath() + File_Name;
            Delete_File();
            // Not awaited: the async void method keeps running after Load returns and closes the
            // form itself when it finishes or fails.
            File_DownLoad(Link_File, Temp_File);
        }
        //----------------------------
        private async void File_DownLoad(string fileUrl, string savePath)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // ResponseHeadersRead lets the call return once headers arrive, so the body is
                    // read as a stream instead of being buffered whole first.
                    using (HttpResponseMessage response = await client.GetAsync(fileUrl, HttpCompletionOption.ResponseHeadersRead))
                    {
                        // A non-success status throws here and lands in the catch, leaving
                        // Is_Complete false.
                        response.EnsureSuccessStatusCode();

                        using (Stream stream = await response.Content.ReadAsStreamAsync())
                        {
                            using (FileStream fileStream = new FileStream(savePath, FileMode.Create, FileAccess.Write, FileShare.None))
                            {
                                byte[] buffer = new byte[8192];
                                int byteRead = await stream.ReadAsync(buffer, 0, buffer.Length);
                                long? totalSize = response.Content.Headers.ContentLength;
                                // Integer division truncates: a Content-Length of 1,572,864 shows
                                // 1MB (1536KB); with no Content-Length both values are null and
                                // print as empty text.
                                LblPercent.Text = $"Dung lượng: {totalSize / (1024 * 1024)}MB ({totalSize / 1024}KB)";

                                long totalByteRead = 0;
                                while (byteRead > 0)
                                {
                                    await fileStream.WriteAsync(buffer, 0, byteRead);
                                    totalByteRead += byteRead;

                                    progressBar1.Invoke(new MethodInvoker(() =>
                                    {
                                        // The percentage is bytes so far over the total, e.g.
                                        // 4,194,304 of 8,388,608 gives 50; with no Content-Length
                                        // the total is unknown and the bar stays as it is.
                                        if (totalSize.HasValue)
                                            progressBar1.Value = (int)((totalByteRead / (double)totalSize) * 100);
                                    }));

                                    byteRead = await stream.ReadAsync(buffer, 0, buffer.Length);
                                }
                            }
                        }
                    }
                }
                // Reached only after a read returned 0 bytes, the end of the stream.
                Is_Complete = true;
            }
            catch
            {
                Is_Complete = false;
            }
            Close();
        }
        //------------------------------------
        public void Delete_File()
        {
            if (File.Exists(Temp_File))
            {
                try { File.Delete(Temp_File); } catch { }
            }
        }
    }
}
