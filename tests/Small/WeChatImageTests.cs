using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using HouseClient.Tests.Main;
using HouseCommon;
using Xunit;

namespace HouseClient.Tests.Small
{
    /// <summary>
    /// 微信传图 from the house editor, against the WeChat web service stand-in (out/WeChatServer.exe on
    /// a free 127.0.0.1 port, reached through HostMap.txt).
    /// </summary>
    public class WeChatImageTests
    {
        [Fact]
        public void AnImageSentFromThePhoneAndClickedFillsTheHousePhotoList()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string inbox = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            ProcessStartInfo psi = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(CityManager.CurrentPath, "WeChatServer.exe"), port, inbox));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process server = Process.Start(psi))
            {
                Assert.StartsWith("WeChatServer listening", server.StandardOutput.ReadLine());
                try
                {
                    Start.HouseServerFixture.WithSetting(HttpClient.HostMapFileName, "*.qq.com=127.0.0.1:" + port, delegate
                    {
                        using (DbTestUser user = new DbTestUser())
                        {
                            string cityConfig = Path.Combine(CityManager.ZalvavanPath, "cityconfig.xml");
                            if (!File.Exists(cityConfig))
                            {
                                File.WriteAllText(cityConfig, "<root><music><i t=\"轻音乐\" url=\"http://127.0.0.1:1/a.mp3\" /></music></root>");
                            }
                            string[] photos = { user.Photo(Color.Red), user.Photo(Color.Blue) };
                            using (HouseEdit edit = new HouseEdit())
                            {
                                edit.Show();
                                PictureBox clicked = Receive(edit, inbox, photos);
                                List<HouseImage> images = edit._houseImageList;
                                Assert.Equal(clicked.Name, images.Single().LocalImage);
                                Assert.Equal(HouseImageEnum.HouseImage, images[0].ImageType);
                            }
                        }
                    });
                }
                finally
                {
                    server.Kill();
                    server.WaitForExit();
                    Directory.Delete(inbox, true);
                }
            }
        }

        /// <summary>
        /// Opens the helper by the editor's link; once signed in, the photos are sent (put into the
        /// stand-in's inbox); when both have come, the second is clicked and the helper closed.
        /// </summary>
        private static PictureBox Receive(HouseEdit edit, string inbox, string[] photos)
        {
            PictureBox clicked = null;
            bool sent = false;
            Stopwatch watch = Stopwatch.StartNew();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    Form helper = HouseEdit._WeChat8;
                    if (helper == null || !helper.Visible)
                    {
                        return;
                    }
                    Panel panel = MessageBoxCatcher.Field<Panel>(helper, "panel1");
                    List<PictureBox> received = panel.Controls.OfType<PictureBox>().Where(p => p.Name != "pictureBox1").ToList();
                    if (!sent && panel.Controls.Contains(MessageBoxCatcher.Field<Label>(helper, "label1")))
                    {
                        foreach (string photo in photos)
                        {
                            File.Move(photo, Path.Combine(inbox, Path.GetFileName(photo)));
                        }
                        sent = true;
                    }
                    else if (received.Count == photos.Length)
                    {
                        clicked = received[0];
                        MessageBoxCatcher.Call(helper, "pic_MouseClick", clicked, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                        helper.Close();
                    }
                    else if (watch.Elapsed.TotalSeconds > 60)
                    {
                        helper.Close();
                    }
                };
                timer.Start();
                MessageBoxCatcher.Call(edit, "linkLabel4_LinkClicked", null, null);
            }
            // Signs out and lets the helper's threads end with the stand-in.
            Form closed = HouseEdit._WeChat8;
            MessageBoxCatcher.Call(closed, "logoutToolStripMenuItem_Click", null, EventArgs.Empty);
            closed.Dispose();
            HouseEdit._WeChat8 = null;
            Assert.NotNull(clicked);
            return clicked;
        }
    }
}
