using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using RulerUI;
using oblavia;
#if Mono
using Mono.Unix.Native;
#endif

namespace EditModule
{
    public partial class frmLabelDesigner : Form
    {
        protected oblavia.MessageBoxProxy MessageBox
        {
            get
            {
                if (m_MessageBoxProxy == null)
                {
                    m_MessageBoxProxy = new oblavia.MessageBoxProxy(this);
                }
                return m_MessageBoxProxy;
            }
        }

        //Ruler visual mechanisms

        // Experimental artifact mechanism
        private void UpdateRulerArtifactBounds()
        {
            if (m_AttachedControl != null)
            {
                rlrTop.ArtifactOrigin = m_AttachedControl.Left + rlrTop.OriginOffset - rlrTop.Left;
                rlrTop.ArtifactSize = m_AttachedControl.Width;
                rlrLeft.ArtifactOrigin = m_AttachedControl.Top + rlrLeft.OriginOffset - rlrLeft.Top;
                rlrLeft.ArtifactSize = m_AttachedControl.Height;
            }
            else
            {
                bool IncludesTransparentShape = false;
                if (m_CurrentLabel.SelectedControls.Count == 2)
                {
                    foreach (Control c in m_CurrentLabel.SelectedControls)
                    {
                        if (c is cPanel) IncludesTransparentShape = true;
                    }
                }
                if (IncludesTransparentShape || m_CurrentLabel.SelectedControls[0] is cTransparentShape)
                {
                    rlrTop.ArtifactOrigin = (int)(m_CurrentLabel.pHighlight.Bounds.X + 1 + BORDER_WIDTH - 200 * m_CurrentLabel.CumulativeScale);
                    rlrTop.ArtifactSize = m_CurrentLabel.pHighlight.Bounds.Width - 2 * BORDER_WIDTH - 2;
                    rlrLeft.ArtifactOrigin = (int)(m_CurrentLabel.pHighlight.Bounds.Y + 1 + BORDER_WIDTH - 200 * m_CurrentLabel.CumulativeScale);
                    rlrLeft.ArtifactSize = m_CurrentLabel.pHighlight.Bounds.Height - 2 * BORDER_WIDTH - 2;
                }
                else
                {
                    rlrTop.ArtifactOrigin = (int)(m_CurrentLabel.pHighlight.Bounds.X + BORDER_WIDTH - 200 * m_CurrentLabel.CumulativeScale);
                    rlrTop.ArtifactSize = m_CurrentLabel.pHighlight.Bounds.Width - 2 * BORDER_WIDTH;
                    rlrLeft.ArtifactOrigin = (int)(m_CurrentLabel.pHighlight.Bounds.Y + BORDER_WIDTH - 200 * m_CurrentLabel.CumulativeScale);
                    rlrLeft.ArtifactSize = m_CurrentLabel.pHighlight.Bounds.Height - 2 * BORDER_WIDTH;
                }

            }
        }
        private void ClearRulerArtifactBounds()
        {
             rlrTop.ArtifactSize = rlrLeft.ArtifactSize = 0;
             rlrTop.ArtifactOrigin = rlrLeft.ArtifactOrigin = 0;

             tsslArtifactSize.Visible = false;
             tsslArtifactPos.Visible = false;
         }
        //Rulers coords
        private void rlrTop_RulerCursorChanged(object sender, Ruler.RulerCursorEventArgs e)
        {
            tsslCursorPos.Text = String.Format(CultureInfo.CurrentCulture, "{0}, {1}{2}", Math.Round(this.rlrTop.CursorUnitsPosition,3), Math.Round(rlrLeft.CursorUnitsPosition,3), rlrLeft.RulerUnit.Symbol);
        }
        private void rlrLeft_RulerCursorChanged(object sender, Ruler.RulerCursorEventArgs e)
        {
            tsslCursorPos.Text = String.Format(CultureInfo.CurrentCulture, "{0}, {1}{2}", Math.Round(this.rlrTop.CursorUnitsPosition, 3), Math.Round(rlrLeft.CursorUnitsPosition, 3), rlrLeft.RulerUnit.Symbol);
        }
        //Show hint in ruler and status bar
        private void ShowEnabledArtifactCoords()
        {
            tsslArtifactPos.Visible = ShowObjectPos;
            tsslArtifactSize.Visible = ShowObjectSize;
        }

