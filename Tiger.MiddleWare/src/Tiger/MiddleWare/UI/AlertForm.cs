/*
 * Shows a titled, read-only message window on the primary screen and animates it on worker
 * threads, either sliding up at the bottom-right or fading in at the centre. Show sets up text,
 * size and target position, then shows the form. It then starts one thread for the opening
 * animation and, if auto-close is requested, a second background thread that runs the matching
 * closing animation and disposes the form. The two threads coordinate through the _isOpened flag
 * and a shared nowYPoint local. Each visual change is marshalled to the UI thread with Invoke.
 */
namespace Tiger.MiddleWare.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class AlertForm : FrmNewBase
    {
        /// <summary>
        /// Set to true on the last opening step. The auto-close thread polls it before it starts
        /// its keep-time wait.
        /// </summary>
        private bool _isOpened;
        private int _showYPoint;
        private int _showXPoint;
        private int _showKeepTime;
        private int _showOpenTime;
        private int _showCloseTime;
        private int _showKeepCloseTimeUnit;
        private int _showKeepClosePointUnit;
        private ShowWindowType _showType;
        private IContainer components;
        private Label lb_title;
        private RichTextBox tb_content;

        /// <summary>
        /// Slides and fades move in steps of 50 ms and 5 points.
        /// </summary>
        public AlertForm()
        {
            InitializeComponent();
            this._showKeepCloseTimeUnit = 50;
            this._showKeepClosePointUnit = 5;
        }

        public void Show(string title, string content, bool isAutoClose, int show_type, int width, int height, int showOpenTime, int showKeepTime, int showCloseTime)
        {
            try
            {
                // show_type is cast by value: 1 selects the slide and 2 the fade. Any other number
                // matches neither branch below, so the form is shown in place with no animation.
                this._showType = (ShowWindowType)Enum.ToObject(typeof(ShowWindowType), show_type);
                this.ShowInTaskbar = false;
                this.StartPosition = FormStartPosition.Manual;
                if (content != null)
                {
                    this.tb_content.Text = content.ToString();
                }
                if (title != null)
                {
                    this.Text = "弹窗对象";
                    this.lb_title.Text = title;
                }
                this.Width = width;
                this.Height = height;
                this._showOpenTime = showOpenTime;
                this._showKeepTime = showKeepTime;
                this._showCloseTime = showCloseTime;
                Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
                // These values are the top-left corner that puts the form flush with the
                // bottom-right of the working area. For example, a 1920x1040 working area and a
                // 300x200 form give (1620, 840).
                this._showYPoint = workingArea.Height - this.Height;
                workingArea = Screen.PrimaryScreen.WorkingArea;
                this._showXPoint = workingArea.Width - this.Width;
                workingArea = Screen.PrimaryScreen.WorkingArea;
                // This local starts at the bottom edge of the working area. The lambdas capture
                // it, so both the slide-in and slide-out threads move the same value.
                int nowYPoint = workingArea.Height;
                ShowWindowType type = this._showType;
                if (type == ShowWindowType.RightBottomUpDown)
                {
                    workingArea = Screen.PrimaryScreen.WorkingArea;
                    // The slide starts with the form placed at the working-area corner, outside
                    // the visible area. The first animation step moves it to _showXPoint.
                    this.Location = new Point(workingArea.Width, workingArea.Height);
                }
                else if (type == ShowWindowType.CenterFade)
                {
                    // Halving the flush bottom-right offsets centres the form. With the example
                    // above this gives (810, 420). The form starts fully transparent.
                    Point point = new Point(this._showXPoint / 2, this._showYPoint / 2);
                    this.Location = point;
                    this.Opacity = 0.0;
                }
                // The form is shown before the threads start so that its handle exists when they
                // check IsHandleCreated.
                this.Show();

                new Thread(new ThreadStart(() =>
                {
                    int i = 0;
                    ShowWindowType openType = this._showType;
                    if (openType == ShowWindowType.RightBottomUpDown)
                    {
                        // Each step waits 50 ms and raises the form by 5 points. A height of 200
                        // gives i from 40 down to 0, which is 41 steps or about 2 seconds.
                        // showOpenTime plays no part in the slide.
                        for (i = height / this._showKeepClosePointUnit; i >= 0; i--)
                        {
                            Thread.Sleep(this._showKeepCloseTimeUnit);
                            if (this.IsHandleCreated)
                            {
                                // Invoke blocks until the UI thread runs the delegate, so the
                                // captured i is read at its current loop value.
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    if (i == 0)
                                    {
                                        this._isOpened = true;
                                    }
                                    nowYPoint -= this._showKeepClosePointUnit;
                                    this.Location = new Point(this._showXPoint, nowYPoint);
                                    this.Refresh();
                                }));
                            }
                        }
                    }
                    else if (openType == ShowWindowType.CenterFade)
                    {
                        // The number of steps is the open time divided by 50 ms, with at least 1
                        // so that the division below never divides by zero. For example, 1000 ms
                        // gives 20 steps with opacity 0, 0.05, … 1.0, while 30 ms gives 1 step.
                        int sleepOpenNumber = Math.Max(1, showOpenTime / this._showKeepCloseTimeUnit);
                        double changeOpcation = 0.0;
                        for (i = 0; i <= sleepOpenNumber; i++)
                        {
                            Thread.Sleep(this._showKeepCloseTimeUnit);
                            if (this.IsHandleCreated)
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    changeOpcation = i / (float)sleepOpenNumber;
                                    if (changeOpcation >= 1.0)
                                    {
                                        changeOpcation = 1.0;
                                        this._isOpened = true;
                                    }
                                    this.Opacity = changeOpcation;
                                    this.Refresh();
                                }));
                            }
                        }
                    }
                })).Start();

                if (isAutoClose)
                {
                    new Thread(new ThreadStart(() =>
                    {
                        // The thread waits in 50 ms polls until the opening animation has finished
                        // or the form is gone. The keep time is therefore counted from a fully
                        // visible window.
                        while (!this._isOpened && !this.IsDisposed)
                        {
                            Thread.Sleep(this._showKeepCloseTimeUnit);
                        }
                        Thread.Sleep(this._showKeepTime);
                        int i = 0;
                        ShowWindowType closeType = this._showType;
                        if (closeType == ShowWindowType.RightBottomUpDown)
                        {
                            // The slide-out mirrors the slide-in. A height of 200 gives 41 steps
                            // of 5 points downward, and the last step disposes the form.
                            int reduceHeight = height / this._showKeepClosePointUnit;
                            for (i = 0; i <= reduceHeight; i++)
                            {
                                Thread.Sleep(this._showKeepCloseTimeUnit);
                                if (this.IsHandleCreated)
                                {
                                    this.Invoke(new MethodInvoker(() =>
                                    {
                                        if (i == reduceHeight)
                                        {
                                            this.Location = new Point(this._showXPoint, nowYPoint);
                                            this.Dispose();
                                        }
                                        nowYPoint += this._showKeepClosePointUnit;
                                        this.Location = new Point(this._showXPoint, nowYPoint);
                                        this.Refresh();
                                    }));
                                }
                            }
                        }
                        else if (closeType == ShowWindowType.CenterFade)
                        {
                            // The step count is worked out as in the fade-in, but from
                            // showCloseTime. Opacity runs from 1.0 down to 0, and the form is
                            // disposed when it reaches 0.
                            int sleepCloseNumber = Math.Max(1, showCloseTime / this._showKeepCloseTimeUnit);
                            double changeOpcation = 1.0;
                            for (i = sleepCloseNumber; i >= 0; i--)
                            {
                                Thread.Sleep(this._showKeepCloseTimeUnit);
                                if (this.IsHandleCreated)
                                {
                                    this.Invoke(new MethodInvoker(() =>
                                    {
                                        // The division uses float so that the ratio is not
                                        // truncated to 0 or 1. For example, i=10 of 20 gives 0.5.
                                        changeOpcation = i / (float)sleepCloseNumber;
                                        if (changeOpcation <= 0.0)
                                        {
                                            changeOpcation = 0.0;
                                            this._isOpened = false;
                                            this.Dispose();
                                        }
                                        this.Opacity = changeOpcation;
                                        this.Refresh();
                                    }));
                                }
                            }
                        }
                    })) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The container of designer-created components is disposed only on an explicit dispose.
        /// Cleanup then continues in the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The title label is docked to the top and the read-only rich text box fills the rest. The
        /// SetChildIndex calls set the z-order of the controls against the base form's own
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertForm));
            this.lb_title = new System.Windows.Forms.Label();
            this.tb_content = new System.Windows.Forms.RichTextBox();
            base.SuspendLayout();
            this.lb_title.BackColor = System.Drawing.Color.White;
            this.lb_title.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_title.Font = new System.Drawing.Font("微软雅黑", 13f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.lb_title.Location = new System.Drawing.Point(1, 0x1c);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(0x129, 0x22);
            this.lb_title.TabIndex = 0;
            this.lb_title.Text = "标题";
            this.lb_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tb_content.BackColor = System.Drawing.Color.White;
            this.tb_content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_content.Location = new System.Drawing.Point(1, 0x3e);
            this.tb_content.Name = "tb_content";
            this.tb_content.ReadOnly = true;
            this.tb_content.Size = new System.Drawing.Size(0x129, 0x9a);
            this.tb_content.TabIndex = 2;
            this.tb_content.Text = "";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.BtnCloseVisible = true;
            base.BtnHelpVisible = true;
            base.BtnMinVisible = true;
            base.ClientSize = new System.Drawing.Size(0x12b, 0xd9);
            base.Controls.Add(this.tb_content);
            base.Controls.Add(this.lb_title);
            base.Icon = (Icon)resources.GetObject("AlertImage");
            base.Name = "AlertForm";
            this.Text = "AlertForm";
            base.TsbVisible = true;
            base.Controls.SetChildIndex(this.lb_title, 0);
            base.Controls.SetChildIndex(this.tb_content, 0);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The numeric values are the ones callers pass as show_type to Show.
        /// </summary>
        public enum ShowWindowType
        {
            RightBottomUpDown = 1,
            CenterFade = 2
        }
    }
}
