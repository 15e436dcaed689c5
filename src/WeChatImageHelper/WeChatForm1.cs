/*
 * Shows a form that signs in to a web chat service by QR code, then receives pictures the user
 * sends and shows them as thumbnails. The constructor checks once whether the service's page can
 * be downloaded. Start() then launches WeiXinStart on a worker thread to fetch the QR code.
 * WeiXinThreadLogin polls until the code is scanned and sets up the session, and WeiXinThreadSync
 * long-polls for new messages and downloads images. The background threads share the static THIS,
 * R, WeiXinDic and left, and reach the UI through Invoke. When the window handle does not exist
 * yet, they record a status code that Start replays later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using WeChatImageHelper.Properties;

namespace WeChatImageHelper
{
	public class WeChatForm1 : Form
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Thumbnails with the newest first; ReLocation lays them out in this order.
		/// </summary>
		private LinkedList<PictureBox> Q = new LinkedList<PictureBox>();
		private Label label1;
		private Label label2;
		private Panel panel1;
		private PictureBox pictureBox1;
		private Label label3;
		private ToolTip toolTip1;
		private Label label4;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem delToolStripMenuItem;
		private SaveFileDialog saveFileDialog1;
		/// <summary>
		/// The single form instance; the static thread methods reach the UI through it, so the
		/// constructor must run before any of them.
		/// </summary>
		private static WeChatForm1 THIS;
		private static Req R = new Ashx();
		/// <summary>
		/// Session values: uuid, skey, sid and uin (URL-encoded), ticket, and sync (the JSON sync
		/// key list).
		/// </summary>
		private static Dictionary<string, string> WeiXinDic;
		private static Control Pic;
		private ToolStripMenuItem openToolStripMenuItem;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem clearToolStripMenuItem;
		private ToolStripMenuItem logoutToolStripMenuItem;
		/// <summary>
		/// 0 means idle or restart, 1 means UI up to date, and 2, 3, 4 and 7 are deferred actions
		/// (show QR, clear, exit message, scanned) that Start applies once the handle exists.
		/// </summary>
		public int status;
		/// <summary>
		/// Images that arrived before the window handle existed; Start adds them and clears the
		/// list.
		/// </summary>
		private List<Image> U = new List<Image>();
		/// <summary>
		/// Host prefix taken from the login redirect; every later request URL is built from it.
		/// </summary>
		public static string left;
		public EventHandler PictureClicked;
		#region Designer
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.delToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.saveFileDialog1.InitialDirectory=System.Environment.GetFolderPath( System.Environment.SpecialFolder.Desktop );
			this.saveFileDialog1.RestoreDirectory =true;
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label1.ForeColor = System.Drawing.Color.Silver;
			this.label1.Location = new System.Drawing.Point(208, 142);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(401, 70);
			this.label1.TabIndex = 0;
			this.label1.Text = "向自己(或好友)发送图片\r\n即可传图";
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(6, 6);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 450);
			this.panel1.TabIndex = 0;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label4.ForeColor = System.Drawing.Color.Silver;
			this.label4.Location = new System.Drawing.Point(135, 179);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(540, 70);
			this.label4.TabIndex = 5;
			this.label4.Text = "扫码成功\r\n正在获取用户信息，请等待。。。";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label3.ForeColor = System.Drawing.Color.Silver;
			this.label3.Location = new System.Drawing.Point(179, 156);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(470, 35);
			this.label3.TabIndex = 3;
			this.label3.Text = "正在获取信息，请稍等。。。";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label2.ForeColor = System.Drawing.Color.Silver;
			this.label2.Location = new System.Drawing.Point(233, 303);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(330, 70);
			this.label2.TabIndex = 2;
			this.label2.Text = "扫码登录微信网页版\r\n同步图片信息";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pictureBox1.Location = new System.Drawing.Point(289, 70);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(215, 215);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox1, "双击可刷新");
			this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.openToolStripMenuItem,
			this.delToolStripMenuItem,
			this.saveToolStripMenuItem,
			this.toolStripSeparator1,
			this.clearToolStripMenuItem,
			this.logoutToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(125, 120);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Image = global::WeChatImageHelper.Properties.Resources.InsertPictureHS1;
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.openToolStripMenuItem.Text = "打开";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// delToolStripMenuItem
			// 
			this.delToolStripMenuItem.Image = global::WeChatImageHelper.Properties.Resources.DeleteHS;
			this.delToolStripMenuItem.Name = "delToolStripMenuItem";
			this.delToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.delToolStripMenuItem.Text = "删除";
			this.delToolStripMenuItem.Click += new System.EventHandler(this.delToolStripMenuItem_Click);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Image = global::WeChatImageHelper.Properties.Resources.saveHS1;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.saveToolStripMenuItem.Text = "另存为";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
			// 
			// clearToolStripMenuItem
			// 
			this.clearToolStripMenuItem.Image = global::WeChatImageHelper.Properties.Resources.XSDSchema_ClearWorkspaceCmd;
			this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
			this.clearToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.clearToolStripMenuItem.Text = "清空";
			this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
			// 
			// logoutToolStripMenuItem
			// 
			this.logoutToolStripMenuItem.Image = global::WeChatImageHelper.Properties.Resources.Edit_UndoHS;
			this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
			this.logoutToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.logoutToolStripMenuItem.Text = "退出登录";
			this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "图片文件|*.jpg|所有文件|*.*";
			// 
			// WeChatForm1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(812, 461);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WeChatForm1";
			this.Text = "微信传图";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		
		}
		#endregion

		/// <summary>
		/// Shared by all instances: 0 means not yet tested, 1 means reachable and -1 means
		/// unreachable, in which case Start does nothing.
		/// </summary>
		private static int tls12available = 0;

		public WeChatForm1()
		{
		    InitializeComponent();
		    THIS = this;
			// Only the waiting label stays visible until Start or a worker thread changes the
			// panel.
			panel1.Controls.Clear();
			panel1.Controls.Add(label3);
		    R.UserAgent = "Mozilla/5.0 (Windows NT 6.2; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/27.0.1453.93 Safari/537.36";
			if (tls12available == 0) tls12available = IsHttpClassValid() ? 1 : -1;
			if (tls12available < 0) {
				label3.Text = "您的网络打不开 http://wx.qq.com\r\n\r\n传图可使用单多多手机版";
				label3.Location = new Point(label3.Location.X - 80, label3.Location.Y);
			}
		}

		public void AddPicture(Image img)
		{
			// While the QR box is not shown, the hint label1 appears only when there are four or
			// fewer thumbnails. With more it is removed, along with the other placeholders.
			if (!panel1.Controls.Contains(pictureBox1)) {
				if (Q.Count > 4) Remove4();
				else if (!panel1.Controls.Contains(label1)) panel1.Controls.Add(label1);
			}
			// A null image only refreshes that placeholder state; callers use this after deleting
			// or clearing.
			if (img == null) return;
			PictureBox p = new PictureBox();
			p.BackgroundImage = CutImage(img as Bitmap, 160);
			p.BackgroundImageLayout = ImageLayout.Zoom;
			p.BackColor = Color.White;
			p.Cursor = Cursors.Hand;
			p.Size = new Size(160 - 16, 90 - 9); //16:9
			p.ContextMenuStrip = this.contextMenuStrip1;
			// AddFirst plus ReLocation puts the newest picture in the top-left cell and shifts the
			// others on.
			Q.AddFirst(p);
			panel1.Controls.Add(p);
			DateTime dt = DateTime.Now;
			string tt = "上传时间  " + dt.Hour + ":" + dt.Minute.ToString("d2") + ":" + dt.Second.ToString("d2") + "\r\n点击添加";
			toolTip1.SetToolTip(p, tt);
			p.MouseClick += new MouseEventHandler(pic_MouseClick);
			ReLocation();
			string folder = Path.Combine(HouseCommon.CityManager.CurrentPath, "temp");
			if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
			string filePath = Path.Combine(folder, Guid.NewGuid().ToString("N")) + ".jpg";
			// The saved file path is kept in the control's Name, and open, save, delete and clear
			// find the file through it. The source image can then be disposed, because the
			// thumbnail is a separate bitmap.
			img.Save(p.Name = filePath);
			img.Dispose();
		}

		/// <summary>
		/// Places thumbnails in a grid of five columns, 155 px wide and 90 px tall. For example,
		/// index 7 goes to row 1, column 2, at (310, 90). The scroll offset is subtracted because
		/// locations in an AutoScroll panel are relative to the visible area.
		/// </summary>
		private void ReLocation()
		{
			int i = 0;
			foreach (var p in Q) {
				int y = (i / 5) * (90);
				int x = (i % 5) * (144 + 11);
				p.Location = new Point(x, y - panel1.VerticalScroll.Value);
				i++;
			}
		}

		private void pic_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) {
				if (this.PictureClicked != null) this.PictureClicked(sender, e);
			}
		}

		/// <summary>
		/// Any exception, or a response under 1000 bytes, counts as unreachable.
		/// </summary>
		public static bool IsHttpClassValid()
		{
			try
			{
				WinHttpClass w = new WinHttpClass();
				if (w == null) return false;
				byte[] bs = R.DownloadDataWinHttp("https://wx.qq.com", null, null);
				if (bs.Length < 1000) return false;
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Halves both dimensions until the width is below 2 × minWidth. With minWidth 160, a width
		/// of 1280 goes 640, 320, 160, and a width of 1000 ends at 250. Bitmaps narrower than 320
		/// are copied unchanged.
		/// </summary>
		private static Bitmap CutImage(Bitmap bit, int minWidth)
		{
			if (bit == null || bit.Width < minWidth * 2) return new Bitmap(bit);
			int w = bit.Width;
			int h = bit.Height;
			while (w >= minWidth + minWidth) {
				w /= 2;
				h /= 2;
			}
			var bx = new Bitmap(w, h, bit.PixelFormat);
			Graphics g = Graphics.FromImage(bx);
			g.DrawImage(bit, 0, 0, w, h);
			g.Dispose();
			return bx;
		}

		private static string GetRandomNumber(int len)
		{
			Random rd = new Random();
			var sb = new StringBuilder();
			// The first digit is 1–9, so the number has no leading zero and is exactly len digits
			// long.
			sb.Append((char)(rd.Next(9) + '1'));
			for (int i = 1; i < len; i++) sb.Append((char)(rd.Next(10) + '0'));
			return sb.ToString();
		}

		private static void WeiXinThreadLogin()
		{
			string url = "https://login.wx.qq.com/cgi-bin/mmwebwx-bin/login?loginicon=true&uuid=" + WeiXinDic["uuid"] +
                "&tip=0&_=" + Std.NowTick13;
			// Tries at most 10 times. The loop stops early on a double-click of the QR box
			// (clicked), on logout, or when the uuid is gone.
			for (int tm = 0; tm < 10 && ! THIS.clicked && ! logout && WeiXinDic.ContainsKey("uuid") && WeiXinDic["uuid"] != null; tm++) {
				try {
					string rs = R.DownloadString(url);
					string front = Std.TrySubString(rs, ".redirect_uri=\"", "\"", 0);
					// A redirect URI appears only after the code has been confirmed. Otherwise the
					// attempt is used up and polling goes on.
					if (front.Length > 10) {
						if (THIS.IsHandleCreated) {
							THIS.status = 1;
							THIS.Invoke(new MethodInvoker(THIS._Scan));
						} else THIS.status = 7;
					} else continue;
					// Redirects are turned off so the Location header can be read to get the host
					// prefix, then turned back on for later requests.
					R.AllowAutoRedirect = false;
					string def = R.DownloadString(front, "https://wx.qq.com/");
					left = Std.TrySubString(R.Location, "//", ".", 0);
					R.AllowAutoRedirect = true;

					// wx_url = base_uri + '/webwxinit?pass_ticket=' + ticket + '&skey=' + skey + '&r=' + r;
					string postData = "{\"BaseRequest\":{\"Uin\":\"" + R.Cookies.GetValue("wxuin", "qq.com") + "\",\"Sid\":\"" +
                        R.Cookies.GetValue("wxsid", "qq.com") + "\",\"Skey\":\"\",\"DeviceID\":\"e" + GetRandomNumber(15) + "\"}}";
					string url2 = "https://" + left + ".qq.com/cgi-bin/mmwebwx-bin/webwxinit?r=-" + GetRandomNumber(9);
					var rs2 = R.PostString(url2, null, postData, "https://" + left + ".qq.com/");
					string skey = Std.TrySubString(rs2, "\"SKey\": \"", "\"", 0);
					// Cuts the sync key JSON array out of the init response, removing whitespace
					// and trailing commas so it can be pasted into the next request body.
					string list = Std.TrySubString(rs2, "\"List\": ", "\"User\"", 0).Replace("\n", "").Replace(" ", "").Trim(',');
					// wx_url = base_uri + '/webwxstatusnotify?lang=zh_CN&pass_ticket=' + ticket;
					postData = "{\"BaseRequest\":{\"Uin\":" + R.Cookies.GetValue("wxuin", "qq.com") + ",\"Sid\":\"" + R.Cookies.GetValue("wxsid", "qq.com") + "\",\"Skey\":\"" + skey + "\",\"DeviceID\":\"e" + GetRandomNumber(15) + "\"},\"SyncKey\":{\"Count\":4,\"List\":" + list + ",\"rr\":-939706136}";
					url2 = "https://" + left + ".qq.com/cgi-bin/mmwebwx-bin/webwxsync?sid=" + R.Cookies.GetValue("wxsid", "qq.com") + "&skey=" + skey;
					var rs3 = R.PostString(url2, null, postData, "https://" + left + ".qq.com/");
					list = Std.TrySubString(rs3, "\"List\": ", "\"SKey\"", 0).Replace("\n", "").Replace(" ", "").Trim(',');

					// Skey, sid and uin are stored URL-encoded for query strings and decoded again
					// where they go into JSON bodies.
					WeiXinDic["skey"] = HttpUtility.UrlEncode(skey);
					WeiXinDic["sid"] = HttpUtility.UrlEncode(R.Cookies.GetValue("wxsid", "qq.com"));
					WeiXinDic["uin"] = HttpUtility.UrlEncode(R.Cookies.GetValue("wxuin", "qq.com"));
					WeiXinDic["ticket"] = Std.TrySubString(def, "ticket>", "</pass_", 0);
					WeiXinDic["sync"] = list;
					if (THIS.IsHandleCreated) {
						THIS.status = 1;
						THIS.Invoke(new MethodInvoker(THIS._Clr));
					} else THIS.status = 3;
					// The sync thread is marked background so it does not keep the process alive.
					Thread th = new Thread(WeiXinThreadSync);
					th.IsBackground = true;
					THIS.clicked = false;
					th.Start();
					return;
				} catch {
				}
			}
			// If no attempt got as far as starting the sync thread, the state is reset and Start
			// is called again (unless logged out), which fetches a new QR code; this is how a
			// double-click refreshes it.
			THIS.status = 0;
			THIS.clicked = false;
			if (THIS.IsHandleCreated && !logout) THIS.Invoke(new MethodInvoker(THIS.Start));
		}

		private static void WeiXinThreadSync()
		{
			long t = Std.NowTick13;
			int count = 50;
			
			// The poll limit of 50 can grow: each change raises it by one, and receiving images
			// resets it to 50 polls past the current one.
			for (int tm = 0; tm < count && ! logout; tm++) {
				try {
					var root = Std.GetRootNode(WeiXinDic["sync"]) as ArrayList;
					StringBuilder sbkey = new StringBuilder();
					foreach (Hashtable o1 in root) {
						sbkey.Append(o1["Key"].ToString() + "_" + o1["Val"].ToString() + "|");
					}
					// Joins the entries as Key_Val separated by bars. For example, keys 1 and 2
					// with values 100 and 200 give "1_100|2_200".
					sbkey.Length -= 1;
					// wx_url = polling_url + '?r=' + time + '&skey=' + skey + '&sid=' + wxsid + '&uin=' + wxuin + '&deviceid=' + 'e' + ('' + Math.random()).substring(2, 17) + '&synckey=' + synckey + '&_=' + time;
					var url = "https://webpush." + left + ".qq.com/cgi-bin/mmwebwx-bin/synccheck?r=" + Std.NowTick13 +
                        "&skey=" + WeiXinDic["skey"] + "&sid=" + WeiXinDic["sid"] + "&uin=" + WeiXinDic["uin"] +
                        "&deviceid=e" + GetRandomNumber(15) + "&synckey=" + sbkey + "&_=" + (t + tm);
					var rs = R.DownloadString(url, "https://" + left + ".qq.com/");
					
					// A nonzero selector with retcode 0 means there is new data. The literal
					// "GetException" reply is also handled as a pending change, but it does not
					// extend the limit.
					if ((rs.Contains("retcode:\"0\"") && !rs.Contains("selector:\"0\"")) || rs == "GetException") {
						if (rs != "GetException") count++;
						// wx_url = base_uri + '/webwxsync?sid=' + wxsid + '&skey=' + skey + '&pass_ticket=' + ticket;
						string synckey = WeiXinDic["sync"];
						var list = Std.GetRootNode(synckey) as ArrayList;
						string url2 = "https://" + left + ".qq.com/cgi-bin/mmwebwx-bin/webwxsync?sid=" + WeiXinDic["sid"] +
                            "&skey=" + HttpUtility.UrlDecode(WeiXinDic["skey"]) + "&pass_ticket=" + WeiXinDic["ticket"];
						string postData = "{\"BaseRequest\":{\"Uin\":" + WeiXinDic["uin"] + ",\"Sid\":\"" + HttpUtility.UrlDecode(WeiXinDic["sid"]) + "\",\"Skey\":\"" + HttpUtility.UrlDecode(WeiXinDic["skey"]) + "\",\"DeviceID\":\"e" + GetRandomNumber(15) + "\"},\"SyncKey\":{\"Count\":" + list.Count + ",\"List\":" + synckey + ",\"rr\":" + GetRandomNumber(9) + "}";
						var rs3 = R.PostString(url2, null, postData, "https://" + left + ".qq.com/");
						var list2 = Std.TrySubString(rs3, "\"List\": ", "\"SKey\"", 0).Replace("\n", "").Replace(" ", "").Trim(',');
						// The stored sync key is replaced only when the new list is longer than 10
						// characters.
						if (list2.Length > 10) WeiXinDic["sync"] = list2;
						if (rs3.Contains("\"ImgStatus\": 2")) {
							count = tm + 50;
							int ix = 0;
							while ((ix = rs3.IndexOf("\"ImgStatus\": 2", ix)) > 0) {
								// The search starts just before the closest MsgId key that
								// precedes this image status, so each image is fetched by its own
								// message id.
								var id = Std.TrySubString(rs3, "\"MsgId\": \"", "\"", rs3.LastIndexOf("\"MsgId\":", ix) - 3);
								var url5 = "https://" + left + ".qq.com/cgi-bin/mmwebwx-bin/webwxgetmsgimg?&MsgID=" + id + "&skey=" + WeiXinDic["skey"];
								Image pic = R.DownloadImage(url5);
								if (THIS.IsHandleCreated) {
									THIS.status = 1;
									THIS.Invoke(new MethodInvoker(delegate { THIS.AddPicture(pic); }));
								} else THIS.U.Add(pic);
								// Moves past the current match so the next IndexOf finds the next
								// image.
								ix += 20;
							}
						}
					} else if (!rs.Contains("retcode:\"0\"")) {
						// Any nonzero retcode ends the session.
						break;
					}
				} catch {
				}
			}
			// wx_url = base_uri + '/webwxlogout?redirect=1&type=1&skey=' + skeysss;
			bool old = R.AllowAutoRedirect;
			// The logout request is sent with redirects off. Afterwards the session values and
			// cookies are cleared so the next login starts fresh.
			R.AllowAutoRedirect = false;
			var str = R.DownloadString("https://" + left + ".qq.com/cgi-bin/mmwebwx-bin/webwxlogout?redirect=1&type=0&skey=" + WeiXinDic["skey"]);
			R.AllowAutoRedirect = old;
			WeiXinDic.Clear();
			R.Cookies.Clear();
			if (THIS.IsHandleCreated) {
				THIS.status = 0;
				THIS.Invoke(new MethodInvoker(THIS._Exit));
			} else THIS.status = 4;
		}
		
		public static void WeiXinStart()
		{
			logout = false;
			WeiXinDic = new Dictionary<string, string>();
			Pic = THIS.pictureBox1;

			Image qr = null;
			int tm = 0;
			// Makes up to five attempts. Each one resets cookies, sets the language cookie, asks
			// for a new uuid and downloads its QR image.
			for (; tm < 5 && qr == null; tm++) {
				R.Cookies.Clear();
				R.Cookies.AddCookieHeader("mm_lang=zh_CN", "/", "qq.com");
				var url = "https://login.wx.qq.com/jslogin?appid=YOUR_WECHAT_APPID&redirect_uri=https%3A%2F%2Fwx.qq.com%2Fcgi-bin%2Fmmwebwx-bin%2Fwebwxnewloginpage&fun=new&lang=zh_CN&_=" + Std.NowTick13;
				var rs = R.DownloadString(url, "https://wx.qq.com/");
				WeiXinDic["uuid"] = Std.TrySubString(rs, "uuid = \"", "\"", 0);
				// wx_url = url.replace('https://wx.qq.com/?&lang=','https://login.wx.qq.com/qrcode/') + "?uuid=" + uuid + "&tip=0";
				qr = R.DownloadImage("https://login.weixin.qq.com/qrcode/" + WeiXinDic["uuid"], "https://wx.qq.com/");
			}
			// Runs on a worker thread, so the failure message box is shown from that thread.
			if (tm == 5 || !WeiXinDic.ContainsKey("uuid") || WeiXinDic["uuid"] == "") {
				MessageBox.Show("获取微信验证码失败，请检查网络。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (THIS.IsHandleCreated) {
				THIS.status = 1;
				THIS.Invoke(new MethodInvoker(delegate { Pic.BackgroundImage = qr; THIS._ShowPic(); }));
			} else {
				Pic.BackgroundImage = qr;
				THIS.status = 2;
			}
			Thread th = new Thread(WeiXinThreadLogin);
			th.Start();
		}

		public void Start()
		{
			// Does nothing when the startup reachability check failed.
			if (tls12available < 0) return;
			if (U.Count > 0) {
				foreach (Image image in U) AddPicture(image);
				U.Clear();
			}
			if (status == 4) {
				_Exit();
				status = 0;
			}
			// Status 0 starts a fresh login; the remaining branches replay what a worker thread
			// deferred while the handle did not exist.
			if (status == 0) {
				Remove4();
				this.panel1.Controls.Add(label3);
				this.panel1.Controls.SetChildIndex(label3, 0);
				Thread th = new Thread(WeiXinStart);
				th.Start();
				status = 1;
			} else if (status == 2) {
				status = 1;
				_ShowPic();
			} else if (status == 3) {
				status = 1;
				_Clr();
			} else if (status == 7) {
				status = 1;
				_Scan();
			} else if (status == 1 && logout && panel1.Controls.Count == 0) {
				AddPicture(null);
			}
		}

		/// <summary>
		/// Removes the placeholder labels and the QR box. Thumbnails are left in place.
		/// </summary>
		public void Remove4()
		{
			panel1.Controls.Remove(label1);
			panel1.Controls.Remove(label2);
			panel1.Controls.Remove(label3);
			panel1.Controls.Remove(pictureBox1);
			panel1.Controls.Remove(label4);
		}

		private void _ShowPic()
		{
			THIS.Remove4();
			THIS.panel1.Controls.Add(THIS.label2);
			THIS.panel1.Controls.SetChildIndex(THIS.label2, 0);
			THIS.panel1.Controls.Add(Pic);
			THIS.panel1.Controls.SetChildIndex(Pic, 0);
		}

		private void _Clr()
		{
			THIS.Remove4();
			Pic.BackgroundImage = null;
			THIS.AddPicture(null);
		}

		private void _Exit()
		{
			MessageBox.Show("您已退出微信网页版", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void _Scan()
		{
			Remove4();
			Pic.BackgroundImage = null;
			panel1.Controls.Add(label4);
			panel1.Controls.SetChildIndex(label4, 0);
		}

		private bool clicked;
		private static bool logout;

		/// <summary>
		/// Seen by WeiXinThreadLogin at its next poll, which then ends its loop and restarts with a
		/// new QR code.
		/// </summary>
		private void pictureBox1_DoubleClick(object sender, EventArgs e)
		{
			clicked = true;
		}

		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			Control c = (sender as ContextMenuStrip).SourceControl;
			// Thumbnails are the only PictureBoxes other than the QR box, so only they enable
			// open, save and delete.
			if (c == this || c == panel1 || c == pictureBox1 || !(c is PictureBox)) {
				clearToolStripMenuItem.Enabled = Q.Count > 0;
				logoutToolStripMenuItem.Enabled = true;
				openToolStripMenuItem.Enabled = false;
				saveToolStripMenuItem.Enabled = false;
				delToolStripMenuItem.Enabled = false;
			} else {
				clearToolStripMenuItem.Enabled = true;
				logoutToolStripMenuItem.Enabled = true;
				openToolStripMenuItem.Enabled = true;
				saveToolStripMenuItem.Enabled = true;
				delToolStripMenuItem.Enabled = true;
			}
		}

		private void delToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PictureBox p = contextMenuStrip1.SourceControl as PictureBox;
			if (p == null) return;
			Q.Remove(p);
			panel1.Controls.Remove(p);
			// The temporary file is deleted along with the thumbnail; AddPicture(null) then
			// restores the hint if needed.
			if (File.Exists(p.Name)) File.Delete(p.Name);
			p.Dispose();
			ReLocation();
			AddPicture(null);
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PictureBox p = contextMenuStrip1.SourceControl as PictureBox;
			if (p == null) {
			} else {
				try {
					System.Diagnostics.Process.Start(p.Name);
				} catch {
				}
			}
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PictureBox p = contextMenuStrip1.SourceControl as PictureBox;
			if (p == null) return;
			if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				try {
					File.Copy(p.Name, saveFileDialog1.FileName, true);
				} catch {
				}
			}
		}

		private void clearToolStripMenuItem_Click(object sender, EventArgs e)
		{
			foreach (PictureBox p in Q) {
				if (File.Exists(p.Name)) File.Delete(p.Name);
				panel1.Controls.Remove(p);
				p.Dispose();
			}
			Q.Clear();
			AddPicture(null);
		}

		private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Acts only while the QR code is shown or a session cookie exists. Setting the static
			// logout flag stops the login and sync loops at their next check, and the sync thread
			// then sends the logout request.
			if (R.Cookies.Count == 0 && !panel1.Controls.Contains(pictureBox1)) return;
			if (panel1.Controls.Contains(pictureBox1) || R.Cookies.Count > 0) {
				Remove4();
				logout = true;
			} 
		}


	}
}
