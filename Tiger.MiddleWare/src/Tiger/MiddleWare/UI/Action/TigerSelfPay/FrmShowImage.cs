/*
 * Decodes a byte array into an image and shows it at its natural size inside an auto-scrolling
 * panel, so images larger than the panel can be scrolled.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay {
  public class FrmShowImage : FrmNewBase {
    private System.ComponentModel.IContainer components;
    private Panel panel1;
    private PictureBox pictureBox1;

    /// <summary>
    /// Shows the image held in the bytes at full size.
    /// </summary>
    public FrmShowImage(byte[] image) {
      InitializeComponent();
      this.pictureBox1.Image = Image.FromStream(new System.IO.MemoryStream(image));
      // AutoSize grows the picture box to the image's pixel size, so the panel's scrollbars appear
      // once it exceeds the 624x250 panel.
      this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.panel1 = new Panel();
      this.pictureBox1 = new PictureBox();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.AutoScroll = true;
      this.panel1.AutoScrollMinSize = new Size(100, 200);
      this.panel1.Controls.Add(this.pictureBox1);
      this.panel1.Location = new Point(1, 30);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(624, 250);
      this.panel1.TabIndex = 1;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Location = new Point(0, 0);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new Size(591, 217);
      this.pictureBox1.TabIndex = 2;
      this.pictureBox1.TabStop = false;
      // 
      // FrmShowImage
      // 
      this.AutoScaleDimensions = new SizeF(6F, 12F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BtnCloseVisible = true;
      this.BtnHelpVisible = true;
      this.BtnMinVisible = true;
      this.ClientSize = new Size(800, 450);
      this.Controls.Add(this.panel1);
      this.Name = "FrmShowImage";
      this.Text = "shop";
      this.TsbVisible = true;
      this.Controls.SetChildIndex(this.panel1, 0);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
