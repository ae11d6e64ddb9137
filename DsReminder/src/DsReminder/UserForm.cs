/*
 * Shows a borderless-looking, always-on-top reminder popup that slides up from the bottom-right of
 * the primary screen's working area, lingers, and slides back down. Content comes either from a
 * remote page loaded into the embedded WebBrowser (getWebPage) or from a built-in localized HTML
 * snippet (ShowLocalForm). When a document finishes loading, the form resizes itself around the
 * page's content, so callers should run initForm first to set timings, then load content, then
 * call ShowForm. The sliding and waiting loops pump messages with Application.DoEvents instead of
 * using timers, so each Show or Slide call blocks its caller until the animation or wait ends.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DsReminder
{
    /// <summary>
    /// Must be COM-visible because getWebPage installs the form as the browser's
    /// ObjectForScripting, which lets page script call its public methods such as browserClick.
    /// </summary>
    [ComVisible(true)]
    public class UserForm : Form
    {
        private const int SW_SHOWNOACTIVATE = 4;
        private const int HWND_TOPMOST = -1;
        private const uint SWP_NOACTIVATE = 0x0010;

        private System.Windows.Forms.Button btnStartDorvivik;
        private System.Windows.Forms.Button btnCloseForm;
        private System.Windows.Forms.PictureBox pbDorviVikLogo;
        private System.Windows.Forms.Button btnCloseX;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Milliseconds waited between each one-pixel step of a slide; 0 means no pause between
        /// steps.
        /// </summary>
        private int SlideInterval;
        /// <summary>
        /// Milliseconds the form stays fully visible before sliding out; 0 means it stays until the
        /// user closes it.
        /// </summary>
        private int ShowInterval;
        private Random randomizer;
        /// <summary>
        /// Set false when a remote page is requested and true only when DocumentCompleted could
        /// measure the content.
        /// </summary>
        public bool GetWebPageSuccess;
        public bool ClosedByUser;

        public UserForm()
        {
            try
            {
                // If building the controls throws, the half-built form is disposed before the
                // exception is rethrown.
                InitializeComponent();
                randomizer = new Random();
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer positions here are placeholders; initFormLayout repositions every control once
        /// real content sizes are known. Both close buttons share one handler, and because
        /// btnCloseForm is the CancelButton, Esc triggers the same slide-out.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(UserForm));
            this.btnStartDorvivik = new System.Windows.Forms.Button();
            this.btnCloseForm = new System.Windows.Forms.Button();
            this.pbDorviVikLogo = new System.Windows.Forms.PictureBox();
            this.btnCloseX = new System.Windows.Forms.Button();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.pbDorviVikLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStartDorvivik
            // 
            this.btnStartDorvivik.Location = new System.Drawing.Point(64, 461);
            this.btnStartDorvivik.Name = "btnStartDorvivik";
            this.btnStartDorvivik.Size = new System.Drawing.Size(150, 23);
            this.btnStartDorvivik.TabIndex = 1;
            this.btnStartDorvivik.Text = "Start DorviVik";
            this.btnStartDorvivik.UseVisualStyleBackColor = true;
            this.btnStartDorvivik.Click += new System.EventHandler(this.btnStartDorvivik_Click);
            // 
            // btnCloseForm
            // 
            this.btnCloseForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCloseForm.Location = new System.Drawing.Point(230, 461);
            this.btnCloseForm.Name = "btnCloseForm";
            this.btnCloseForm.Size = new System.Drawing.Size(89, 23);
            this.btnCloseForm.TabIndex = 2;
            this.btnCloseForm.Text = "Close";
            this.btnCloseForm.UseVisualStyleBackColor = true;
            this.btnCloseForm.Click += new System.EventHandler(this.btnCloseForm_Click);
            // 
            // pbDorviVikLogo
            // 
            this.pbDorviVikLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbDorviVikLogo.Image")));
            this.pbDorviVikLogo.Location = new System.Drawing.Point(26, 12);
            this.pbDorviVikLogo.Name = "pbDorviVikLogo";
            this.pbDorviVikLogo.Size = new System.Drawing.Size(271, 44);
            this.pbDorviVikLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbDorviVikLogo.TabIndex = 4;
            this.pbDorviVikLogo.TabStop = false;
            // 
            // btnCloseX
            // 
            this.btnCloseX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseX.BackColor = System.Drawing.Color.Azure;
            this.btnCloseX.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCloseX.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnCloseX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseX.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseX.Image")));
            this.btnCloseX.Location = new System.Drawing.Point(356, 5);
            this.btnCloseX.Name = "btnCloseX";
            this.btnCloseX.Size = new System.Drawing.Size(21, 21);
            this.btnCloseX.TabIndex = 5;
            this.btnCloseX.UseVisualStyleBackColor = false;
            this.btnCloseX.Click += new System.EventHandler(this.btnCloseForm_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(64, 83);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(250, 250);
            this.webBrowser1.TabIndex = 6;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // UserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCloseForm;
            this.ClientSize = new System.Drawing.Size(382, 522);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.btnCloseX);
            this.Controls.Add(this.pbDorviVikLogo);
            this.Controls.Add(this.btnCloseForm);
            this.Controls.Add(this.btnStartDorvivik);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Friendly Reminder";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pbDorviVikLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // Events
        private void btnStartDorvivik_Click(object sender, EventArgs e)
        {
            Utils.LaunchDorvivik();
            // Hides at once without sliding out, and ClosedByUser stays false.
            this.Hide();
        }

        private void btnCloseForm_Click(object sender, EventArgs e)
        {
            SlideFormOut();
            // Set only after SlideFormOut returns, that is after the form is already hidden.
            ClosedByUser = true;
        }

        // This is to control this form's behavior from the outside
        public void setFixedLanguageElements(Hashtable lang)
        {
          // The table must hold "form_title", "start_dorvivik" and "close". A missing key yields
          // null, and ToString then throws.
          Text = lang["form_title"].ToString();
          btnStartDorvivik.Text = lang["start_dorvivik"].ToString();
          btnCloseForm.Text = lang["close"].ToString();
        }

        public void getWebPage(string url, string user_language, int elapsedDays, string macaddress)
    
    {
      // The url is a format string: {0} receives the language, {1} the elapsed days, {2} a random
      // number from 0 to 9, and {3} the MAC identifier.
      GetWebPageSuccess = false;

      int randomInt = randomizer.Next(10);
      url = String.Format(url, user_language, elapsedDays, randomInt, macaddress);
      webBrowser1.Navigate(url);
      webBrowser1.ObjectForScripting = this;
    }

        // This will re-draw the window size based on the content in the browser window
        // Hard-coded coordinates are the locations of things I want to keep as-is
        public void initFormLayout(int browserWidth, int browserHeight)
        {
            // Worked example with 320 by 330 content and the 271 by 44 logo at top 12: Width 380,
            // logo left 54, browser top 68, buttons top 422, button row width 150+89+20=259 so
            // Start at 60 and Close at 230, Height 469.
            Width = browserWidth + 60;
            pbDorviVikLogo.Left = (Width - pbDorviVikLogo.Width) / 2;
            webBrowser1.Top = pbDorviVikLogo.Bottom + 12;
            webBrowser1.Width = browserWidth;
            webBrowser1.Height = browserHeight;
            btnStartDorvivik.Top = webBrowser1.Bottom + 24;
            btnCloseForm.Top = btnStartDorvivik.Top;
            int w = btnStartDorvivik.Width + btnCloseForm.Width + 20;
            btnStartDorvivik.Left = (Width - w) / 2;
            btnCloseForm.Left = btnStartDorvivik.Width + btnStartDorvivik.Left + 20;
            Height = btnStartDorvivik.Bottom + 24;
            webBrowser1.Left = (Width - webBrowser1.Width) / 2;
            // Lets the new bounds repaint before any slide starts.
            Application.DoEvents();
        }

        public void browserClick(string url)
        {
            Uri uri;
            // Only absolute http or https URLs are passed to the shell, and anything else is
            // ignored; page script can reach this through the scripting object.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                Process.Start(url);
        }

        public void initForm(int slideInterval, int showInterval)
        {
            ClosedByUser = false;
            SlideInterval = slideInterval;
            ShowInterval = showInterval;
            // Hard-coded the dimensions based on what I need for this particular form.
            initFormLayout(320, 330);

        }

        // For slide, I need to screen scrape where the edge of the screen is
        // as Screen and RemoteDesktop vary

        public void SlideFormIn()
        {

            // Starts just below the working area and right-aligned 8 pixels from its edge, then
            // rises one pixel per step until the top is 4 pixels above the bottom margin. Example:
            // Height 469 gives 473 steps, so with SlideInterval 2 the slide takes at least about
            // 946 ms.
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            Top = workingArea.Bottom;
            Left = workingArea.Right - Width - 8;
            int formInTop = workingArea.Bottom;
            int formOutTop = workingArea.Bottom - Height - 4;

            // Show the window without activating it
            NativeMethods.ShowWindow(this.Handle, SW_SHOWNOACTIVATE);

            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();

            for (int i = formInTop; i > formOutTop; i--)
            {
                // Repositions as topmost without activating, so the popup never takes focus from
                // the user's current window.
                NativeMethods.SetWindowPos(this.Handle, HWND_TOPMOST, this.Left, i, this.Width, this.Height, SWP_NOACTIVATE);
                while (stopWatch.ElapsedMilliseconds < SlideInterval) Application.DoEvents();
                stopWatch.Reset();
                stopWatch.Start();
            }
        }

        public void SlideFormOut()
        {

            int formInTop = Top;
            // Moves down one pixel per step from wherever the form is until it sits 20 pixels
            // below the working area, then hides it.
            int formOutTop = Screen.PrimaryScreen.WorkingArea.Bottom + 20;

            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            for (int i = formInTop; i < formOutTop; i++)
            {
                NativeMethods.SetWindowPos(this.Handle, HWND_TOPMOST, this.Left, i, this.Width, this.Height, SWP_NOACTIVATE);
                while (stopWatch.ElapsedMilliseconds < SlideInterval) Application.DoEvents();
                stopWatch.Reset();
                stopWatch.Start();
            }
            this.Hide();
        }

        public void ShowForm()
        {

            SlideFormIn();
            // With ShowInterval 0 the form stays up and no slide-out happens here.
            if (ShowInterval != 0)
            {
                System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
                while (stopWatch.ElapsedMilliseconds < ShowInterval) Application.DoEvents();
                SlideFormOut();
                TopMost = false;
            }
        }

        public void ShowLocalForm(string lang)
        {
            String msg = "You have already installed DorviVik.<br>Are you looking for parts today?";

            // Only "cn", "de", "jp" and "ru" select a translation; any other value, including
            // null, keeps the English text.
            if (lang == "cn") msg = "您已经安装DorviVik.<br>您今天需要查询元器件吗?";
            else if (lang == "de") msg = "Sie haben bereits DorviVik installiert.<br>Suchen Sie heute für Teile?";
            else if (lang == "jp") msg = "DorviVik 既にインストールしています。<br>今日、パーツを探して";
            else if (lang == "ru") msg = "Вы уже установили DorviVik.<br>Вы ищете для частей сегодня?";

            // The wrapper div id "dsreminder_wrapper" is what DocumentCompleted looks for, so this
            // page is sized from its fixed 320 by 50 wrapper.
            String webpage = "<!DOCTYPE html><html><head><style type=\"text/css\">\n" +
                "body {text-align:center; font-family:Arial; font-size:15px; margin:0; }\n" +
                "#dsreminder_wrapper { width:320px; height:50px; margin:0 auto; background-color:white;}\n" +
                "#msg { font-weight:bold; line-height:22px; }</style></head>\n" +
                "<body><div id=\"dsreminder_wrapper\"><div id=\"msg\">" +
                msg + "<br><br>\n" +
                "</div></div></body></html>";
            webBrowser1.DocumentText = webpage;

            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            while (stopWatch.ElapsedMilliseconds < 10) Application.DoEvents();
            SlideFormIn();
            if (ShowInterval != 0)
            {
                stopWatch = System.Diagnostics.Stopwatch.StartNew();
                while (stopWatch.ElapsedMilliseconds < ShowInterval) Application.DoEvents();
                SlideFormOut();
            }
        }

        private void UserForm_Paint(object sender, PaintEventArgs e)
        {
            using (var b = new SolidBrush(Color.White))
            using (Pen outline = new Pen(Color.Silver, 2))
            {
                // Paints the whole client area white with a 2-pixel silver outline, giving the
                // popup its flat look behind the controls.
                var maxBounds = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
                e.Graphics.FillRectangle(b, maxBounds);
                e.Graphics.DrawRectangle(outline, maxBounds);
            }
        }

        // Resets the form size after entire layout of the webpage is known
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A page with the wrapper div is sized from that element; otherwise its body's scroll
            // size is used, and a page whose text contains "error" in any letter case is left
            // unsized, leaving GetWebPageSuccess false.
            var htmlElement = webBrowser1.Document.GetElementById("dsreminder_wrapper");
            if (htmlElement != null)
            {
                // Wrapper div is where the sane values are, so no scrollbars.
                Rectangle rect = htmlElement.ClientRectangle;
                initFormLayout(rect.Width, rect.Height);
                GetWebPageSuccess = true;
            }
            else if (!webBrowser1.DocumentText.ToLower().Contains("error"))
            {
                // From http://stackoverflow.com/questions/2700201/in-the-net-webbrowser-control-can-i-get-the-actual-screen-width-of-a-webpage-a
                webBrowser1.Width = 1;
                // Shrinking the control to 1 by 1 forces the body's ScrollRectangle to report the
                // full content size instead of the visible area.
                webBrowser1.Height = 1;
                Rectangle documentRectangle = webBrowser1.Document.Body.ScrollRectangle;
                initFormLayout(documentRectangle.Width, documentRectangle.Height);
                GetWebPageSuccess = true;
            }
        }
    }
}
