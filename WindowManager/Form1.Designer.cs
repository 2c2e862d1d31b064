namespace WindowManager
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private WindowsManager.ZoomManager zoomManager1;
        private WindowsManager.ShowSize showSize1;
        private WindowsManager.WindowManager windowManager1;
        private WindowsManager.LayerManager layerManager1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.zoomManager1 = new WindowsManager.ZoomManager();
            this.showSize1 = new WindowsManager.ShowSize();
            this.windowManager1 = new WindowsManager.WindowManager();
            this.layerManager1 = new WindowsManager.LayerManager();
            this.SuspendLayout();
            // 
            // zoomManager1
            // 
            this.zoomManager1.BackColor = System.Drawing.Color.Maroon;
            this.zoomManager1.Location = new System.Drawing.Point(12, 12);
            this.zoomManager1.Name = "zoomManager1";
            this.zoomManager1.Size = new System.Drawing.Size(344, 255);
            this.zoomManager1.TabIndex = 0;
            // 
            // showSize1
            // 
            this.showSize1.BackColor = System.Drawing.Color.DimGray;
            this.showSize1.HeightText = 640;
            this.showSize1.Location = new System.Drawing.Point(362, 12);
            this.showSize1.Name = "showSize1";
            this.showSize1.Size = new System.Drawing.Size(319, 255);
            this.showSize1.TabIndex = 1;
            this.showSize1.WidthText = 480;
            // 
            // windowManager1
            // 
            this.windowManager1.BackColor = System.Drawing.Color.Black;
            this.windowManager1.Location = new System.Drawing.Point(687, 12);
            this.windowManager1.Maximizable = false;
            this.windowManager1.MaxNumOfPanels = 10;
            this.windowManager1.Name = "windowManager1";
            this.windowManager1.Ordered = false;
            this.windowManager1.Resizable = true;
            this.windowManager1.Size = new System.Drawing.Size(284, 256);
            this.windowManager1.TabIndex = 2;
            this.windowManager1.TimeOutFirstText = "Device is not respondig...";
            this.windowManager1.TimeOutLastText = "Please check the connection";
            this.windowManager1.TimeOutTimes = 0;
            this.windowManager1.ZoomMode = false;
            // 
            // layerManager1
            // 
            this.layerManager1.BackColor = System.Drawing.Color.Transparent;
            this.layerManager1.Location = new System.Drawing.Point(181, 324);
            this.layerManager1.MaxNumOfPanels = 10;
            this.layerManager1.Name = "layerManager1";
            this.layerManager1.Size = new System.Drawing.Size(388, 150);
            this.layerManager1.TabIndex = 3;
            this.layerManager1.TransparentImage = null;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(983, 537);
            this.Controls.Add(this.layerManager1);
            this.Controls.Add(this.windowManager1);
            this.Controls.Add(this.showSize1);
            this.Controls.Add(this.zoomManager1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
