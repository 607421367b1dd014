/*
 * A bordered user control with a title label and two buttons: one opens a modal option dialog
 * built around a new UpayTab, the other opens a modal function-test dialog. Both handlers are
 * attached to the controls in InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.PayService
{
    public class UPayService : UserControl
    {
        private IContainer components;
        private Label lb_title;
        private Button btn_test;
        private Button btn_open;

        public UPayService()
        {
            // This call creates the child controls and attaches the Click and Paint handlers, so
            // without it nothing would respond or be drawn.
            InitializeComponent();
        }

        private void btn_open_Click(object sender, EventArgs e)
        {
            
            FrmOpenOption frmOpenOption = new FrmOpenOption(new UpayTab(),"银联商务","银联商务支付平台交易的查询、统计，交易数据匹对,运行状况监控");
            frmOpenOption.ShowDialog();
        }

        private void UPayService_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(new SolidBrush(Color.FromArgb(172, 172, 172)));
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            // Draws a gray one-pixel frame; the right and bottom edges use Width-1 and Height-1 so
            // they stay inside the control, e.g. width 150 draws x=149.
            e.Graphics.DrawLine(p, 0, 0, base.Width, 0);
            e.Graphics.DrawLine(p, 0, 0, 0, base.Height);
            e.Graphics.DrawLine(p, 0, base.Height - 1, base.Width, base.Height - 1);
            e.Graphics.DrawLine(p, base.Width - 1, 0, base.Width - 1, base.Height - 1);
        }

        private void btn_test_Click(object sender, EventArgs e)
        {
            // The label's text is read at click time, so the dialog gets the current title.
            new Tiger.MiddleWare.UI.OpenedFunctionCheck.FrmFunctionTest("银联商务", lb_title.Text).ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs whether or not components is null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lb_title = new Label();
            this.btn_test = new Button();
            this.btn_open = new Button();
            this.SuspendLayout();
            // 
            // lb_title
            // 
            this.lb_title.Font = new Font("", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lb_title.ForeColor = Color.MidnightBlue;
            this.lb_title.Location = new Point(2, 7);
            this.lb_title.Name = "";
            this.lb_title.Size = new Size(145, 21);
            this.lb_title.TabIndex = 1;
            this.lb_title.Text = "";
            this.lb_title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btn_test
            // 
            this.btn_test.ForeColor = SystemColors.ControlText;
            this.btn_test.Location = new Point(22, 87);
            this.btn_test.Name = "";
            this.btn_test.Size = new Size(105, 23);
            this.btn_test.TabIndex = 6;
            this.btn_test.Text = "";
            this.btn_test.UseVisualStyleBackColor = true;
            this.btn_test.Click += new EventHandler(this.btn_test_Click);
            // 
            // btn_open
            // 
            this.btn_open.ForeColor = SystemColors.ControlText;
            this.btn_open.Location = new Point(22, 64);
            this.btn_open.Name = "";
            this.btn_open.Size = new Size(105, 23);
            this.btn_open.TabIndex = 5;
            this.btn_open.Text = "";
            this.btn_open.UseVisualStyleBackColor = true;
            this.btn_open.Click += new EventHandler(this.btn_open_Click);
            // 
            // UPayService
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btn_test);
            this.Controls.Add(this.btn_open);
            this.Controls.Add(this.lb_title);
            this.Name = "";
            this.Padding = new Padding(1);
            this.Paint += new PaintEventHandler(this.UPayService_Paint);
            this.ResumeLayout(false);
        }
    }
}
