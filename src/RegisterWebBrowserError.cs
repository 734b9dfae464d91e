/*
 * Shows a fixed-size dialog explaining that automatic registration of the browser component DLL
 * failed, giving the error code, manual regsvr32 steps built from the system directory, and
 * optional extra details. Four buttons help the user act on it: select the DLL in Explorer, open
 * the system directory, run regsvr32 in a console, or close with a Cancel result.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Lv;

namespace csExWB
{
    public class RegisterWebBrowserError : Form
    {
        private IContainer components;

        Button btnClose;
        Button btnLocationFile;
        Button btnOpenCMD;
        Button btnOpenSystemDir;
        TextBox txtError;

        /// <summary>
        /// An empty or null extraTips leaves out the extra-details section; code is inserted as
        /// given.
        /// </summary>
        public RegisterWebBrowserError(string code, string extraTips)
        {
            this.InitializeComponent();
            txtError.Text = "由于系统权限、path环境变量、msxml库丢失等不明原因导致csExWBDLMan.dll组件自动注册失败,错误代码："+ code+ "\r\n\r\n请手动将采集器System目录下csExWBDLMan.dll文件复制到系统System32目录下（64位系统为syswow64）并在CMD窗口运行以下代码："
                + "\r\n------------------------------------------------------------------------\r\nregsvr32.exe csExWBDLMan.dll   注册组件。\r\n" + "以上代码执行不成功或未注册环境变量的试试以下绝对路径代码：\r\n"
                + "\"" + System.Environment.SystemDirectory + "\\regsvr32.exe\" \""+ System.Environment.SystemDirectory +"\\csExWBDLMan.dll\"\r\n------------------------------------------------------------------------"
                +"\r\n\r\n此组件影响欢迎页功能，XPath可视化提取及浏览器登录信息的抓取，不影响其他采集功能。"+ (!string.IsNullOrEmpty(extraTips) ? "\r\n\r\n附加错误信息："+extraTips : "");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // On a modal form, setting DialogResult closes it; with ControlBox off, this is the
            // dialog's visible close button.
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnLocationFile_Click(object sender, EventArgs e)
        {
            // The Explorer switches open a window with the DLL under the application's System
            // folder already selected.
            Lv.Process.ProcessStart("explorer.exe", "/e,/select,\"" + System.AppDomain.CurrentDomain.BaseDirectory + "System\\csExWBDLMan.dll\"");
        }

        private void btnOpenSystemDir_Click(object sender, EventArgs e)
        {
            Lv.Process.ProcessStart(System.Environment.SystemDirectory);
        }

        private void btnOpenCMD_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            // The /k switch keeps the console open after regsvr32 runs, so its output stays
            // visible.
            p.StartInfo = new ProcessStartInfo("cmd.exe", " /k \"" + System.Environment.SystemDirectory + "\\regsvr32.exe " + System.Environment.SystemDirectory + "\\csExWBDLMan.dll\"");
            p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            p.StartInfo.WorkingDirectory = System.Environment.SystemDirectory;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = false;
            p.StartInfo.RedirectStandardInput = false;
            p.StartInfo.RedirectStandardOutput = false;
            p.Start();
            // Disposing frees only this Process handle; the started console keeps running.
            p.Dispose();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtError = new System.Windows.Forms.TextBox();
            this.btnOpenSystemDir = new System.Windows.Forms.Button();
            this.btnOpenCMD = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnLocationFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtError
            // 
            this.txtError.BackColor = System.Drawing.SystemColors.Control;
            this.txtError.ForeColor = System.Drawing.Color.Red;
            this.txtError.Location = new System.Drawing.Point(12, 10);
            this.txtError.Multiline = true;
            this.txtError.Name = "txtError";
            this.txtError.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtError.Size = new System.Drawing.Size(468, 171);
            this.txtError.TabIndex = 2;
            // 
            // btnOpenSystemDir
            // 
            this.btnOpenSystemDir.Location = new System.Drawing.Point(100, 192);
            this.btnOpenSystemDir.Name = "btnOpenSystemDir";
            this.btnOpenSystemDir.Size = new System.Drawing.Size(90, 23);
            this.btnOpenSystemDir.TabIndex = 1;
            this.btnOpenSystemDir.Text = "打开系统目录";
            this.btnOpenSystemDir.UseVisualStyleBackColor = true;
            this.btnOpenSystemDir.Click += new System.EventHandler(this.btnOpenSystemDir_Click);
            // 
            // btnOpenCMD
            // 
            this.btnOpenCMD.Location = new System.Drawing.Point(196, 192);
            this.btnOpenCMD.Name = "btnOpenCMD";
            this.btnOpenCMD.Size = new System.Drawing.Size(82, 23);
            this.btnOpenCMD.TabIndex = 2;
            this.btnOpenCMD.Text = "打开CMD窗口";
            this.btnOpenCMD.UseVisualStyleBackColor = true;
            this.btnOpenCMD.Click += new System.EventHandler(this.btnOpenCMD_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(405, 192);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnLocationFile
            // 
            this.btnLocationFile.Location = new System.Drawing.Point(12, 192);
            this.btnLocationFile.Name = "btnLocationFile";
            this.btnLocationFile.Size = new System.Drawing.Size(82, 23);
            this.btnLocationFile.TabIndex = 1;
            this.btnLocationFile.Text = "定位Dll文件";
            this.btnLocationFile.UseVisualStyleBackColor = true;
            this.btnLocationFile.Click += new System.EventHandler(this.btnLocationFile_Click);
            // 
            // RegisterWebBrowserError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 222);
            this.ControlBox = false;
            this.Controls.Add(this.btnLocationFile);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOpenCMD);
            this.Controls.Add(this.btnOpenSystemDir);
            this.Controls.Add(this.txtError);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "RegisterWebBrowserError";
            this.Text = "注册组件错误提示";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
