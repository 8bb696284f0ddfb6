namespace SolleVex
{
    partial class FrmInspection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.pbCardStatus = new System.Windows.Forms.PictureBox();
            this.lbCardStatus = new System.Windows.Forms.Label();
            this.btnPause = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbCardStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pbCardStatus
            // 
            this.pbCardStatus.BackColor = System.Drawing.Color.Orange;
            this.pbCardStatus.Location = new System.Drawing.Point(14, 19);
            this.pbCardStatus.Name = "pbCardStatus";
            this.pbCardStatus.Size = new System.Drawing.Size(12, 12);
            this.pbCardStatus.TabIndex = 0;
            this.pbCardStatus.TabStop = false;
            // 
            // lbCardStatus
            // 
            this.lbCardStatus.AutoSize = true;
            this.lbCardStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbCardStatus.ForeColor = System.Drawing.Color.Orange;
            this.lbCardStatus.Location = new System.Drawing.Point(28, 18);
            this.lbCardStatus.Name = "lbCardStatus";
            this.lbCardStatus.Size = new System.Drawing.Size(119, 12);
            this.lbCardStatus.TabIndex = 1;
            this.lbCardStatus.Text = "Card Status: Unknown";
            // 
            // btnPause
            // 
            this.btnPause.Location = new System.Drawing.Point(14, 44);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(75, 23);
            this.btnPause.TabIndex = 2;
            this.btnPause.Text = "Pause";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // FrmInspection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 81);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.lbCardStatus);
            this.Controls.Add(this.pbCardStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmInspection";
            this.Text = "Inspection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmInspection_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbCardStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbCardStatus;
        private System.Windows.Forms.Label lbCardStatus;
        private System.Windows.Forms.Button btnPause;
    }
}