		private void rlrTop_RulerArtifactChanged(object sender, EventArgs e)
		{
            ShowEnabledArtifactCoords();
			if (rlrTop.ArtifactOrigin != 0 ||
				 rlrTop.ArtifactSize != 0)
			{
				if (rlrLeft.ArtifactOrigin != 0 ||
					 rlrLeft.ArtifactSize != 0)
				{
					tsslArtifactPos.Text = String.Format(CultureInfo.CurrentCulture, "{0}, {1}{2}",
						Math.Round(this.rlrTop.ArtifactUnitsPosition, 3),
						Math.Round(rlrLeft.ArtifactUnitsPosition, 3),
						rlrLeft.RulerUnit.Symbol);
					tsslArtifactSize.Text = String.Format(CultureInfo.CurrentCulture, "{0}, {1}{2}",
						Math.Round(this.rlrTop.ArtifactUnitsSize, 3),
						Math.Round(rlrLeft.ArtifactUnitsSize, 3),
						rlrLeft.RulerUnit.Symbol);

					return;
				}
			}
			tsslArtifactPos.Text = String.Empty;
			tsslArtifactSize.Text = String.Empty;
		}

		private void rlrLeft_RulerArtifactChanged(object sender, EventArgs e)
		{
            ShowEnabledArtifactCoords();
			if (this.rlrTop.ArtifactOrigin != 0 ||
				 this.rlrTop.ArtifactSize != 0)
			{
				if (rlrLeft.ArtifactOrigin != 0 ||
					 rlrLeft.ArtifactSize != 0)
				{
					tsslArtifactPos.Text = String.Format(CultureInfo.CurrentCulture, "{0}, {1}{2}",
						Math.Round(this.rlrTop.ArtifactUnitsPosition, 3),
						Math.Round(rlrLeft.ArtifactUnitsPosition, 3),
						rlrLeft.RulerUnit.Symbol);
					tsslArtifactSize.Text = String.Format(CultureInfo.CurrentCulture, "{0}, {1}{2}",
						Math.Round(this.rlrTop.ArtifactUnitsSize, 3),
						Math.Round(rlrLeft.ArtifactUnitsSize, 3),
						rlrLeft.RulerUnit.Symbol);

					return;
				}
			}
			tsslArtifactPos.Text = String.Empty;
			tsslArtifactSize.Text = String.Empty;
        }

        private void pScrollWindow_Scroll(object sender, ScrollEventArgs e)
        {
            int Hmoved = m_LastPScrollHScroll - pScrollWindow.HorizontalScroll.Value;
            int Vmoved = m_LastPScrollVScroll - pScrollWindow.VerticalScroll.Value;
            rlrTop.OriginOffset -= Hmoved;
            rlrLeft.OriginOffset -= Vmoved;
            m_LastPScrollHScroll = pScrollWindow.HorizontalScroll.Value;
            m_LastPScrollVScroll = pScrollWindow.VerticalScroll.Value;
        }
        private void tsbImportData_Click(object sender, EventArgs e)
        {
            frmImportData frm = new frmImportData();
            frm.Label = (cPanel)m_CurrentLabel.Clone();
            frm.Label.Controls.Remove(frm.Label.pDragSelect);
            frm.Label.Controls.Remove(frm.Label.pHighlight);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                SaveAction();
                if (m_CurrentLabel != null)
                    this.pScrollWindow.Controls.Remove(m_CurrentLabel);
                m_CurrentLabel = frm.Label;
                RegisterCurrentLabelEvents();
                RegisterCurrentLabelControlEvents();
                m_CurrentLabel.pDragSelect.Visible = false;
                m_CurrentLabel.pHighlight.Visible = false;
                this.pScrollWindow.Controls.Add(m_CurrentLabel);
                this.m_CurrentLabel.ScaleLabel(m_CurrentLabel.CumulativeScale);
            }
        }
        private IEnumerable GetCmsControlsControls()
        {
            foreach (Control c in pScrollWindow.Controls)
            {
                if (c == m_CurrentLabel)
                {
                    foreach (Control control in m_CurrentLabel.SelectedControls)
                    {
                        yield return control;
                    }
                }
            }
        }
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmToolSettings properties = new frmToolSettings();
            // Allow user to configure control from LabelDesigner
            foreach (Control c in GetCmsControlsControls())
            {
                iPrintableControl ipc = c as iPrintableControl;

                properties.SettingFont = ipc.PrintFont;
                properties.SettingForeColor = c.ForeColor;
                properties.SettingBackColor = c.BackColor;
                properties.SettingPosition = new System.Drawing.Rectangle(
                    Convert.ToInt32((ipc.ActualPosition.X - 200) / 0.96),
                    Convert.ToInt32((ipc.ActualPosition.Y - 200) / 0.96),
                    Convert.ToInt32(ipc.ActualPosition.Width / 0.96),
                    Convert.ToInt32(ipc.ActualPosition.Height / 0.96)
                );
                properties.SettingTransparent = ipc.Transparent ? CheckState.Checked : CheckState.Unchecked;
                properties.SettingNegative = ipc.Negative ? CheckState.Checked : CheckState.Unchecked;
                properties.ShowDataTab = (ipc as iIncrementable) != null;
                //Ruler unit
                properties.SetUnit(this.rlrTop.RulerUnit);

                if (m_CurrentLabel.SelectedControls.Count == 1)
                {
                    properties.PreviewText = c.Text;
                }
                else
                {
                    properties.PreviewText = "The quick brown fox jumped over the lazy dog.";
                }
            }

