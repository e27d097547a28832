using System.ComponentModel;
using System.Windows.Forms;
namespace EditModule
{
    partial class LabelDesignerSettings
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelDesignerSettings));
            this.rbClickDragAdd = new System.Windows.Forms.RadioButton();
            this.rbClickPickAdd = new System.Windows.Forms.RadioButton();
            this.gbAddMethod = new System.Windows.Forms.GroupBox();
            this.chkShowCursorPos = new System.Windows.Forms.CheckBox();
            this.chkShowRulers = new System.Windows.Forms.CheckBox();
            this.chkShowObjPos = new System.Windows.Forms.CheckBox();
            this.chkShowRulerHighlighting = new System.Windows.Forms.CheckBox();
            this.chkShowObjSize = new System.Windows.Forms.CheckBox();
            this.nudMaxZoom = new System.Windows.Forms.NumericUpDown();
            this.lblMaxZoom = new System.Windows.Forms.Label();
            this.chkPrintBackgroundImage = new System.Windows.Forms.CheckBox();
            this.gbAddMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxZoom)).BeginInit();
            this.SuspendLayout();
            // 
            // rbClickDragAdd
            // 
            resources.ApplyResources(this.rbClickDragAdd, "rbClickDragAdd");
            this.rbClickDragAdd.Name = "rbClickDragAdd";
            this.rbClickDragAdd.TabStop = true;
            this.rbClickDragAdd.UseVisualStyleBackColor = true;
            // 
            // rbClickPickAdd
            // 
            resources.ApplyResources(this.rbClickPickAdd, "rbClickPickAdd");
            this.rbClickPickAdd.Name = "rbClickPickAdd";
            this.rbClickPickAdd.TabStop = true;
            this.rbClickPickAdd.UseVisualStyleBackColor = true;
            // 
            // gbAddMethod
            // 
            this.gbAddMethod.Controls.Add(this.rbClickDragAdd);
            this.gbAddMethod.Controls.Add(this.rbClickPickAdd);
            resources.ApplyResources(this.gbAddMethod, "gbAddMethod");
            this.gbAddMethod.Name = "gbAddMethod";
            this.gbAddMethod.TabStop = false;
            // 
            // chkShowCursorPos
            // 
            resources.ApplyResources(this.chkShowCursorPos, "chkShowCursorPos");
            this.chkShowCursorPos.Name = "chkShowCursorPos";
            this.chkShowCursorPos.UseVisualStyleBackColor = true;
            // 
            // chkShowRulers
            // 
            resources.ApplyResources(this.chkShowRulers, "chkShowRulers");
            this.chkShowRulers.Name = "chkShowRulers";
            this.chkShowRulers.UseVisualStyleBackColor = true;
            this.chkShowRulers.CheckedChanged += new System.EventHandler(this.chkShowRulers_CheckedChanged);
            // 
            // chkShowObjPos
            // 
            resources.ApplyResources(this.chkShowObjPos, "chkShowObjPos");
            this.chkShowObjPos.Name = "chkShowObjPos";
            this.chkShowObjPos.UseVisualStyleBackColor = true;
            // 
            // chkShowRulerHighlighting
            // 
            resources.ApplyResources(this.chkShowRulerHighlighting, "chkShowRulerHighlighting");
            this.chkShowRulerHighlighting.Name = "chkShowRulerHighlighting";
            this.chkShowRulerHighlighting.UseVisualStyleBackColor = true;
            // 
            // chkShowObjSize
            // 
            resources.ApplyResources(this.chkShowObjSize, "chkShowObjSize");
            this.chkShowObjSize.Name = "chkShowObjSize";
            this.chkShowObjSize.UseVisualStyleBackColor = true;
            // 
            // nudMaxZoom
            // 
            resources.ApplyResources(this.nudMaxZoom, "nudMaxZoom");
            this.nudMaxZoom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMaxZoom.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nudMaxZoom.Name = "nudMaxZoom";
            this.nudMaxZoom.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // lblMaxZoom
            // 
            resources.ApplyResources(this.lblMaxZoom, "lblMaxZoom");
            this.lblMaxZoom.Name = "lblMaxZoom";
            // 
            // chkPrintBackgroundImage
            // 
            resources.ApplyResources(this.chkPrintBackgroundImage, "chkPrintBackgroundImage");
            this.chkPrintBackgroundImage.Name = "chkPrintBackgroundImage";
            this.chkPrintBackgroundImage.UseVisualStyleBackColor = true;
            // 
            // LabelDesignerSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.chkPrintBackgroundImage);
            this.Controls.Add(this.lblMaxZoom);
            this.Controls.Add(this.nudMaxZoom);
            this.Controls.Add(this.chkShowObjSize);
            this.Controls.Add(this.chkShowObjPos);
            this.Controls.Add(this.chkShowRulerHighlighting);
            this.Controls.Add(this.chkShowRulers);
            this.Controls.Add(this.chkShowCursorPos);
            this.Controls.Add(this.gbAddMethod);
            this.Name = "LabelDesignerSettings";
            this.gbAddMethod.ResumeLayout(false);
            this.gbAddMethod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxZoom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RadioButton rbClickDragAdd;
        private RadioButton rbClickPickAdd;
        private GroupBox gbAddMethod;
        private CheckBox chkShowCursorPos;
        private CheckBox chkShowRulers;
        private CheckBox chkShowObjPos;
        private CheckBox chkShowRulerHighlighting;
        private CheckBox chkShowObjSize;
        private NumericUpDown nudMaxZoom;
        private Label lblMaxZoom;
        private CheckBox chkPrintBackgroundImage;
    }

}
