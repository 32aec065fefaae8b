/*
 * Provides the window where the user chooses a source file and an output folder, then extracts the
 * images embedded in that file. The execute handler reads the file as hex through IOController,
 * splits it with CoreDataFormat, and writes each image as 1.jpg, 2.jpg and so on into the chosen
 * folder. Both path boxes are read-only, so their text comes only from the two dialog handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace KRSReader
{
    public class frmMain : Form
    {
        private OpenFileDialog openFileDialog;
        private TextBox txtKRSFile;
        private Label labKRSFile;
        private Button btnKRSFile;
        private Label labPicFile;
        private TextBox txtPicFile;
        private Button btnPicFile;
        private Button btnExecute;
        private Label labAuthor;
        private LinkLabel llabAuthor;
        private Label labKP;
        private LinkLabel llabKP;
        private FolderBrowserDialog folderBrowserDialog;
        private IContainer components = null;

        public frmMain()
        {
            this.InitializeComponent();
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                string filePath = this.txtKRSFile.Text;
                string picPath = this.txtPicFile.Text;

                IOController ioc = new IOController();
                CoreDataFormat cdf = new CoreDataFormat();

                // If the file does not exist, ReadFiles returns null, getPicHexs then throws, and
                // the outer catch shows the error message.
                string krsData = ioc.ReadFiles(filePath);

                List<string> list = cdf.getPicHexs(krsData);

                for (int i = 0; i < list.Count; i++)
                {
                    // A failed write is ignored so the remaining images are still written; the
                    // success message is shown either way.
                    try
                    {
                        // picPath already ends with a directory separator from btnPicFile_Click,
                        // so index 0 becomes the folder path followed by 1.jpg; with no folder
                        // chosen, the name is relative to the current directory.
                        ioc.WriteFiles(list[i], picPath + (i + 1) + ".jpg");
                    }
                    catch (Exception ex)
                    {

                    }

                }


                MessageBox.Show("提取成功！");

            }
            catch (Exception ex)
            {
                MessageBox.Show("内部运行异常！异常信息：" + ex.Message);
            }
        }

        private void llabAuthor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.cnblogs.com/zenvonor");
        }

        private void llabKP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.jalsabex.com");
        }

        private void btnKRSFile_Click(object sender, EventArgs e)
        {
            this.openFileDialog.Filter = "酷狗KRS文件(*.krs)|*.krs";
            this.openFileDialog.Title = "打开需要提取的KRS文件";

            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtKRSFile.Text = this.openFileDialog.FileName;
            }
        }

        private void btnPicFile_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog.Description = "请选择输出目录";
            this.folderBrowserDialog.ShowNewFolderButton = true;

            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The trailing separator lets btnExecute_Click append file names directly.
                this.txtPicFile.Text = this.folderBrowserDialog.SelectedPath + System.IO.Path.DirectorySeparatorChar;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Equal minimum and maximum sizes together with a disabled maximize box keep the window at
        /// one fixed size.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.txtKRSFile = new System.Windows.Forms.TextBox();
            this.labKRSFile = new System.Windows.Forms.Label();
            this.btnKRSFile = new System.Windows.Forms.Button();
            this.labPicFile = new System.Windows.Forms.Label();
            this.txtPicFile = new System.Windows.Forms.TextBox();
            this.btnPicFile = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.labAuthor = new System.Windows.Forms.Label();
            this.llabAuthor = new System.Windows.Forms.LinkLabel();
            this.labKP = new System.Windows.Forms.Label();
            this.llabKP = new System.Windows.Forms.LinkLabel();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // txtKRSFile
            // 
            this.txtKRSFile.Location = new System.Drawing.Point(124, 21);
            this.txtKRSFile.Name = "txtKRSFile";
            this.txtKRSFile.ReadOnly = true;
            this.txtKRSFile.Size = new System.Drawing.Size(227, 21);
            this.txtKRSFile.TabIndex = 0;
            // 
            // labKRSFile
            // 
            this.labKRSFile.AutoSize = true;
            this.labKRSFile.Location = new System.Drawing.Point(35, 24);
            this.labKRSFile.Name = "labKRSFile";
            this.labKRSFile.Size = new System.Drawing.Size(83, 12);
            this.labKRSFile.TabIndex = 1;
            this.labKRSFile.Text = "选择KRS文件：";
            // 
            // btnKRSFile
            // 
            this.btnKRSFile.Location = new System.Drawing.Point(357, 19);
            this.btnKRSFile.Name = "btnKRSFile";
            this.btnKRSFile.Size = new System.Drawing.Size(75, 23);
            this.btnKRSFile.TabIndex = 2;
            this.btnKRSFile.Text = "打开";
            this.btnKRSFile.UseVisualStyleBackColor = true;
            this.btnKRSFile.Click += new System.EventHandler(this.btnKRSFile_Click);
            // 
            // labPicFile
            // 
            this.labPicFile.AutoSize = true;
            this.labPicFile.Location = new System.Drawing.Point(29, 63);
            this.labPicFile.Name = "labPicFile";
            this.labPicFile.Size = new System.Drawing.Size(89, 12);
            this.labPicFile.TabIndex = 3;
            this.labPicFile.Text = "图片保存路径：";
            // 
            // txtPicFile
            // 
            this.txtPicFile.Location = new System.Drawing.Point(124, 60);
            this.txtPicFile.Name = "txtPicFile";
            this.txtPicFile.ReadOnly = true;
            this.txtPicFile.Size = new System.Drawing.Size(227, 21);
            this.txtPicFile.TabIndex = 4;
            // 
            // btnPicFile
            // 
            this.btnPicFile.Location = new System.Drawing.Point(357, 58);
            this.btnPicFile.Name = "btnPicFile";
            this.btnPicFile.Size = new System.Drawing.Size(75, 23);
            this.btnPicFile.TabIndex = 5;
            this.btnPicFile.Text = "选择";
            this.btnPicFile.UseVisualStyleBackColor = true;
            this.btnPicFile.Click += new System.EventHandler(this.btnPicFile_Click);
            // 
            // btnExecute
            // 
            this.btnExecute.Location = new System.Drawing.Point(193, 103);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(78, 35);
            this.btnExecute.TabIndex = 6;
            this.btnExecute.Text = "提取";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // labAuthor
            // 
            this.labAuthor.AutoSize = true;
            this.labAuthor.Location = new System.Drawing.Point(122, 163);
            this.labAuthor.Name = "labAuthor";
            this.labAuthor.Size = new System.Drawing.Size(65, 12);
            this.labAuthor.TabIndex = 7;
            this.labAuthor.Text = "作者博客：";
            // 
            // llabAuthor
            // 
            this.llabAuthor.AutoSize = true;
            this.llabAuthor.Location = new System.Drawing.Point(182, 162);
            this.llabAuthor.Name = "llabAuthor";
            this.llabAuthor.Size = new System.Drawing.Size(155, 12);
            this.llabAuthor.TabIndex = 8;
            this.llabAuthor.TabStop = true;
            this.llabAuthor.Text = "www.cnblogs.com/zenvonor";
            this.llabAuthor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabAuthor_LinkClicked);
            // 
            // labKP
            // 
            this.labKP.AutoSize = true;
            this.labKP.Location = new System.Drawing.Point(122, 190);
            this.labKP.Name = "labKP";
            this.labKP.Size = new System.Drawing.Size(125, 12);
            this.labKP.TabIndex = 9;
            this.labKP.Text = "示例软件站独家发布：";
            // 
            // llabKP
            // 
            this.llabKP.AutoSize = true;
            this.llabKP.Location = new System.Drawing.Point(243, 190);
            this.llabKP.Name = "llabKP";
            this.llabKP.Size = new System.Drawing.Size(89, 12);
            this.llabKP.TabIndex = 10;
            this.llabKP.TabStop = true;
            this.llabKP.Text = "www.jalsabex.com";
            this.llabKP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabKP_LinkClicked);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 221);
            this.Controls.Add(this.llabKP);
            this.Controls.Add(this.labKP);
            this.Controls.Add(this.llabAuthor);
            this.Controls.Add(this.labAuthor);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.btnPicFile);
            this.Controls.Add(this.txtPicFile);
            this.Controls.Add(this.labPicFile);
            this.Controls.Add(this.btnKRSFile);
            this.Controls.Add(this.labKRSFile);
            this.Controls.Add(this.txtKRSFile);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(479, 255);
            this.MinimumSize = new System.Drawing.Size(479, 255);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "酷狗写真提取工具";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
