/*
 * Menu and toolbar handlers for the label designer's item commands: z-order, text options,
 * alignment, rotation, flipping, edge alignment, polygon sides, images, fonts, text and numeric
 * ranges. Most handlers build a per-control Action<Control> and pass it to PerformControlsAction,
 * so a context-menu item and its toolbar button share one body. Many actions finish by calling
 * ScaleControl or SetScaled* with m_CurrentLabel.CumulativeScale, so the control's print-space
 * values stay in step with what is drawn at the current zoom. Handlers that open a dialog change
 * nothing unless it returns OK, and several call SaveAction before their first change.
 */
using System;
using System.Collections.Generic;
using oblavia;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Xml.Serialization;
using System.Globalization;

namespace EditModule
{
    /// <summary>
    /// Provides controls for a GUI User to create and modify a label template as well as navigation for a label template library.
    /// </summary>
    public partial class frmLabelDesigner : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passes ToggleNegative, which is defined elsewhere in the form, as the per-control
        /// action.
        /// </summary>
        private void tsbNegative_Click(object sender, EventArgs e)
        {
            PerformControlsAction(this.ToggleNegative);
        }
        /// <summary>
        /// Wraps Control.BringToFront so it fits the Action&lt;Control&gt; signature that
        /// PerformControlsAction expects.
        /// </summary>
        private void BringToFont(Control c)
        {
            c.BringToFront();
        }
        private void bringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(BringToFont);
            // The selection box is raised after the controls, so among its siblings it ends up
            // above the controls that were just brought forward.
            SelectedItemsBox.BringToFront();
        }

        private void tsbBringToFront_Click(object sender, EventArgs e)
        {
            PerformControlsAction(BringToFont);
            // Same steps as the context-menu handler above, including raising the selection box
            // last.
            SelectedItemsBox.BringToFront();
        }

        /// <summary>
        /// Wraps Control.SendToBack as an Action&lt;Control&gt;; sending controls back cannot put
        /// them above the selection box, so its handlers do not re-raise it.
        /// </summary>
        private void SendToBack(Control c)
        {
            c.SendToBack();
        }
        private void sendToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(SendToBack);
        }


        private void tsbSendToBack_Click(object sender, EventArgs e)
        {
            PerformControlsAction(SendToBack);
        }

        /// <summary>
        /// Flips MultiLine on labels derived from cTransparentLabelBase; any other control is
        /// passed over.
        /// </summary>
        private void ToggleMultiline(Control c)
        {
            cTransparentLabelBase label = c as cTransparentLabelBase; ;
            if (label != null)
            {
                label.MultiLine = !label.MultiLine;
                // Only the change from multi-line to single-line rescales; turning MultiLine on
                // leaves the current scaled size as it is.
                if (!label.MultiLine)
                {
                    label.ScaleControl(m_CurrentLabel.CumulativeScale);
                }
            }
        }
        private void multilineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(ToggleMultiline);
        }

        private void tsbMultiline_Click(object sender, EventArgs e)
        {
            PerformControlsAction(ToggleMultiline);
        }
        /// <summary>
        /// Flips Scaleable on labels and, like ToggleMultiline, rescales only when the flag has
        /// just been turned off.
        /// </summary>
        private void ToggleTextScaling(Control c)
        {
            cTransparentLabelBase label = c as cTransparentLabelBase; ;
            if (label != null)
            {
                label.Scaleable = !label.Scaleable;
                if (!label.Scaleable)
                {
                    label.ScaleControl(m_CurrentLabel.CumulativeScale);
                }
            }
        }

        /// <summary>
        /// The context-menu item and the toolbar button share ToggleTextScaling.
        /// </summary>
        private void textScalingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            PerformControlsAction(ToggleTextScaling);
        }

        private void tsbTextScale_Click(object sender, EventArgs e)
        {
            PerformControlsAction(ToggleTextScaling);
        }
        /// <summary>
        /// Runs before the alignment drop-down opens and only when a label has a selection: every
        /// alignment item is enabled, then the item matching the current alignment of a text box is
        /// disabled.
        /// </summary>
        private void tssbAlignment_DropDownOpening(object sender, EventArgs e)
        {
            if (m_CurrentLabel != null && m_CurrentLabel.SelectedControls.Count > 0)
            {
                alignLeftToolStripMenuItem.Enabled = true;
                alignCenterToolStripMenuItem.Enabled = true;
                alignRightToolStripMenuItem.Enabled = true;
                Control selectedControl = null;
                // Only a selection of one or two controls supplies a control to inspect, and it is
                // the last one in the list; with three or more selected, selectedControl stays
                // null and all three items remain enabled.
                if (m_CurrentLabel.SelectedControls.Count <= 2)
                {
                    selectedControl = m_CurrentLabel.SelectedControls[m_CurrentLabel.SelectedControls.Count - 1];
                }

                if (selectedControl != null)
                {
                    // Accepts cSwapTextBox itself or any subclass of it; other control types leave
                    // all items enabled.
                    if (selectedControl.GetType() == typeof(cSwapTextBox) || selectedControl.GetType().IsSubclassOf(typeof(cSwapTextBox)))
                    {
                        // Near disables Left and Center disables Center; any other value,
                        // including Far, disables Right.
                        if ((selectedControl as cSwapTextBox).Alignment == StringAlignment.Near)
                        {
                            alignLeftToolStripMenuItem.Enabled = false;
                        }
                        else if ((selectedControl as cSwapTextBox).Alignment == StringAlignment.Center)
                        {
                            alignCenterToolStripMenuItem.Enabled = false;
                        }
                        else
                        {
                            alignRightToolStripMenuItem.Enabled = false;
                        }
                        // Repaints the scroll window and all of its children after a text box has
                        // been inspected.
                        pScrollWindow.Invalidate(true);
                    }
                }

            }
        }
        /// <summary>
        /// Sets Near alignment on controls that implement iAlignable; any other control is left
        /// unchanged.
        /// </summary>
        private void AlignTextLeft(Control c)
        {
            if (c is iAlignable)
            {
                (c as iAlignable).Alignment = StringAlignment.Near;
            }
        }
        /// <summary>
        /// The menu item and tsmiLeft both apply AlignTextLeft.
        /// </summary>
        private void alignLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(AlignTextLeft);
        }

        private void tsmiLeft_Click(object sender, EventArgs e)
        {
            PerformControlsAction(AlignTextLeft);
        }
        /// <summary>
        /// Sets Center alignment on iAlignable controls, the same way AlignTextLeft sets Near.
        /// </summary>
        private void AlignTextCenter(Control c)
        {
            if (c is iAlignable)
            {
                (c as iAlignable).Alignment = StringAlignment.Center;
            }
        }
        private void alignCenterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(AlignTextCenter);
        }

        private void tsmiCenter_Click(object sender, EventArgs e)
        {
            PerformControlsAction(AlignTextCenter);
        }
        /// <summary>
        /// Sets Far alignment, which the alignment drop-down shows as Right.
        /// </summary>
        private void AlignTextRight(Control c)
        {
            if (c is iAlignable)
            {
                (c as iAlignable).Alignment = StringAlignment.Far;
            }
        }
        private void alignRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(AlignTextRight);
        }

        private void tsmiRight_Click(object sender, EventArgs e)
        {
            PerformControlsAction(AlignTextRight);
        }
        /// <summary>
        /// Rotates an iRotatable control, then writes its new on-screen Height and Width back as
        /// scaled sizes, since a quarter turn swaps the two dimensions. The control is also cast to
        /// iPrintableControl, so anything rotatable is expected to implement that interface as
        /// well.
        /// </summary>
        private void RotateRight90(Control c)
        {
            if (c is iRotatable)
            {
                ((iRotatable)c).RotateRight90Degrees();                
                ((iPrintableControl)c).SetScaledHeight(m_CurrentLabel.CumulativeScale, c.Height);
                ((iPrintableControl)c).SetScaledWidth(m_CurrentLabel.CumulativeScale, c.Width);
            }          
        }
        private void rotateRight90ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(RotateRight90);
        }

        private void tsbRotateRight90_Click(object sender, EventArgs e)
        {
            PerformControlsAction(RotateRight90);
        }
        /// <summary>
        /// Mirrors RotateRight90 with a left quarter turn, followed by the same re-recording of
        /// size.
        /// </summary>
        private void RotateLeft90(Control c)
        {
            if (c is iRotatable)
            {
                ((iRotatable)c).RotateLeft90Degrees();
                ((iPrintableControl)c).SetScaledHeight(m_CurrentLabel.CumulativeScale, c.Height);
                ((iPrintableControl)c).SetScaledWidth(m_CurrentLabel.CumulativeScale, c.Width);
            }
        }
        private void rotateLeft90ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(RotateLeft90);
        }

        private void tsbRotateLeft90_Click(object sender, EventArgs e)
        {
            PerformControlsAction(RotateLeft90);
        }
        /// <summary>
        /// Turns the control 180 degrees through RotateLeft(180); width and height are then written
        /// back in the same way as for the quarter turns.
        /// </summary>
        private void Rotate180(Control c)
        {
            if (c is iRotatable)
            {
                ((iRotatable)c).RotateLeft(180);                
                ((iPrintableControl)c).SetScaledHeight(m_CurrentLabel.CumulativeScale, c.Height);
                ((iPrintableControl)c).SetScaledWidth(m_CurrentLabel.CumulativeScale, c.Width);
            }
        }
        private void rotate180ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(Rotate180);
        }

        private void tsbRotate180_Click(object sender, EventArgs e)
        {
            PerformControlsAction(Rotate180);
        }
        /// <summary>
        /// Flips an iFlipable control and then rescales the whole control at the current cumulative
        /// scale, rather than writing back only its size.
        /// </summary>
        private void FlipVertically(Control c)
        {
            if (c is iFlipable)
            {
                ((iFlipable)c).FlipVertically();                
                ((iPrintableControl)c).ScaleControl(m_CurrentLabel.CumulativeScale);
            }
        }
        private void flipVerticallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(FlipVertically);
        }

        private void tsbFlipVertically_Click(object sender, EventArgs e)
        {
            PerformControlsAction(FlipVertically);
        }
        /// <summary>
        /// Horizontal counterpart of FlipVertically, rescaled the same way afterwards.
        /// </summary>
        private void FlipHorizontally(Control c)
        {
            if (c is iFlipable)
            {
                ((iFlipable)c).FlipHorizontally();                
                ((iPrintableControl)c).ScaleControl(m_CurrentLabel.CumulativeScale);
            }
        }
        private void flipHorizontallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(FlipHorizontally);
        }

        private void tsbFlipHorizontally_Click(object sender, EventArgs e)
        {
            PerformControlsAction(FlipHorizontally);
        }
        /// <summary>
        /// Moves a control so that its right edge meets the dominant control's right edge and keeps
        /// its Top. For example, Right 200 and Width 50 give X 150. The same point is stored as the
        /// scaled location and as the on-screen Location. The dominant control itself maps to its
        /// own position.
        /// </summary>
        private void AlignRightEdge(Control c)
        {
            ((iPrintableControl)c).SetScaledLocation(m_CurrentLabel.CumulativeScale, new Point(m_CurrentLabel.DominantControl.Right - c.Width, c.Top));
            c.Location = new Point( m_CurrentLabel.DominantControl.Right - c.Width, c.Top );
        }
        private void tsbAlignRightEdges_Click(object sender, EventArgs e)
        {
            PerformControlsAction(AlignRightEdge);
        }
        /// <summary>
        /// Puts the control's Left at the dominant control's Left and keeps its Top; the scaled
        /// location is set before Location, just as in AlignRightEdge.
        /// </summary>
        private void AlignLeftEdge(Control c)
        {
            ((iPrintableControl)c).SetScaledLocation(m_CurrentLabel.CumulativeScale, new Point(m_CurrentLabel.DominantControl.Left, c.Top));
            c.Location = new Point(m_CurrentLabel.DominantControl.Left, c.Top);
        }
        private void tsbAlignLeftEdges_Click(object sender, EventArgs e)
        {
            PerformControlsAction(AlignLeftEdge);
        }
        /// <summary>
        /// Centres each control horizontally on the dominant control. midPoint is computed once
        /// before any control moves, and integer division rounds both halves down: Left 100 and
        /// Width 81 give 140, so a control 31 wide moves to X 125.
        /// </summary>
        private void tsbAlignCenters_Click(object sender, EventArgs e)
        {
            int midPoint = m_CurrentLabel.DominantControl.Left + (m_CurrentLabel.DominantControl.Width / 2);
            PerformControlsAction(c =>
            {
                // The dominant control is skipped, since it defines the midpoint and already sits
                // on it.
                if (c != m_CurrentLabel.DominantControl)
                {
                    Point p = new Point(midPoint - (c.Width / 2), c.Top);
                    ((iPrintableControl)c).SetScaledLocation(m_CurrentLabel.CumulativeScale, p);
                    c.Location = p;
                }
            });
        }
        /// <summary>
        /// Puts the control's Top at the dominant control's Top and keeps its Left.
        /// </summary>
        private void AlignTopEdge(Control c)
        {
            ((iPrintableControl)c).SetScaledLocation(m_CurrentLabel.CumulativeScale, new Point(c.Left, m_CurrentLabel.DominantControl.Top));
            c.Location = new Point(c.Left, m_CurrentLabel.DominantControl.Top);
        }
        private void tsbAlignTopEdges_Click(object sender, EventArgs e)
        {
            PerformControlsAction(AlignTopEdge);
        }
        /// <summary>
        /// Lines up bottom edges. Y is the dominant Bottom minus the control's own Height, so
        /// Bottom 300 and Height 40 give Y 260.
        /// </summary>
        private void AlignBottomEdge(Control c)
        {
            ((iPrintableControl)c).SetScaledLocation(m_CurrentLabel.CumulativeScale, new Point(c.Left, m_CurrentLabel.DominantControl.Bottom - c.Height));
            c.Location = new Point(c.Left, m_CurrentLabel.DominantControl.Bottom - c.Height);
        }
        private void tsbAlignBottomEdges_Click(object sender, EventArgs e)
        {
            PerformControlsAction(AlignBottomEdge);
        }
        /// <summary>
        /// Vertical counterpart of tsbAlignCenters. With Top 50 and Height 30 the midpoint is 65,
        /// and a control 11 high moves to Y 60. The dominant control is again left in place.
        /// </summary>
        private void tsbAlignMiddles_Click(object sender, EventArgs e)
        {
            int midPoint = m_CurrentLabel.DominantControl.Top + (m_CurrentLabel.DominantControl.Height / 2);
            PerformControlsAction(c =>
            {
                if (c != m_CurrentLabel.DominantControl)
                {
                    Point p = new Point(c.Left, midPoint - (c.Height / 2));
                    ((iPrintableControl)c).SetScaledLocation(m_CurrentLabel.CumulativeScale, p);
                    c.Location = p;
                }
            });
        }
        /// <summary>
        /// Flips AutoIncrement on controls that implement iIncrementable and ignores all others.
        /// </summary>
        private void ToggleAutoIncrement(Control c)
        {
            iIncrementable inc = c as iIncrementable;
            if (inc != null)
            {
                inc.AutoIncrement = !inc.AutoIncrement;
            }
        }

        private void incrementToolToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformControlsAction(ToggleAutoIncrement);
        }
        /// <summary>
        /// Asks for a polygon side count and applies it to every cTransparentPolygon in the
        /// selection; it does nothing without a label or a selection.
        /// </summary>
        private void tsbPolySides_Click(object sender, EventArgs e)
        {

            frmTextInputDLG myInputDlg;

            if (m_CurrentLabel != null && m_CurrentLabel.SelectedControls.Count > 0)
            {

                myInputDlg = new frmTextInputDLG();
                // Defaults to 3, but the first polygon found in the selection supplies its current
                // count instead.
                myInputDlg.Input = "3";
                foreach (Control c in m_CurrentLabel.SelectedControls)
                {
                    if (c is cTransparentPolygon)
                    {
                        myInputDlg.Input = (c as cTransparentPolygon).Sides.ToString(CultureInfo.CurrentCulture);
                        break;
                    }
                }
                myInputDlg.Caption = Localizable.InputSideCount;

                // Validation callback for the dialog: an empty entry or anything outside 3 to 100
                // shows a message and returns false.
                myInputDlg.Condition = (string checkString) =>
                {
                    int numSides = 0;
                    if (checkString.Length == 0)
                    {
                        MessageBox.Show(Localizable.EnterNumberWarning);
                        return false;
                    }
                    else
                    {
                        // Non-numeric text fails TryParse, so "abc", "2" and "101" are all
                        // rejected, while "3" and "100" pass.
                        if (!int.TryParse(checkString, out numSides) || numSides < 3 || numSides > 100)
                        {
                            MessageBox.Show(Localizable.SideRangeMessage);
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                };
                myInputDlg.ShowDialog();
                if (myInputDlg.DialogResult == DialogResult.OK)
                {
                    // SaveAction runs only after OK and before the first polygon is changed, so a
                    // cancelled dialog changes nothing.
                    SaveAction();
                    // Non-polygon controls in the selection are skipped. Each polygon parses the
                    // validated input again under the current culture, then rescales to draw its
                    // new shape.
                    foreach (Control c in m_CurrentLabel.SelectedControls)
                    {
                        if (c is cTransparentPolygon)
                        {
                            (c as cTransparentPolygon).Sides = Convert.ToInt32(myInputDlg.Input, CultureInfo.CurrentCulture);
                            ((cTransparentPolygon)c).ScaleControl(m_CurrentLabel.CumulativeScale);
                        }
                    }
                }
                // The label is invalidated whether or not the dialog was confirmed, and the dialog
                // is disposed by hand because it is not in a using block.
                m_CurrentLabel.Invalidate(); //make certain the current control is erased.
                myInputDlg.Dispose();
            }
        }
        /// <summary>
        /// Context-menu version of the side-count command. It starts from m_CmsControlsSource, the
        /// control the menu was opened on, and does nothing if that or the label is null.
        /// </summary>
        private void setPolygonSidesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmTextInputDLG myInputDlg;
            Control c = m_CmsControlsSource;
            
            if (m_CurrentLabel != null && c != null)
            {

                myInputDlg = new frmTextInputDLG();
                // Only the exact type cTransparentPanel is treated as a request for the whole
                // selection. Any other source, including a subclass of cTransparentPanel, is cast
                // to cTransparentPolygon.
                if (c.GetType() == typeof(cTransparentPanel))
                {
                    myInputDlg.Input = "3";
                    foreach (Control c2 in m_CurrentLabel.SelectedControls)
                    {
                        if (c2 is cTransparentPolygon)
                        {
                            myInputDlg.Input = (c2 as cTransparentPolygon).Sides.ToString(CultureInfo.CurrentCulture);
                            break;
                        }
                    }
                }
                else
                {
                    // With a single source control, its own side count seeds the dialog.
                    myInputDlg.Input = (c as cTransparentPolygon).Sides.ToString(CultureInfo.CurrentCulture);
                }
                myInputDlg.Caption = Localizable.InputSideCount;
                // Same 3 to 100 rule as in tsbPolySides.
                myInputDlg.Condition = (string checkString) =>
                {
                    int numSides = 0;
                    if (checkString.Length == 0)
                    {
                        MessageBox.Show(Localizable.EnterNumberWarning);
                        return false;
                    }
                    else
                    {
                        if (!int.TryParse(checkString, out numSides) || numSides < 3 || numSides > 100)
                        {
                            MessageBox.Show(Localizable.SideRangeMessage);
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                };
                myInputDlg.ShowDialog();
                if (myInputDlg.DialogResult == DialogResult.OK)
                {
                    SaveAction();
                    // The same exact-type test decides whether every selected polygon or only the
                    // source control receives the new count.
                    if (c.GetType() == typeof(cTransparentPanel))
                    {
                        foreach (Control c2 in m_CurrentLabel.SelectedControls)
                        {
                            if (c2 is cTransparentPolygon)
                            {
                                (c2 as cTransparentPolygon).Sides = Convert.ToInt32(myInputDlg.Input, CultureInfo.CurrentCulture);
                                ((cTransparentPolygon)c2).ScaleControl(m_CurrentLabel.CumulativeScale);
                            }
                        }
                    }
                    else
                    {
                        (c as cTransparentPolygon).Sides = Convert.ToInt32(myInputDlg.Input, CultureInfo.CurrentCulture);
                        ((cTransparentPolygon)c).ScaleControl(m_CurrentLabel.CumulativeScale);
                    }
                }
                m_CurrentLabel.Invalidate(); //make certain the current control is erased.
                myInputDlg.Dispose();
            }
        }
        /// <summary>
        /// Lets the user choose an image file and loads it into each cPictureBox reached by the
        /// action; any failure triggers Undo and a message naming the file and the accepted
        /// extensions.
        /// </summary>
        private void setImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Action<Control> lastAction = null;
            using (OpenFileDialog dlgOpen = new OpenFileDialog())
            {
                // Under Mono a different set of file filters is used.
                if (MonoSupport.IsRunningOnMono)
                {
                    dlgOpen.Filter = ImageFormatFilters.AllCategoriesMono;
                }
                else
                {
                    dlgOpen.Filter = ImageFormatFilters.AllCategories;
                }
                if (dlgOpen.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // lastAction is always null here, so the lambda is built on each confirmed
                        // pick. It captures the open dialog, which is why it runs inside the using
                        // block.
                        if (lastAction == null)
                        {
                            lastAction = (Control c) =>
                            {
                                cPictureBox label = c as cPictureBox;
                                if (label != null)
                                {
                                    // A new SvgImage is built from the file for each picture box,
                                    // so a file that cannot be loaded fails on the first picture
                                    // box. A selection with no picture boxes never opens the file.
                                    label.PrintImage = new SvgImage(dlgOpen.FileName);
                                    float newRatio = (float)label.Image.Width / (float)label.Image.Height;
                                    // Keeps the old X and Y, sets the width to the current Width
                                    // times the image's width/height ratio and sets the height to
                                    // the current Width. For example, Width 100 and a 300x150
                                    // image give a 200 by 100 rectangle.
                                    label.ActualPosition = new Rectangle(label.ActualPosition.Location.X, label.ActualPosition.Location.Y,
                                    Convert.ToInt32(label.Width * newRatio), label.Width);
                                    label.ScaleControl(m_CurrentLabel.CumulativeScale);
                                }
                            };
                        }
                        // The call is inside the try, so an exception from any picture box falls
                        // to the catch below.
                        PerformControlsAction(lastAction);
                    }
                    catch
                    {
                        // Undo is called before the message is shown.
                        Undo();
                        MessageBox.Show(String.Format(CultureInfo.CurrentCulture, Localizable.NotAnImageFormatted, dlgOpen.FileName, ImageFormatFilters.Extensions));
                    }
                }
            }
        }
        /// <summary>
        /// Toolbar version of setImageToolStripMenuItem_Click. It runs the same steps but only when
        /// a label exists and something is selected.
        /// </summary>
        private void tsbImage_Click(object sender, EventArgs e)
        {
            if (m_CurrentLabel != null && m_CurrentLabel.SelectedControls.Count > 0)
            {
                Action<Control> lastAction = null;
                using (OpenFileDialog dlgOpen = new OpenFileDialog())
                {
                    if (MonoSupport.IsRunningOnMono)
                    {
                        dlgOpen.Filter = ImageFormatFilters.AllCategoriesMono;
                    }
                    else
                    {
                        dlgOpen.Filter = ImageFormatFilters.AllCategories;
                    }
                    if (dlgOpen.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            if (lastAction == null)
                            {
                                lastAction = (Control c) =>
                                {
                                    cPictureBox label = c as cPictureBox;
                                    if (label != null)
                                    {
                                        label.PrintImage = new SvgImage(dlgOpen.FileName);
                                        float newRatio = (float)label.Image.Width / (float)label.Image.Height;
                                        label.ActualPosition = new Rectangle(label.ActualPosition.Location.X, label.ActualPosition.Location.Y,
                                        Convert.ToInt32(label.Width * newRatio), label.Width);
                                        label.ScaleControl(m_CurrentLabel.CumulativeScale);
                                    }
                                };
                            }
                            PerformControlsAction(lastAction);
                        }
                        catch
                        {
                            Undo();
                            MessageBox.Show(String.Format(CultureInfo.CurrentCulture, Localizable.NotAnImageFormatted, dlgOpen.FileName, ImageFormatFilters.Extensions));
                        }
                    }
                    dlgOpen.Dispose();
                }
            }
        }
        /// <summary>
        /// Lets the user choose a font, 6 to 800 points, and applies it as PrintFont to every
        /// iPrintableControl the action reaches, then rescales each one.
        /// </summary>
        private void fontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Action<Control> lastAction = null;
            using (FontDialog dlgFont = new FontDialog())
            {
                dlgFont.MinSize = 6;
                dlgFont.ScriptsOnly = false;
                dlgFont.MaxSize = 800;
                // When the menu came from the selection box, the first selected control supplies
                // the starting font; otherwise the control the menu was opened on supplies it.
                if (m_CmsControlsSource == SelectedItemsBox)
                {
                    dlgFont.Font = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).PrintFont;
                }
                else
                {
                    dlgFont.Font = (m_CmsControlsSource as iPrintableControl).PrintFont;
                }
                // The try covers both showing the dialog and applying the font, and any exception
                // ends in the status message about fonts that are not TrueType.
                try
                {
                    if (dlgFont.ShowDialog() == DialogResult.OK)
                    {
                        if (lastAction == null)
                        {
                            lastAction = (Control c) =>
                            {
                                iPrintableControl label = c as iPrintableControl;
                                if (label != null)
                                {
                                    label.PrintFont = dlgFont.Font;
                                    label.ScaleControl(m_CurrentLabel.CumulativeScale);
                                }
                            };
                        }
                        PerformControlsAction(lastAction);
                    }
                }
                catch
                {
                    statusBlink(Localizable.NonTrueTypeUnsupportedError);                    
                }
                dlgFont.Dispose();
            }
            // The context-menu source is cleared whatever the outcome, then the scroll window and
            // its children are repainted.
            m_CmsControlsSource = null;
            pScrollWindow.Invalidate(true);
        }
        /// <summary>
        /// Toolbar font command. It seeds the dialog from the first selected control and does
        /// nothing when the selection is empty.
        /// </summary>
        private void tsbFont_Click(object sender, EventArgs e)
        {
            Action<Control> lastAction = null;
            using (FontDialog dlgFont = new FontDialog())
            {
                dlgFont.MinSize = 6;
                dlgFont.ScriptsOnly = false;
                dlgFont.MaxSize = 800;
                if (m_CurrentLabel.SelectedControls.Count > 0)
                {
                    dlgFont.Font = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).PrintFont;

                    try
                    {
                        if (dlgFont.ShowDialog() == DialogResult.OK)
                        {
                            if (lastAction == null)
                            {
                                lastAction = (Control c) =>
                                {
                                    iPrintableControl label = c as iPrintableControl;
                                    if (label != null)
                                    {
                                        label.PrintFont = dlgFont.Font;
                                        label.ScaleControl(m_CurrentLabel.CumulativeScale);
                                    }
                                };
                            }
                            PerformControlsAction(lastAction);
                        }
                    }
                    catch
                    {
                        statusBlink(Localizable.NonTrueTypeUnsupportedError);
                    }
                }
                dlgFont.Dispose();
            }
        }
        /// <summary>
        /// Inch-based font dialog, 8 to 800, started from the control the context menu was opened
        /// on. That source must be non-null, since GetType is called on it straight away.
        /// </summary>
        private void fontInInchesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control c = m_CmsControlsSource;
            using (frmInchFontDialog myInputDlg = new frmInchFontDialog())
            {
                myInputDlg.MinSize = 8;
                myInputDlg.MaxSize = 800;
                // For an exact cTransparentPanel source, the second of two selected controls seeds
                // the dialog, or the only one when a single control is selected; any other count
                // leaves the dialog's own default font.
                if(c.GetType() == typeof(cTransparentPanel))
                {
                    if (m_CurrentLabel.SelectedControls.Count == 2)
                    {
                        myInputDlg.DLGFont = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).PrintFont;
                    }
                    else if (m_CurrentLabel.SelectedControls.Count == 1)
                    {
                        myInputDlg.DLGFont = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).PrintFont;
                    }
                }
                else
                {
                    myInputDlg.DLGFont = ((iPrintableControl)c).PrintFont;
                }

                if (myInputDlg.ShowDialog() == DialogResult.OK)
                {
                    // SaveAction runs only after OK and before any font is changed.
                    SaveAction();
                    if (c.GetType() == typeof(cTransparentPanel))
                    {
                        // The selection is copied while fonts are applied, so it can be restored
                        // after ClearSelection with every control whose font changed.
                        List<Control> cacheControls = new List<Control>();
                        foreach (Control o in m_CurrentLabel.SelectedControls)
                        {
                            cacheControls.Add(o);
                            ((iPrintableControl)o).PrintFont = myInputDlg.DLGFont;
                            ((iPrintableControl)o).ScaleControl(m_CurrentLabel.CumulativeScale);
                        }
                        ClearSelection();
                        SelectControls(cacheControls);
                    }
                    else
                    {
                        ((iPrintableControl)c).PrintFont = myInputDlg.DLGFont;
                        ((iPrintableControl)c).ScaleControl(m_CurrentLabel.CumulativeScale);
                        // A single source control is reselected alone after its font changes, in
                        // the same clear-then-select order.
                        ClearSelection();
                        SelectControl(c);
                    }

                }
                pScrollWindow.Invalidate(true);
            }
        }
        /// <summary>
        /// Toolbar version of the inch-font command. It seeds the dialog with the same
        /// one-or-two-control rule and applies the font to every selected control.
        /// </summary>
        private void tsbInchFont_Click(object sender, EventArgs e)
        {
            using (frmInchFontDialog myInputDlg = new frmInchFontDialog())
            {
                myInputDlg.MinSize = 8;
                myInputDlg.MaxSize = 800;
                if (m_CurrentLabel.SelectedControls.Count > 0)
                {
                    if (m_CurrentLabel.SelectedControls.Count == 2)
                    {
                        myInputDlg.DLGFont = ((iPrintableControl)m_CurrentLabel.SelectedControls[1]).PrintFont;
                    }
                    else if (m_CurrentLabel.SelectedControls.Count == 1)
                    {
                        myInputDlg.DLGFont = ((iPrintableControl)m_CurrentLabel.SelectedControls[0]).PrintFont;
                    }

                    if (myInputDlg.ShowDialog() == DialogResult.OK)
                    {
                        SaveAction();
                        foreach (Control c in m_CurrentLabel.SelectedControls)
                        {
                            ((iPrintableControl)c).PrintFont = myInputDlg.DLGFont;
                            ((iPrintableControl)c).ScaleControl(m_CurrentLabel.CumulativeScale);
                            // Barcodes are refreshed and then scaled a second time after the font
                            // change.
                            if (c is cBarcode)
                            {
                                c.Refresh();
                                ((iPrintableControl)c).ScaleControl(m_CurrentLabel.CumulativeScale);
                            }
                        }
                        // The selection box's bounds are recalculated once, after every control
                        // has been resized.
                        CalculateSelectedItemsBoxBounds();                        
                    }
                    pScrollWindow.Invalidate(true);
                }
            }
        }
        /// <summary>
        /// Asks for label text and sets PrintText on each cTransparentLabelBase the action reaches;
        /// other control types are skipped.
        /// </summary>
        private void setTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Action<Control> lastAction = null;
            using (frmTextInputDLG myInputDlg = new frmTextInputDLG())
            {
                myInputDlg.Text = Localizable.InputLabelText;
                // From the selection box, the dominant control's text is shown; otherwise the text
                // of the control the menu was opened on.
                if (m_CmsControlsSource == SelectedItemsBox)
                {
                    myInputDlg.Input = m_CurrentLabel.DominantControl.Text;
                }
                else
                {
                    myInputDlg.Input = m_CmsControlsSource.Text;
                }
                if (myInputDlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (lastAction == null)
                    {
                        lastAction = (Control c) =>
                        {
                            cTransparentLabelBase label = c as cTransparentLabelBase;
                            if (label != null)
                            {
                                label.PrintText = myInputDlg.Input;
                                // ScaleFont is used here rather than ScaleControl, so only the
                                // font is rescaled for the new text.
                                label.ScaleFont(m_CurrentLabel.CumulativeScale);
                            }
                        };
                    }
                    PerformControlsAction(lastAction);
                    pScrollWindow.Invalidate(true);
                }
            }
        }
        /// <summary>
        /// Toolbar version of setText. It always starts from the dominant control's text, so a
        /// dominant control must exist.
        /// </summary>
        private void tsbSetText_Click(object sender, EventArgs e)
        {
            Action<Control> lastAction = null;
            using (frmTextInputDLG myInputDlg = new frmTextInputDLG())
            {
                myInputDlg.Text = Localizable.InputLabelText;
                myInputDlg.Input = m_CurrentLabel.DominantControl.Text;
                if (myInputDlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (lastAction == null)
                    {
                        lastAction = (Control c) =>
                        {
                            cTransparentLabelBase label = c as cTransparentLabelBase;
                            if (label != null)
                            {
                                label.PrintText = myInputDlg.Input;
                                label.ScaleFont(m_CurrentLabel.CumulativeScale);
                            }
                        };
                    }
                    PerformControlsAction(lastAction);
                    pScrollWindow.Invalidate(true);
                }
            }
        }
        /// <summary>
        /// Edits Max, Min and Increment for cNumericUpDown controls and applies the entered values
        /// to each one the action reaches.
        /// </summary>
        private void setRangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cNumericUpDown myControl;
            Action<Control> lastAction = null;
            using (frmNumericUpDownRangeDLG myInputDlg = new frmNumericUpDownRangeDLG())
            {
                // The context-menu source seeds the dialog if it is a cNumericUpDown. Otherwise a
                // single selected control is cast to cNumericUpDown, and with any other count the
                // dialog keeps its defaults.
                if (m_CmsControlsSource is cNumericUpDown)
                {
                    myControl = m_CmsControlsSource as cNumericUpDown;
                    myInputDlg.Max = myControl.Max.ToString(CultureInfo.CurrentCulture);
                    myInputDlg.Min = myControl.Min.ToString(CultureInfo.CurrentCulture);
                    myInputDlg.Increment = myControl.IncrementAmmount.ToString(CultureInfo.CurrentCulture);
                }
                else if (m_CurrentLabel.SelectedControls.Count == 1)
                {
                    myInputDlg.Max = ((cNumericUpDown)m_CurrentLabel.SelectedControls[0]).Max.ToString(CultureInfo.CurrentCulture);
                    myInputDlg.Min = ((cNumericUpDown)m_CurrentLabel.SelectedControls[0]).Min.ToString(CultureInfo.CurrentCulture);
                    myInputDlg.Increment = ((cNumericUpDown)m_CurrentLabel.SelectedControls[0]).IncrementAmmount.ToString(CultureInfo.CurrentCulture);
                }
                if (myInputDlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (lastAction == null)
                    {
                        lastAction = (Control c) =>
                        {                            
                            cNumericUpDown nud = c as cNumericUpDown;
                            if(nud != null)
                            {
                                // The entered strings are parsed with decimal.Parse under the
                                // current culture inside the action, so each control parses them
                                // again; text that does not parse throws here.
                                nud.Max = decimal.Parse(myInputDlg.Max, CultureInfo.CurrentCulture);
                                nud.Min = decimal.Parse(myInputDlg.Min, CultureInfo.CurrentCulture);
                                // The increment is stored as an absolute value, so "-5" becomes 5;
                                // Max and Min are stored as entered.
                                nud.IncrementAmmount = Math.Abs(decimal.Parse(myInputDlg.Increment, CultureInfo.CurrentCulture));
                                nud.ScaleControl(m_CurrentLabel.CumulativeScale);
                            }
                        };
                    }
                    PerformControlsAction(lastAction);
                    // The label is invalidated only when the dialog was confirmed.
                    m_CurrentLabel.Invalidate();
                }
            }
        }
    }
}