            if (properties.ShowDialog() == DialogResult.OK)
            {
                PerformControlsAction(delegate(Control c)
                {
                    iPrintableControl pc = c as iPrintableControl;
                    c.Font = properties.SettingFont;
                    pc.PrintFont = properties.SettingFont;
                    c.ForeColor = properties.SettingForeColor;
                    c.BackColor = properties.SettingBackColor;
                    Rectangle controlBounds = properties.SettingPosition;
                    controlBounds = new Rectangle(
                        Convert.ToInt32(controlBounds.X * 0.96),
                        Convert.ToInt32(properties.SettingPosition.Y * 0.96),
                        Convert.ToInt32(properties.SettingPosition.Width * 0.96),
                        Convert.ToInt32(properties.SettingPosition.Height * 0.96)
                    );
                    controlBounds.Offset(200, 200);
                    pc.ActualPosition = controlBounds;
                    pc.ScaleControl(m_CurrentLabel.CumulativeScale);

                    if (properties.SettingTransparent != CheckState.Indeterminate)
                        pc.Transparent = properties.SettingTransparent == CheckState.Checked;

                    if (properties.SettingNegative != CheckState.Indeterminate)
                        pc.Negative = properties.SettingNegative == CheckState.Checked;
                });
            }
        }

        //Create new controls ToolBox items
        private void CreateDragToolbox()
        {
            DragTool prevControl = null, thisControl = null;
            foreach (DragTool.DragToolType dt in Enum.GetValues(typeof(DragTool.DragToolType)))
            {
                if (dt != DragTool.DragToolType.Barcode || (EnableBarcodes && !MonoSupport.IsRunningOnMono))
                {
                    if (prevControl == null)
                        thisControl = prevControl = DragTool.CreateDragTool(dt);
                    else
                    {
                        thisControl = DragTool.CreateDragTool(dt);
                        thisControl.Top = prevControl.Bottom + 1;
                        prevControl = thisControl;
                    }
                    thisControl.BeginDrag += new MouseEventHandler(DragToolBeginDrag);
                    thisControl.EndDrag += new MouseEventHandler(AddOrDestroyDraggedTool);
                    thisControl.MockFont = new Font(m_Main.DefaultFont, dt == DragTool.DragToolType.Barcode ? 8 : m_DefaultFont.Size);
                    thisControl.ToolTip = ttPanel;
                    thisControl.Enabled = false;
                    this.Controls.Add(thisControl);
                    thisControl.BringToFront();
                }
            }
            RepositionDragToolboxItems();
        }

        private void DragToolBeginDrag(object sender, MouseEventArgs e)
        {
            DragTool dt = sender as DragTool;
            if (dt != null)
            {
                if (m_CurrentLabel == null)
                {
                    dt.Dispose();
                    return;
                }
                dt.CurrentScale = m_CurrentLabel.CumulativeScale;
            }
        }

        private void RepositionDragToolboxItems()
        {
            Control previous = null, prevSeqable = null;
            DragTool dt;
            foreach (Control c in this.Controls)
            {
                dt = c as DragTool;
                if (dt != null)
                {
                    if (dt.IsDesignTool)
                    {
                        if (previous == null)
                        {
                            dt.Location = this.pToolbox.Location;
                            dt.Left += this.lvControls.Left + 2;
                            dt.Top += this.lvControls.Top + 3 + lblDesignTools.Bottom;
                        }
                        else
                        {
                            dt.Left = previous.Left;
                            dt.Top = previous.Bottom + 1;
                        }
                        previous = dt;
                    }
                    else
                    {
                        if (prevSeqable == null)
                        {
                            dt.Location = this.pToolbox.Location;
                            dt.Left += this.lvControls.Left + 2;
                            dt.Top += this.lvControls.Top + 3 + lblSequenceableTools.Bottom;
                        }
                        else
                        {
                            dt.Left = prevSeqable.Left;
                            dt.Top = prevSeqable.Bottom + 1;
                        }
                        prevSeqable = dt;
                    }
                }
            }
        }

        private void AddOrDestroyDraggedTool(object sender, MouseEventArgs e)
        {
            DragTool dt = sender as DragTool;
            Point screenPosition = Cursor.Position;
            if (dt != null)
            {
                Point labelPoint = m_CurrentLabel.PointToClient(screenPosition);
                Point scrollWindowPoint = pScrollWindow.PointToClient(screenPosition);
                Point dtMidPoint = labelPoint; // get the location and offset by half width
                dtMidPoint.Offset(-dt.Width / 2, -dt.Height / 2);
                if (m_CurrentLabel != null)
                {
                    if (pScrollWindow.ClientRectangle.Contains(scrollWindowPoint))
                    {
                        if (m_CurrentLabel.ClientRectangle.Contains(labelPoint))
                        {
                            SaveAction();
                            Control ctrl = CreateNewControl(dt.Type, dtMidPoint.X, dtMidPoint.Y, dt.Width, dt.Height);
                            ctrl.Location = new Point(dtMidPoint.X, dtMidPoint.Y);
                            ((iPrintableControl)ctrl).SetScaledLocation(m_CurrentLabel.CumulativeScale, ctrl.Location);
                            m_CurrentLabel.Controls.Add(ctrl);
                            ctrl.BringToFront();
                            this.Invalidate();
                        }
                    }
                }
                this.Controls.Remove(dt);
                dt.Dispose();
                ClearRulerArtifactBounds();
                this.Focus();
            }
        }


        private void pnlToolbox_Layout(object sender, LayoutEventArgs e)
        { RepositionDragToolboxItems(); }


        private void barcodeScalingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(ToggleBarcodeScaling);
        }
        void ToggleBarcodeScaling(Control c)
        {
            if (c is cBarcode)
            {
                (c as cBarcode).Scaleable = !(c as cBarcode).Scaleable;
                if ((c as cBarcode).Scaleable)
                {
                    barcodeScalingToolStripMenuItem.Checked = true;
                    tsmItemBarcodeStretch.Checked = true;
                }
                else
                {
                    barcodeScalingToolStripMenuItem.Checked = false;
                    tsmItemBarcodeStretch.Checked = false;
                }
                (c as cBarcode).Refresh();
            }
        }
        private void barcodeCenterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(SetBarcodeAlignmentCenter);
        }
        private void SetBarcodeAlignmentCenter(Control c)
        {
            if (c is cBarcode)
            {
                if ((c as cBarcode).AlignmentPosition != cBarcode.BarcodeAlignment.Center)
                {
                    (c as cBarcode).AlignmentPosition = cBarcode.BarcodeAlignment.Center;
                    barcodeCenterToolStripMenuItem.Checked = true;
                    barcodeLeftToolStripMenuItem.Checked = false;
                    barcodeRightToolStripMenuItem.Checked = false;
                    tsmiBarcodeCenter.Checked = true;
                    tsmiBarcodeLeft.Checked = false;
                    tsmiBarcodeRight.Checked = false;
                }
            }
            c.Refresh();
        }
        private void SetBarcodeAlignmentLeft(Control c)
        {
            if (c is cBarcode)
            {
                if ((c as cBarcode).AlignmentPosition != cBarcode.BarcodeAlignment.Left)
                {
                    (c as cBarcode).AlignmentPosition = cBarcode.BarcodeAlignment.Left;
                    barcodeCenterToolStripMenuItem.Checked = false;
                    barcodeLeftToolStripMenuItem.Checked = true;
                    barcodeRightToolStripMenuItem.Checked = false;
                    tsmiBarcodeCenter.Checked = false;
                    tsmiBarcodeLeft.Checked = true;
                    tsmiBarcodeRight.Checked = false;
                }
            }
            c.Refresh();
        }
        private void SetBarcodeAlignmentRight(Control c)
        {
            if (c is cBarcode)
            {
                if ((c as cBarcode).AlignmentPosition != cBarcode.BarcodeAlignment.Right)
                {
                    (c as cBarcode).AlignmentPosition = cBarcode.BarcodeAlignment.Right;
                    barcodeCenterToolStripMenuItem.Checked = false;
                    barcodeLeftToolStripMenuItem.Checked = false;
                    barcodeRightToolStripMenuItem.Checked = true;
                    tsmiBarcodeCenter.Checked = false;
                    tsmiBarcodeLeft.Checked = false;
                    tsmiBarcodeRight.Checked = true;
                }
            }
            c.Refresh();
        }

        private void barcodeLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(SetBarcodeAlignmentLeft);
        }

        private void barcodeRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(SetBarcodeAlignmentRight);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_CurrentLabel != null)
            {
                List<Control> l = new List<Control>();

                foreach (Control c in m_CurrentLabel.Controls)
                {
                    if (c is iPrintableControl)
                    {
                        l.Add(c);
                    }
                }
                ClearSelection();
                if (l.Count > 0)
                {
                    SelectControls(l);
                }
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
    }
}
